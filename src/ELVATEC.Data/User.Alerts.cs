/*
 * Adds navigation collections to the partial User entity, linking each user to alerts through two
 * separate foreign keys and to civil protection events.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using telnorix.EntityBase.Interfaces;

namespace ELVATEC.Data
{
    #region Foreign keys
    public partial class User: IDetectChangesEntity
    {
        public virtual ICollection<Alert> t_alerts { get; set; } // t_alert.FK_t_alert_t_user
        /// <summary>
        /// Kept apart from t_alerts because the alert table references a user twice, and each
        /// collection follows one of those keys.
        /// </summary>
        public virtual ICollection<Alert> t_alerts1 { get; set; } // t_alert.FK_t_alert_t_user1
        public virtual ICollection<Event> t_civil_protection_events { get; set; } // t_civil_protection_event.FK_t_civil_protection_event_t_user
    }
    #endregion
}
