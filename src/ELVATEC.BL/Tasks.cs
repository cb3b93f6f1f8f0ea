/*
 * Reads the tasks attached to one alert and turns each into a display-ready TaskItem for a given
 * culture. Get resolves a unit of work from the Unity container and asks its task repository for
 * the alert's rows whose status is below Archived, oldest first. It then maps each row, adding the
 * alert subject, a shortened description and a translated status name.
 */
using System.Collections.Generic;
using System.Linq;
using ELVATEC.Data;
using ELVATEC.Base.Helpers;
using System.Globalization;
using Unity;
using telnorix.Base;
using System.Web;
using System.ComponentModel;
using ELVATEC.Base.Enums;
using ELVATEC.Base;
using System.Web.Hosting;
using System.Net.Mail;

namespace ELVATEC.BL
{
    /// <summary>
    /// Class that manages and retrieves the <see cref="Task"/> items.
    /// </summary>
    public static class Tasks
    {
        /// <summary>
        /// Gets the <see cref="Task"/> items
        /// </summary>
        /// <param name="alertId"><see cref="Alert">Alert</see> if condition </param>
        /// <param name="cultureInfo"><see cref="CultureInfo">Locale code</see></param>
        /// <returns><see cref="Task">Task item</see> <see langword="collection"/></returns>
        public static List<TaskItem> Get(int alertId, CultureInfo cultureInfo) 
        {
            // Stays empty and is returned as is when no task matches.
            var res = new List<TaskItem>();
            try
            {
                // Every row, and every related object read below, is used before the unit of work
                // is disposed at the end of this block.
                using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // The less-than test relies on the numeric order of TaskStatus: any status
                    // numbered at or above Archived is left out.
                    foreach (Task item in unitOfWork.TaskRepository.Get(x => x.tta_alert_id == alertId && x.tta_status < (int)TaskStatus.Archived, q => q.OrderBy(r => r.tta_insert_date)))
                    {
                        // The enum member name is the translation key; a stored number with no
                        // matching member turns into its digits as text.
                        string stat = ((TaskStatus)item.tta_status).ToString();
                        Alert a = item.AlertRefObj;
                        string subject = string.Empty;

                        // With no linked alert, the subject stays an empty string.
                        if (a != null)
                        {
                            subject = a.tal_subject; 
                        }

                        // ShortDescription keeps at most 47 characters plus "...": a 60-character
                        // description becomes 50 characters, while one of 47 or fewer is kept
                        // whole.
                        res.Add(new TaskItem
                        {
                            ID = item.tta_key,
                            AlertID = item.tta_alert_id,
                            AlertSubject = subject,
                            FuncAssignee = item.FunAssignee,
                            InChargeOf = item.Modifier,
                            ShortDescription = item.tta_description.Length > 47 ? string.Format("{0}{1}", item.tta_description.Left(47), "...") : item.tta_description,
                            Description = item.tta_description,
                            Status = TranslationHelper.GetDescription(stat, cultureInfo, typeof(Resources)),
                            Owner = item.Owner,
                            Date = item.tta_insert_date,
                            RefObject = item,
                        });
                    }
                }
            }
            catch { throw; }

            return res;
        }
    }
}
