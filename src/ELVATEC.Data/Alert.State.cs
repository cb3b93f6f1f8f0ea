/*
 * Tracks whether an Alert's persisted fields changed, and resolves its owner, modifier and civil
 * protection event into display text. SetInitialObjectState stores an MD5 fingerprint of the field
 * values as a baseline, and IsDirty later recomputes the fingerprint and compares it with that
 * baseline. The baseline must therefore be set once the entity is loaded, before IsDirty means
 * anything. The three lookup properties return an empty string when the id or the looked-up record
 * is missing.
 */
namespace ELVATEC.Data {
    using ELVATEC.Base;
    using System;
    using System.Collections.Generic;

    public partial class Alert : telnorix.EntityBase.Interfaces.IDetectChangesEntity {
        /// <summary>
        /// Exposes the pmvCommands backing field under the column-style name, with no copying or
        /// checks.
        /// </summary>
        public virtual ICollection<PMVCommand> t_pmv_commands {
            get {
                return pmvCommands;
            }
            set {
                pmvCommands = value;
            }
        }
        /// <summary>
        ///Imposto l'initial state x information changes
        /// </summary>
        public void SetInitialObjectState() {
            // Call this after loading, or again after a save, so that later IsDirty checks compare
            // against this state.
            _checkSum = GetObjectState();
        }
        public bool IsDirty {
            get {
                // Any field included in GetObjectState that differs from the baseline changes the
                // hash, so IsDirty becomes true.
                return _checkSum != GetObjectState();
            }
        }
        /// <summary>
        ///Calcolo l'impronta dello stato corrente
        /// </summary>
        private string GetObjectState() {
            // Fields are appended in a fixed order, so adding a field here alters every
            // fingerprint and marks existing baselines dirty.
            var state = new System.Text.StringBuilder();
            state.Append(tal_key);
            state.Append(tal_protocol_id);
            state.Append(tal_date_insert);
            state.Append(tal_owner_id);
            state.Append(tal_date_last_modify);
            state.Append(tal_modifier_id);
            state.Append(tal_alert_media_id);
            state.Append(tal_sender_protocol);
            state.Append(tal_subject);
            state.Append(tal_alertevent_type_id);
            state.Append(tal_alertevent_subtype_id);
            state.Append(tal_event_location);
            state.Append(tal_description);
            state.Append(tal_is_draft);
            state.Append(tal_alert_media_other);
            state.Append(tal_alertevent_subtype_other);
            state.Append(tal_status);
            state.Append(tal_closure_note);
            state.Append(tal_civil_protection_event_id);
            return telnorix.Base.CryptoHelper.CreateMD5Hash(state.ToString(), System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Proprietario dell'alert (richiest)
        /// </summary>
        public String Owner {
            get {
                // Each read calls User.Get again, since nothing is cached in this class.
                User owner = User.Get(tal_owner_id);
                if (owner != null) {
                    return owner.UserName;
                }
                else {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Ultimo modificatore dell'alert
        /// </summary>
        public String Modifier {
            get {
                User owner = null;
                // The modifier id is nullable, so a missing id skips the lookup and yields an
                // empty string.
                if (tal_modifier_id != null) {
                    owner = User.Get(tal_modifier_id.Value);
                }
                if (owner != null) {
                    return owner.UserName;
                }
                else {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Descrizione dell'evento
        /// </summary>
        public String EventDesc {
            get {
                Event evnt = null;
                // The event id is nullable, so the lookup runs only when an id is set.
                if (tal_civil_protection_event_id != null) {
                    evnt = Event.Get(tal_civil_protection_event_id.Value);
                }
                if (evnt != null) {
                    return evnt.tce_description;
                }
                else {
                    return string.Empty;
                }
            }
        }
    }
}
