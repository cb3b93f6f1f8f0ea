using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using ELVATEC.Base;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;
using telnorix.Base;
using telnorix.EntityBase.Common;
using Gurock.SmartInspect;
using Unity;
using PostSharp.Extensibility;


namespace ELVATEC.BL
{
    /// <summary>
    /// Lookup lists for alert event types and subtypes, plus the protocol number handling that
    /// GetProtocolID and UpdateProtocol share.
    /// </summary>
    public static class AlertEvents
    {

        /// <summary>
        /// Returns the combo items with sci_combo_id 2, ordered by sci_order, with descriptions
        /// translated for cultureInfo.
        /// </summary>
        public static List<BaseEntityObject> GetAllTypes(CultureInfo cultureInfo)
        {
            List<BaseEntityObject> baseEntityObjectList;

            baseEntityObjectList = new List<BaseEntityObject>();
            // A placeholder (ID -1, empty text) always comes first, so the list is never empty
            // even when the table has no matching rows.
            baseEntityObjectList.Add(new BaseEntityObject { ID = -1, EntityDescription = "", ObjectData = null });


            using (var _unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                foreach (var item in _unitOfWork.ComboItemRepository.Get(comboItem => comboItem.sci_combo_id == 2,
                                                                                  q => q.OrderBy(r => r.sci_order)))
                {
                    baseEntityObjectList.Add(new BaseEntityObject { ID = item.sci_key, EntityDescription = TranslationHelper.GetDescription(item.sci_item, cultureInfo, typeof(Resources)), ObjectData = item });
                }
            }

            return baseEntityObjectList;
        }

        /// <summary>
        /// Returns the subtypes of eventTypeId (combo 3, matched on sci_parent_id). An id with no
        /// children yields only the -1 placeholder.
        /// </summary>
        public static List<BaseEntityObject> GetSubTypes(int eventTypeId, CultureInfo cultureInfo)
        {
            List<BaseEntityObject> baseEntityObjectList;

            baseEntityObjectList = new List<BaseEntityObject>();
            baseEntityObjectList.Add(new BaseEntityObject { ID = -1, EntityDescription = "", ObjectData = null });


            using (var _unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                foreach (
                       var item in
                           _unitOfWork.ComboItemRepository.Get(
                               comboItem =>
                               comboItem.sci_combo_id == 3 &&
                               comboItem.sci_parent_id == eventTypeId,
                               q => q.OrderBy(r => r.sci_order)))
                {
                    baseEntityObjectList.Add(new BaseEntityObject { ID = item.sci_key, EntityDescription = TranslationHelper.GetDescription(item.sci_item, cultureInfo, typeof(Resources)), ObjectData = item });
                }
            }

            return baseEntityObjectList;
        }

