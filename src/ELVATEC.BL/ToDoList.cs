/*
 * Builds a user's to-do list from alerts and tasks in the data layer. Each database row becomes a
 * display item whose status text is translated for the given culture. Alerts are read only for
 * users holding function 1, and tasks only for functions the user holds. Each list comes from its
 * own unit of work, resolved from the Unity container and ordered oldest first by insert date. An
 * exception while reading stops the read and returns whatever items were already added, so callers
 * get an empty or partial list instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using PostSharp.Extensibility;
using PostSharp.Aspects;

using Gurock.SmartInspect;

using Unity;

using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Aspects;
using ELVATEC.Data;

using telnorix.Base;


namespace ELVATEC.BL
{
    public static class ToDoList
    {

        /// <summary>
        /// Get all alerts
        /// </summary>
        /// <returns>list of all alerts with their status</returns>
        [LogAroundMethodAspect(Filter = (int)LogFilter.Debug)]
        public static List<AlertItem> GetAlerts(IUser user, System.Globalization.CultureInfo cultureInfo)
        {
            List<AlertItem> lstAlerts = new List<AlertItem>();

            // Users without function 1 get an empty alert list and no database query is made.
            if (user.UserFunctions.Contains(1))
            {
                try
                {
                    using (UnitOfWork _unitOfWork = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
                    {
                        // Alerts with a status of at most 3 are kept, sorted by insert date so the
                        // oldest comes first.
                        foreach (var alertEntry in _unitOfWork.AlertRepository.Get(x => x.tal_status <= 3, q => q.OrderBy(r => r.tal_date_insert)))
                        {
                            // The numeric status is cast to AlertStatus, and its name becomes the
                            // resource key for translation; a value with no enum member turns into
                            // its digits as text.
                            string alertStatusText = ((AlertStatus)alertEntry.tal_status).ToString();
                            string userNameInChargeOf = String.Empty;
                            // A null or empty modifier leaves InChargeOf as an empty string, so it
                            // is never null.
                            if (!String.IsNullOrEmpty(alertEntry.Modifier)) userNameInChargeOf = alertEntry.Modifier;

                            AlertItem addedalert = new AlertItem
                            {
                                ID = alertEntry.tal_key,
                                ProtocolID = alertEntry.tal_protocol_id,
                                Subject = alertEntry.tal_subject,
                                DateInsert = alertEntry.tal_date_insert,
                                Status = TranslationHelper.GetDescription(alertStatusText, cultureInfo, typeof(Resources)),
                                InChargeOf = userNameInChargeOf,
                                RefObject = alertEntry
                            };
                            lstAlerts.Add(addedalert);
                        }
                    }
                }
                catch
                {
                }
            }

            return lstAlerts;
        }


        /// <summary>
        /// Get all tasks
        /// </summary>
        /// <returns>list of all task with their status</returns>
        [LogAroundMethodAspect(Filter = (int)LogFilter.Debug)]
        public static List<TaskItem> GetTasks(IUser user, System.Globalization.CultureInfo cultureInfo)
        {
            List<TaskItem> lstTasks = new List<TaskItem>();

            try 
	        {	        
                using (UnitOfWork _unitOfWork = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // A task is kept only if its function id is among the user's functions and its
                    // status is below 3, so status 3 is excluded here although alerts keep it.
                    foreach (var taskEntry in _unitOfWork.TaskRepository.Get(x => user.UserFunctions.Contains(x.tta_function_id) && x.tta_status < 3,
                        q => q.OrderBy(r => r.tta_insert_date)))
                    {
                        // Same translation path as for alerts, using the TaskStatus enum name as
                        // the resource key.
                        string taskStatusText = ((Base.Enums.TaskStatus)taskEntry.tta_status).ToString();
                        string userNameInChargeOf = String.Empty;
                        if (!String.IsNullOrEmpty(taskEntry.Modifier)) userNameInChargeOf = taskEntry.Modifier;

                        // A task may have no linked alert, in which case the alert subject stays
                        // empty.
                        Alert refAlert = taskEntry.AlertRefObj;
                        string refAlertSubject = String.Empty;
                        if (refAlert != null) refAlertSubject = refAlert.tal_subject;

                        TaskItem addedtask = new TaskItem
                        {
                            ID = taskEntry.tta_key,
                            AlertID = taskEntry.tta_alert_id,
                            AlertSubject = refAlertSubject,
                            FuncAssignee = taskEntry.FunAssignee,
                            InChargeOf = userNameInChargeOf,
                            Description = taskEntry.tta_description,
                            Status = TranslationHelper.GetDescription(taskStatusText, cultureInfo, typeof(Resources)),
                            Owner = taskEntry.Owner,
                            Date = taskEntry.tta_insert_date,
                            RefObject = taskEntry
                        };
                        lstTasks.Add(addedtask);
                    }
                }
	        }
	        catch
	        {
	        }
            
            return lstTasks;
        }


        /// <summary>
        /// Get number of ToDoList entries (Alerts and Tasks)
        /// </summary>
        /// <returns>number of ToDoList entries (Alerts and Tasks)</returns>
        [LogAroundMethodAspect(Filter = (int)LogFilter.Debug)]
        public static int GetActivitiesNumber(IUser user, System.Globalization.CultureInfo cultureInfo)
        {
            int activitiesNumber = 0;
            try
            {
                // Both readers build and translate their full lists just to be counted; for
                // example, 2 open alerts and 3 open tasks give 5.
                var lstAlerts = GetAlerts(user, cultureInfo);
                var lstTasks = GetTasks(user, cultureInfo);
                activitiesNumber = lstAlerts.Count + lstTasks.Count;
            }
            catch
            {
            }

            return activitiesNumber;
        }
    }

}
