/*
 * Holds one alert's data in settable properties with no logic of its own.
 */
using System;

namespace ELVATEC.BL
{
    public class AlertItem
    {
        public int ID { get; set; }
        public string ProtocolID { get; set; }
        public string Subject { get; set; }
        public DateTime DateInsert { get; set; }
        public string Status { get; set; }
        public string InChargeOf { get; set; }

        /// <summary>
        /// Typed as object, so it can hold any value or null, and readers must cast it back.
        /// </summary>
        public object RefObject { get; set; }
        
        public AlertItem()
        { }
    }
}
