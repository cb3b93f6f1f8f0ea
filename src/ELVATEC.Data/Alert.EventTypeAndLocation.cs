/*
 * Exposes an alert's event type, subtype and location under column-style names; each property
 * reads and writes its backing field directly, without checks or conversion.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.ModelConfiguration;
using System.Xml.Serialization;
using telnorix.EntityBase.Interfaces;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

namespace ELVATEC.Data
{
    public partial class Alert : IDetectChangesEntity
    {        
        /// <summary>
        /// Null is allowed and passed through, as is any int value, including zero or negative.
        /// </summary>
        public System.Nullable<int> tal_alertevent_type_id
        {
            get { return alertEventTypeId; }
            set { alertEventTypeId = value; }
        }
        public System.Nullable<int> tal_alertevent_subtype_id
        {
            get { return alertEventSubtypeId; }
            set { alertEventSubtypeId = value; }
        }
        /// <summary>
        /// Null or empty strings are stored unchanged, with no trimming or length check.
        /// </summary>
        public string tal_event_location
        {
            get { return eventLocation; }
            set { eventLocation = value; }
        }
    }
}
