/*
 * Builds the list of event choices for a selection list. Events are read either all at once or
 * only when linked to open alerts. They are then placed after fixed leading entries and wrapped
 * with translated descriptions. Each call opens its own unit of work or context and disposes of it
 * before the entries are built.
 */
using Gurock.SmartInspect;
using Gurock.SmartInspect.PostSharp;
using Unity;
using Unity.Resolution;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using telnorix.Base;
using telnorix.EntityBase.Common;
using ELVATEC.Data;
using System.Globalization;

namespace ELVATEC.BL
{
    [SmartInspectMethod]
    public static class Events
    {
        /// <summary>
        /// showClosedToo picks the query: 1 reads every event that has a description, and 0 reads
        /// only events with open alerts. showNoEventsItem equal to 1 adds the "Nessun evento" entry
        /// with ID 0.
        /// </summary>
        public static List<BaseEntityObject> Get(CultureInfo cultureInfo, int showNoEventsItem = 1, int showClosedToo = 0)
        {
            List<BaseEntityObject> entityObjectList1 = new List<BaseEntityObject>();
            IEnumerable<ELVATEC.Data.Event> eventDBList = (IEnumerable<ELVATEC.Data.Event>) null;
            if (showClosedToo == 1)
            {
                // Events with a null or empty description are left out, and the rest are ordered
                // by description. ToList runs the query before the unit of work is disposed.
                using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>(new ResolverOverride[0]))
                    eventDBList = (IEnumerable<ELVATEC.Data.Event>)unitOfWork.EventRepository.Get((Expression<Func<ELVATEC.Data.Event, bool>>)(x => x.tce_description != (string)null && x.tce_description != string.Empty), (Func<IQueryable<ELVATEC.Data.Event>, IOrderedQueryable<ELVATEC.Data.Event>>)(q => q.OrderBy<Data.Event, string>((Expression<Func<ELVATEC.Data.Event, string>>)(r => r.tce_description))), "").ToList<ELVATEC.Data.Event>();
            }
            else if (showClosedToo == 0)
            {
                using (Entities entities = new Entities())
                {
                    // The inner join drops events with no alert, and only alerts with status below
                    // 10 count. An event with two such alerts yields two rows until Distinct, and
                    // this branch applies no ordering.
                    IQueryable<ELVATEC.Data.Event> source = entities.Events.Join(entities.Alerts, e => (int?)e.tce_key, a => a.tal_civil_protection_event_id, (e, a) => new { e, a }).Where(h => h.a.tal_status < (short)10).Select(h => h.e);
                    eventDBList = (IEnumerable<ELVATEC.Data.Event>) source.Distinct().ToList<ELVATEC.Data.Event>();
                }
            }
            // The first entry is always ID -1 with empty text and no data.
            entityObjectList1.Add(new BaseEntityObject()
            {
                ID = -1,
                EntityDescription = string.Empty,
                ObjectData = (object)null
            });
            if (showNoEventsItem == 1)
            {
                List<BaseEntityObject> entityObjectList2 = entityObjectList1;
                BaseEntityObject baseEntityObject = new BaseEntityObject();
                baseEntityObject.ID = 0;
                baseEntityObject.EntityDescription = "Nessun evento";
                object obj = (object)null;
                baseEntityObject.ObjectData = obj;
                entityObjectList2.Add(baseEntityObject);
            }
            // The key is converted through decimal to int, and a key outside the int range throws
            // OverflowException.
            foreach (ELVATEC.Data.Event x in eventDBList)
                entityObjectList1.Add(new BaseEntityObject() { ID = Decimal.ToInt32((Decimal)x.tce_key), EntityDescription = TranslationHelper.GetDescription(x.tce_description, cultureInfo, typeof(Resources)), ObjectData = (object)x });
            return entityObjectList1;
        }
    }
}
