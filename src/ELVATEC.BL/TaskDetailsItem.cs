/*
 * A plain holder for one task history row, keeping user and status both as ids and as display
 * text.
 */
using System;

namespace ELVATEC.BL
{
    /// <summary>
    /// Row of the task history (task details)
    /// </summary>
    public class TaskDetailsItem
    {
        public int ID { get; set; }
        public int userId { get; set; }
        public int statusId { get; set; }
        public string User { get; set; }
        public string Status { get; set; }
        public DateTime Date { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Typed object, so any source record can be attached; readers must cast it back.
        /// </summary>
        public object RefObject { get; set; }
    }
}
