/*
 * Runs against the test database. Setup takes a protocol number from AlertEvents.GetProtocolID and
 * keeps its table key and serial; cleanup deletes the protocol rows from that key on and the alert
 * rows the tests inserted.
 */
using System;
using ELVATEC.BL;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Data
{
    /// <summary>J11: alert protocol numbers "yyyy/n" from t_alert_protocols (AlertEvents, raw SQL).</summary>
    [TestClass]
    public class AlertProtocolTest
    {
        /// <summary>
        /// A protocol number is the current year and a slash, followed by a serial.
        /// </summary>
        private readonly string _year = DateTime.Now.Year + "/";
        private int _firstKey;
        private int _serial;

        [TestInitialize]
        public void TakeANumber()
        {
            string protocolId, errMsg;
            Assert.AreEqual(0, AlertEvents.GetProtocolID(out protocolId, out _firstKey, out errMsg), errMsg);
            StringAssert.StartsWith(protocolId, _year);
            // The serial is everything after the year prefix, parsed as an integer so the tests
            // can compute the next expected numbers.
            _serial = int.Parse(protocolId.Substring(_year.Length));
        }

        [TestCleanup]
        public void Cleanup()
        {
            // Keys from _firstKey upward cover the number taken in setup and any number taken
            // during the test.
            TestDb.Sql("DELETE FROM t_alert_protocols WHERE tap_key >= @p0", _firstKey);
            TestDb.Sql("DELETE FROM t_alerts WHERE tal_subject = 'zzprotocol'");
        }

        [TestMethod]
        public void TheNextNumberSkipsOneAlreadyUsedByAnAlert()
        {
            string protocolId, errMsg;
            int key;
            // An alert that already carries serial + 1 makes GetProtocolID detect the clash.
            TestDb.Sql("INSERT INTO t_alerts (tal_protocol_id, tal_date_insert, tal_owner_id, tal_is_draft, tal_status, tal_subject) VALUES (@p0, now(), 1, 0, 1, 'zzprotocol')",
                _year + (_serial + 1));

            Assert.AreEqual(0, AlertEvents.GetProtocolID(out protocolId, out key, out errMsg), errMsg);

            // If setup took serial 17 and the alert uses 18, the next number is expected to be 19.
            Assert.AreEqual(_year + (_serial + 2), protocolId);
            // The skipped number is still logged as a protocol row with alert id 0 and a message
            // that starts with the text below.
            StringAssert.StartsWith(TestDb.Scalar<string>("SELECT tap_log_message FROM t_alert_protocols WHERE tap_serial_number = @p0 AND tap_alert_id = 0 AND tap_key > @p1", _serial + 1, _firstKey),
                "Protocol [" + _year + (_serial + 1) + "] is already used");
        }

        [TestMethod]
        public void UpdateProtocolRecordsTheAlert()
        {
            string errMsg;
            Assert.AreEqual(0, AlertEvents.UpdateProtocol(new Alert { tal_key = 4242 }, _firstKey, out errMsg), errMsg);

            Assert.AreEqual(4242, TestDb.Scalar<int?>("SELECT tap_alert_id FROM t_alert_protocols WHERE tap_key = @p0", _firstKey));
        }
    }
}
