/*
 * Exposes an alert's related event, tasks and diary rows as virtual properties, each of which only
 * reads or writes its own backing field with no checks or extra logic.
 */
using System.Collections.Generic;

namespace ELVATEC.Data
{
    public partial class Alert : telnorix.EntityBase.Interfaces.IDetectChangesEntity
    {
        /// <summary>
        /// A single related event, not a collection. Assigning it replaces the reference held in
        /// civilProtectionEvents.
        /// </summary>
        public virtual Event t_civil_protection_events
        {
            get
            {
                return this.civilProtectionEvents;
            }
            set
            {
                this.civilProtectionEvents = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole collection reference. A null assigned here is handed back
        /// unchanged by the getter.
        /// </summary>
        public virtual ICollection<Task> t_tasks
        {
            get
            {
                return this.tasks;
            }
            set
            {
                this.tasks = value;
            }
        }

        public virtual ICollection<DiaryRow> t_diary
        {
            get
            {
                return this.diaryRows;
            }
            set
            {
                this.diaryRows = value;
            }
        }
    }
}
