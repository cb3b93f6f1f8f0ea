/*
 * Exposes an alert's other-subtype text, status number and closure note as properties that read
 * and write Alert fields directly, without validation.
 */
using telnorix.EntityBase.Interfaces;

namespace ELVATEC.Data
{
    public partial class Alert
        : IDetectChangesEntity
    {
        public string tal_alertevent_subtype_other
        {
            get { return alertEventSubtypeOther; }
            set { alertEventSubtypeOther = value; }
        }

        public int tal_status
        {
            // Status is stored in rowCount, so setting tal_status also changes rowCount's value.
            get { return rowCount; }
            set { rowCount = value; }
        }

        public string tal_closure_note
        {
            get { return closureNote; }
            set { closureNote = value; }
        }
    }
}
