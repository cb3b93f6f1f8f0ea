/*
 * Stores PMV status messages while collapsing repeats. Create compares an incoming status with the
 * newest stored row returned by GetLast. When the PMV, status, text and expiry all match, it
 * updates that row's last-received time, alert level and SIICAT fields instead of inserting a new
 * row. Otherwise it stamps insert, first-received and last-received dates and inserts the status.
 * Each method opens and disposes its own UnitOfWork from the Unity container.
 */
using System;
using System.Linq;
using ELVATEC.Data;
using telnorix.Base;
using Unity;
using Gurock.SmartInspect;
using Gurock.SmartInspect.PostSharp;
using System.Data.Entity.Core.Objects;
using ELVATEC.BL.Helpers;
using System.Data;
using System.Data.Common;

namespace ELVATEC.BL
{
    public class PMVStatus
    {
        public static ELVATEC.Data.PMVStatus Create(ELVATEC.Data.PMVStatus status)
        {
            string mode = "INS";
            // Only the single newest row across all PMVs is compared, so alternating messages from
            // two PMVs each insert a new row.
            var prev = GetLast();
                
            if (prev != null && status.tps_pmv_id == prev.tps_pmv_id && status.tps_status == prev.tps_status 
                && status.tps_text == prev.tps_text && status.tps_expiry_date == prev.tps_expiry_date)
            {
                mode = "MOD";
                prev.tps_last_received_date = DateTime.Now;
                prev.tps_alert_level = status.tps_alert_level;
                prev.tps_text = status.tps_text;
                prev.tps_siicat_status = status.tps_siicat_status;
                prev.tps_siicat_message = status.tps_siicat_message;
            }
            else
            {
                // fill in datestamps
                status.tps_insert_date = DateTime.Now;
                // First and last received start equal to the insert time, and later repeats
                // advance only the last one.
                status.tps_first_received_date = status.tps_insert_date;
                status.tps_last_received_date = status.tps_insert_date;
             }

            using (var dao = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                if (mode == "INS")
                {
                    SiAuto.Main.LogObject("PMVStatus", status);
                    dao.PMVStatusRepository.Insert(status);
                }
                else
                {
                    dao.PMVStatusRepository.Update(prev);
                }
                dao.Save();
                if (mode == "INS")
                {
                    SiAuto.Main.LogInt("Status created; id", status.tps_key);
                    return status;
                }
                else
                {
                    SiAuto.Main.LogInt("Status updated; id", prev.tps_key);
                    return prev;
                }
            }
        }

        public static ELVATEC.Data.PMVStatus GetLast()
        {
            ELVATEC.Data.PMVStatus result = null;

            using (var dao = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // Ordering by tps_key descending makes FirstOrDefault pick the row with the
                // highest key, or null when there are no rows.
                Func<IQueryable<ELVATEC.Data.PMVStatus>, IOrderedQueryable<ELVATEC.Data.PMVStatus>> orderDescending = q => q.OrderByDescending(r => r.tps_key);
                result = dao.PMVStatusRepository.Get(null, orderDescending, "").FirstOrDefault();
            }
            return result;
        }
    }
}
