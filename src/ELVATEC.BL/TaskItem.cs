/*
 * A plain holder for one row of the task lists; alert, assignee, status and owner are already
 * resolved to display text.
 */
using System;

namespace ELVATEC.BL
{
    /// <summary>
    /// Row of the tasks lists (alert tasks and to-do list)
    /// </summary>
    public class TaskItem
    {
        public int ID { get; set; }
        public int AlertID { get; set; }
        public string AlertSubject { get; set; }
        public string FuncAssignee { get; set; }
        public string InChargeOf { get; set; }
        public string ShortDescription { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public string Owner { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// Typed object, so any source record can travel with the row; readers must cast it back.
        /// </summary>
        public object RefObject { get; set; }
    }
}