        /// <summary>
        /// A method for generating and getting a new alert protocol ID
        /// </summary>
        /// <param name="protocolId"></param>
        /// <param name="alertProtocolsKey"></param>
        /// <param name="errMsg"></param>
        /// <returns>returns an int representing error code</returns>
        public static int GetProtocolID(out string protocolId, out int alertProtocolsKey, out string errMsg)
        {
            /*
             * In an exceptional case where two or more protocols get the same serial number (across multiple app servers)
             * we want to mark the protocol as broken, thus allowing the alert to be re-generated.
             * Also, we want to re-check the last alert protocol we created during the current year and see if protocol is taken.
             */
            int result;


            // Starting at 0 means the first protocol of a year gets serial 1 when no row exists
            // for that year.
            int protocolIdSerialNumber = 0;
            DateTime now = DateTime.Now;
            // Cast to short because the year is bound as a SmallInt parameter.
            short currYear = (short)now.Year;
            int procedureResult = 0;
            protocolId = null;
            alertProtocolsKey = 0;
            errMsg = string.Empty;
            // Caps the attempts at two. If both attempts find the number already used, the loop
            // ends with the last generated protocolId and key, and the result is still 0.
            const int MAX_ITERATIONS = 2;
            int currentProtocolCount = 0;

            /*
           * Connecting to database with ADO.NET since we 
           * need a secured insert of protocolID, the following way:
           * 
           * 1.    get last available Serial Number for current year
           * 2.    INSERT NEW alert protocol ID
           * 3.    Select alerts using the created protocol ID to make sure no other
           *       concurrent queries got the same protocol ID 
           * 
           * 4.    if the protocol ID is already used - mark it and
           *       re-try from step 1, up to 2 times.
           * 
           */

            using (ELVATEC.Data.Entities entities = new ELVATEC.Data.Entities())
            {
                var conn = entities.Database.Connection;
                var cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = SystemConfigVarValue.Get(Base.Enums.SysConfigTypes.DBCommandTimeout);
                cmd.Connection = conn;
                List<DbParameter> paramList = new List<DbParameter>();
                string sqlCmd = string.Empty;

                conn.Open();
                try
                {
                    while (currentProtocolCount < MAX_ITERATIONS)
                    {
                        // paramList builds up across the three steps of one attempt. Clearing it
                        // here stops a retry from adding @currYear a second time.
                        cmd.Parameters.Clear();
                        paramList.Clear();
                        sqlCmd = @"SELECT tap_serial_number
FROM t_alert_protocols
WHERE tap_year = @currYear
ORDER BY  tap_key DESC LIMIT 1";
                        SQLHelper.AddParameter("@currYear", System.Data.SqlDbType.SmallInt, currYear, paramList);
                        cmd.Parameters.AddRange(paramList.ToArray());
                        cmd.CommandText = sqlCmd;
                        // A null result means there is no protocol yet for this year. The serial
                        // then keeps its current value: 0 on the first pass, or the previous
                        // serial on a retry.
                        if (cmd.ExecuteScalar() != null)
                        { protocolIdSerialNumber = (int)cmd.ExecuteScalar(); }
                        // Example: a last serial of 41 gives 42, and protocolId becomes
                        // "<year>/42".
                        protocolIdSerialNumber++;

                        //2. Insert new alert protocol
                        SQLHelper.AddParameter("@serialNumber", System.Data.SqlDbType.SmallInt, protocolIdSerialNumber, paramList);
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddRange(paramList.ToArray());
                        sqlCmd = @"INSERT INTO t_alert_protocols (tap_year, tap_serial_number, tap_insert_date)
VALUES (@currYear, @serialNumber, now())
RETURNING tap_key";
                        cmd.CommandText = sqlCmd;
                        // RETURNING gives the new row's tap_key. The caller passes it on to
                        // UpdateProtocol once the alert is saved.
                        alertProtocolsKey = (int)cmd.ExecuteScalar();

                        // No zero padding is applied, so serial 7 gives "<year>/7".
                        protocolId = String.Format("{0}/{1}", currYear, protocolIdSerialNumber);
                        //3. Check whether an alert already uses the created protocol ID
                        SQLHelper.AddParameter("@protocolId", System.Data.SqlDbType.VarChar, protocolId, paramList);
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddRange(paramList.ToArray());
                        sqlCmd = @"SELECT tal_key
FROM t_alerts
WHERE tal_protocol_id = @protocolId
ORDER BY  tal_key DESC LIMIT 1";
                        cmd.CommandText = sqlCmd;
                        // A null result means no alert carries this protocol id yet.
                        if (cmd.ExecuteScalar() == null)
                        {
                            //not used yet
                            currentProtocolCount = MAX_ITERATIONS;
                        }
                        else
                        {
                            int alertId = (int)cmd.ExecuteScalar();
                            string logMessage = string.Format("Protocol [{0}] is already used for alert [id={1}]", protocolId, alertId);

                            //update LOG msg appropriately
                            sqlCmd = @"UPDATE t_alert_protocols 
SET tap_alert_id = 0,
tap_log_message = @logMessage
WHERE tap_key = @tapKey";
                            // The colliding row is kept but marked with tap_alert_id 0 and a log
                            // message. Being the newest row for the year, the retry reads its
                            // serial and increments past it.
                            SQLHelper.AddParameter("@tapKey", System.Data.SqlDbType.Int, alertProtocolsKey, paramList);
                            SQLHelper.AddParameter("@logMessage", System.Data.SqlDbType.VarChar, logMessage, paramList);
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddRange(paramList.ToArray());
                            cmd.CommandText = sqlCmd;
                            cmd.ExecuteNonQuery();

                            currentProtocolCount++;
                        }
                    }
                    result = procedureResult;
                }
                catch (Exception e)
                {
                    // Any failure returns 1 with the exception message. protocolId and
                    // alertProtocolsKey may still hold values from the unfinished attempt. The
                    // finally block runs before the return.
                    SiAuto.Main.LogException(e);
                    procedureResult = 1;
                    errMsg = e.Message;
                    result = procedureResult;
                    return result;
                }
                finally
                {
                    // Close connection
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }


            return result;


        }

        /// <summary>
        /// A method for updating an alert protocol address to the recently saved Alert item.
        /// </summary>
        /// <param name="alert"></param>
        /// <param name="alertProtocolsKey"></param>
        /// <param name="errMsg"></param>
        /// <returns>returns an int representing error code</returns>
        public static int UpdateProtocol(Alert alert, int alertProtocolsKey, out string errMsg)
        {
            int result;

            int procedureResult = 0;
            errMsg = string.Empty;

            /*
           * Connecting to database with ADO.NET since we 
           * need a secured insert of protocolID, the following way:
           * 
           * 1.    update t_alert_protocols by key.
           */

            using (ELVATEC.Data.Entities entities = new ELVATEC.Data.Entities())
            {
                var conn = entities.Database.Connection;
                var cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = SystemConfigVarValue.Get(Base.Enums.SysConfigTypes.DBCommandTimeout);
                cmd.Connection = conn;
                List<DbParameter> paramList = new List<DbParameter>();
                string sqlCmd = string.Empty;

                conn.Open();
                try
                {
                    sqlCmd = @"UPDATE t_alert_protocols 
    SET tap_alert_id = @alertId
    WHERE tap_key = @key";
                    cmd.CommandText = sqlCmd;
                    SQLHelper.AddParameter("@key", System.Data.SqlDbType.Int, alertProtocolsKey, paramList);
                    SQLHelper.AddParameter("@alertId", System.Data.SqlDbType.Int, alert.tal_key, paramList);
                    cmd.Parameters.AddRange(paramList.ToArray());
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // Errors are logged and reported as result 1 with errMsg. They do not
                    // propagate to the caller.
                    SiAuto.Main.LogException(e);
                    procedureResult = 1;
                    errMsg = e.Message;
                }
                finally
                {
                    // Close connection
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }

            result = procedureResult;
            return result;
        }
    }
}
