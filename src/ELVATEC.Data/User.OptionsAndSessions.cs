/*
 * Gives User three virtual collection properties for tasks, options and sessions, each passing
 * straight through to its backing field with no copying, null check or lazy creation.
 */
namespace ELVATEC.Data
{
    using System.Collections.Generic;

    public partial class User
    {
        public virtual ICollection<Task> t_tasks1
        {
            get
            {
                return this.tTasks1;
            }
            set
            {
                // Replaces the whole collection reference, null included, so later reads return
                // exactly what was assigned.
                this.tTasks1 = value;
            }
        }
        public virtual ICollection<Option> t_options
        {
            get
            {
                return this.optionItems;
            }
            set
            {
                this.optionItems = value;
            }
        }
        public virtual ICollection<Session> t_sessions
        {
            get
            {
                return this.sessionItems;
            }
            set
            {
                this.sessionItems = value;
            }
        }
    }
}
