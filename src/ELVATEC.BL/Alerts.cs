/*
 * Provides alert data in two forms: a selectable list of alerts loaded from the Entities context,
 * and a multi-line text summary of one alert that marks the fields that changed. Get filters
 * alerts by civil protection event and wraps each row in a BaseEntityObject, after a blank leading
 * entry. GetChanges writes the alert's fields in a fixed order, one tab-indented labelled line per
 * field, and puts the old value followed by "==>" before the new value of any field that differs.
 * Event, media and event type descriptions come from separate short-lived contexts, and ComboItems
 * text is passed through TranslationHelper for the given culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using PostSharp.Aspects;

using telnorix.EntityBase;
using telnorix.EntityBase.Common;
using ELVATEC.Data;


namespace ELVATEC.BL
{
    /// <summary>
    /// Holds no state; each call opens and disposes its own contexts, so nothing is shared between
    /// calls.
    /// </summary>
    public static class Alerts
    {
        /// <summary>
        /// Returns the alerts for one event as BaseEntityObject items whose ID is tal_key, whose
        /// description is tal_subject and whose ObjectData is the row itself.
        /// </summary>
        [Log, TraceAspect]
        public static List<BaseEntityObject> Get(CultureInfo cultureInfo, int filter)
        {
            List<BaseEntityObject> result = default(List<BaseEntityObject>);

            {
                List<BaseEntityObject> entities = new List<BaseEntityObject>();
                IEnumerable<ELVATEC.Data.Alert> rows = null;
                using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                {
                    var q = (from a in ent.Alerts select a);
                    // A filter of 0 selects rows whose event id is null, and any other value
                    // matches that id exactly; for example, filter 7 returns only alerts with
                    // event id 7. ToList runs the query before the using block disposes the
                    // context, so rows can still be enumerated afterwards.
                    if (filter == 0)
                        rows = q.Where(a => a.tal_civil_protection_event_id == null).ToList();
                    else
                        rows = q.Where(a => a.tal_civil_protection_event_id == filter).ToList();
                }
                // A placeholder with ID 0, an empty description and null data always comes first,
                // so the list holds one more item than there are matching rows and is never empty.
                entities.Add(new BaseEntityObject()
                {
                    ID = 0,
                    EntityDescription = string.Empty,
                    ObjectData = null
                });

                foreach (ELVATEC.Data.Alert row in rows)
                    entities.Add(new BaseEntityObject()
                    {
                        ID = row.tal_key,
                        EntityDescription = row.tal_subject,
                        ObjectData = row
                    });

                result = entities;
            }

            return result;
        }

        /// <summary>
        /// An oldAlert whose tal_key is 0 or less counts as having no previous version, so none of
        /// its values get an old-value prefix. Both alerts are dereferenced without null checks.
        /// </summary>
        [Log, TraceAspect]
        public static string GetChanges(Alert oldAlert, Alert newAlert, string datetimeformat, CultureInfo cultureInfo)
        {
            string result = default(string);

            {
                string description = "Dettagli della segnalazione:\r\n";

                // The Evento line is written only when the new event id is positive; a null id
                // fails the comparison, so an alert without an event gets no Evento line.
                if (newAlert.tal_civil_protection_event_id > 0 && newAlert.tal_civil_protection_event_id != null)
                {
                    string oldEventDesc = string.Empty;
                    string newEventDesc = string.Empty;
                    if (oldAlert.tal_key > 0 && (oldAlert.tal_civil_protection_event_id != newAlert.tal_civil_protection_event_id))
                    {
                        // If the old event lookup throws, for example when no event matches and
                        // FirstOrDefault yields null, oldEventDesc stays empty and the line shows
                        // only the new event.
                        try
                        {
                            using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                            {
                                oldEventDesc = (from x in ent.Events where x.tce_key == oldAlert.tal_civil_protection_event_id select x).FirstOrDefault().tce_description;
                            }
                            oldEventDesc = string.Format("{0}==>", oldEventDesc);
                        }
                        catch { }
                    }

                    using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                    {
                        // This lookup is not inside a try block, so any exception here, including
                        // one for a missing event, propagates to the caller and no text is
                        // returned.
                        newEventDesc = (from x in ent.Events where x.tce_key == newAlert.tal_civil_protection_event_id select x).FirstOrDefault().tce_description;
                    }
                    // With old event A and new event B this gives Evento:A==>B; with no change it
                    // gives Evento:B.
                    description += string.Format("\t\t\t\tEvento:{0}{1}\r\n", oldEventDesc, newEventDesc);
                }

                // Owner, insert date and protocol are always taken from newAlert without any
                // comparison, and the date uses the caller's datetimeformat.
                description += string.Format("\t\t\t\tCompilatore:{0}\r\n", newAlert.Owner);

                description += string.Format("\t\t\t\tData inserimento:{0}\r\n", newAlert.tal_date_insert.ToString(datetimeformat));

                description += string.Format("\t\t\t\tProtocollo:{0}\r\n", newAlert.tal_protocol_id);

                string oldMediaDesc = string.Empty;
                string newMediaDesc = string.Empty;
                // A change in the media id, the media free text or the sender protocol adds the
                // old-value prefix to the whole Segnalazione line.
                if (oldAlert.tal_key > 0 && ((oldAlert.tal_alert_media_id != newAlert.tal_alert_media_id || oldAlert.tal_alert_media_other != newAlert.tal_alert_media_other)|| oldAlert.tal_sender_protocol != newAlert.tal_sender_protocol))
                {
                    try
                    {
                        using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                        {
                            // The media text is the translated sci_item of combo list 1 that
                            // matches the media id, followed by "(other)" and then "(protocol)"
                            // for each value that is non-empty, for example X(note)(123).
                            string mediaDesc = (from x in ent.ComboItems where x.sci_combo_id == 1 && x.sci_key == oldAlert.tal_alert_media_id select x).FirstOrDefault().sci_item;
                            mediaDesc = TranslationHelper.GetDescription(mediaDesc, cultureInfo, typeof(Resources));
                            mediaDesc += (string.IsNullOrEmpty(oldAlert.tal_alert_media_other)) ? string.Empty : string.Format("({0})", oldAlert.tal_alert_media_other);
                            mediaDesc += (string.IsNullOrEmpty(oldAlert.tal_sender_protocol)) ? string.Empty : string.Format("({0})", oldAlert.tal_sender_protocol);
                            oldMediaDesc = string.Format("{0}==>", mediaDesc);
                        }
                    }
                    catch { }
                }

                // Any failure in the new media lookup leaves newMediaDesc empty, so the
                // Segnalazione line may show only the old part, or nothing after the label.
                try
                {
                    using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                    {
                        string mediaDesc = (from x in ent.ComboItems where x.sci_combo_id == 1 && x.sci_key == newAlert.tal_alert_media_id select x).FirstOrDefault().sci_item;
                        mediaDesc = TranslationHelper.GetDescription(mediaDesc, cultureInfo, typeof(Resources));
                        mediaDesc += (string.IsNullOrEmpty(newAlert.tal_alert_media_other)) ? string.Empty : string.Format("({0})", newAlert.tal_alert_media_other);
                        mediaDesc += (string.IsNullOrEmpty(newAlert.tal_sender_protocol)) ? string.Empty : string.Format("({0})", newAlert.tal_sender_protocol);
                        newMediaDesc = mediaDesc;
                    }
                }
                catch { }

                description += string.Format("\t\t\t\tSegnalazione:{0}{1}\r\n", oldMediaDesc, newMediaDesc);

                string oldSubjectDesc = string.Empty;
                if (oldAlert.tal_key > 0 && oldAlert.tal_subject != newAlert.tal_subject)
                {
                    oldSubjectDesc = string.Format("{0}==>", oldAlert.tal_subject);
                }

                description += string.Format("\t\t\t\tOggetto:{0}{1}\r\n", oldSubjectDesc, newAlert.tal_subject);

                string oldAlerttypeDesc = string.Empty;
                string newAlerttypeDesc = string.Empty;
                // Type, subtype and subtype free text are compared as a group, and a change in any
                // one of them repeats the full old combination before the arrow.
                if (oldAlert.tal_key > 0 && ((oldAlert.tal_alertevent_type_id != newAlert.tal_alertevent_type_id) || (oldAlert.tal_alertevent_subtype_id != newAlert.tal_alertevent_subtype_id) || (oldAlert.tal_alertevent_subtype_other != newAlert.tal_alertevent_subtype_other)))
                {
                    try
                    {
                        using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                        {
                            // The type comes from combo list 2 and the subtype from list 3; if
                            // either lookup fails, the catch leaves the old part empty.
                            var evType = (from x in ent.ComboItems where x.sci_combo_id == 2 && x.sci_key == oldAlert.tal_alertevent_type_id select x).FirstOrDefault().sci_item;
                            evType = TranslationHelper.GetDescription(evType, cultureInfo, typeof(Resources));
                            var evSubType = (from x in ent.ComboItems where x.sci_combo_id == 3 && x.sci_key == oldAlert.tal_alertevent_subtype_id select x).FirstOrDefault().sci_item;
                            evSubType = TranslationHelper.GetDescription(evSubType, cultureInfo, typeof(Resources));
                            var evSubTypeOther = oldAlert.tal_alertevent_subtype_other;

                            oldAlerttypeDesc = string.Format("{0}==>", string.Format("{0} - {1}{2}", evType, evSubType, ((string.IsNullOrEmpty(evSubTypeOther)) ? string.Empty : string.Format(" ({0})", evSubTypeOther))));

                        }
                    }
                    catch { }
                }
                try
                {
                    using (ELVATEC.Data.Entities ent = new ELVATEC.Data.Entities())
                    {
                        var evType = (from x in ent.ComboItems where x.sci_combo_id == 2 && x.sci_key == newAlert.tal_alertevent_type_id select x).FirstOrDefault().sci_item;
                        evType = TranslationHelper.GetDescription(evType, cultureInfo, typeof(Resources));
                        var evSubType = (from x in ent.ComboItems where x.sci_combo_id == 3 && x.sci_key == newAlert.tal_alertevent_subtype_id select x).FirstOrDefault().sci_item;
                        evSubType = TranslationHelper.GetDescription(evSubType, cultureInfo, typeof(Resources));
                        var evSubTypeOther = newAlert.tal_alertevent_subtype_other;

                        // The result reads "Type - Subtype (other)", and the part in brackets
                        // appears only when the free text is non-empty.
                        newAlerttypeDesc = string.Format("{0} - {1}{2}", evType, evSubType, ((string.IsNullOrEmpty(evSubTypeOther)) ? string.Empty : string.Format(" ({0})", evSubTypeOther)));
                    }
                }
                catch { }

                description += string.Format("\t\t\t\tTipologia evento:{0}{1}\r\n", oldAlerttypeDesc, newAlerttypeDesc);

                string oldLocDesc = string.Empty;
                if (oldAlert.tal_key > 0 && oldAlert.tal_event_location != newAlert.tal_event_location)
                {
                    oldLocDesc = string.Format("{0}==>", oldAlert.tal_event_location);
                }

                description += string.Format("\t\t\t\tLocalizzazione evento:{0}{1}\r\n", oldLocDesc, newAlert.tal_event_location);

                string oldDescr = string.Empty;
                if (oldAlert.tal_key > 0 && oldAlert.tal_description != newAlert.tal_description)
                {
                    oldDescr = string.Format("{0}==>", oldAlert.tal_description);
                }

                description += string.Format("\t\t\t\tDescrizione:{0}{1}\r\n", oldDescr, newAlert.tal_description);

                result = description;
            }

            return result;
        }
    }
}
