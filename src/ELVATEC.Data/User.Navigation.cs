/*
 * Adds three navigation collections to User, of Task, Event and TaskDetail, each a virtual
 * property reading and writing a backing field of the partial class.
 */
using System.Collections.Generic;
using telnorix.EntityBase.Interfaces;

namespace ELVATEC.Data
{
    public partial class User : IDetectChangesEntity
    {
        public virtual ICollection<Task> t_tasks
        {
            get { return tTasks; }
            set { tTasks = value; }
        }

        /// <summary>
        /// Backed by the field events, not by a field named after the property.
        /// </summary>
        public virtual ICollection<Event> t_civil_protection_events1
        {
            get { return events; }
            set { events = value; }
        }

        public virtual ICollection<TaskDetail> t_task_details
        {
            get { return tTaskDetails; }
            set { tTaskDetails = value; }
        }
    }
}
