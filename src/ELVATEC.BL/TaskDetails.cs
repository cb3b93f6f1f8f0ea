using System.Collections.Generic;
using System.Linq;
using ELVATEC.Data;
using Unity;
using telnorix.Base;
using System.Globalization;
using PostSharp.Aspects;

namespace ELVATEC.BL
{
    /// <summary>
    /// Public methods for Tasks Details
    /// </summary>
    public static class TaskDetails
    {
        /// <summary>
        /// Returns the detail entries for one task, newest insert date first, with each status name
        /// translated for the given culture.
        /// </summary>
        public static List<TaskDetailsItem> Get(int taskId, CultureInfo cultureInfo)
        {
            List<TaskDetailsItem> ret = null;

            List<TaskDetailsItem> list = new List<TaskDetailsItem>();

            try
            {
                // The unit of work comes from the Unity container and is disposed when the using
                // block ends, after all rows have been read.
                using (ELVATEC.Data.UnitOfWork work = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    //Get Task
                    foreach (ELVATEC.Data.TaskDetail o in work.TaskDetailRepository.Get(x => x.ttd_task_id == taskId,
                        q => q.OrderByDescending(r => r.ttd_date_insert)))
                    {
                        // The numeric status id is cast to the TaskStatus enum, and that member's
                        // name is the key for the translated text; an id with no matching member
                        // gives the number itself as the key.
                        string statusDesc = ((Base.Enums.TaskStatus)o.ttd_taskstatus_id).ToString();

                        // RefObject keeps the source entity alongside the copied fields.
                        TaskDetailsItem tti = new TaskDetailsItem()
                        {
                            ID = o.ttd_key,
                            userId = o.ttd_user_id,
                            statusId = o.ttd_taskstatus_id,
                            User = o.Modifier,
                            Status = TranslationHelper.GetDescription(statusDesc,  cultureInfo, typeof(ELVATEC.BL.Resources)),
                            Date = o.ttd_date_insert,                            
                            Message = o.ttd_message,
                            RefObject = o
                        };

                        list.Add(tti);
                    }
                }

            }
            catch { }

            
            ret = list;

            return ret;
        }
    }
}
