/*
 * Holds the columns of one PMV status record as auto-properties and supports IDetectChangesEntity
 * through SetInitialObjectState and IsDirty.
 */
using System;
using System.Xml.Serialization;
using telnorix.EntityBase.Interfaces;
using telnorix.Base;

namespace ELVATEC.Data
{
    public partial class PMVStatus : IDetectChangesEntity
    {
		private string _checkSum;

        public PMVStatus()
        {
			_checkSum = string.Empty;

			tps_pmv_id = 0;
			// Status 1 makes StatusDesc return "Acceso" by default.
			tps_status = 1;
			tps_alert_level = "t";

			// The defaults are set before the baseline hash is taken, so a new instance starts
			// with IsDirty false.
			SetInitialObjectState();
		}

		public int tps_key
		{
			get;
			set;
		}
		
		public int tps_pmv_id
		{
			get;
			set;
		}
		
		public short tps_status
		{
			get;
			set;
		}
		
		public string tps_text
		{
			get;
			set;
		}
		
		public DateTime tps_insert_date
		{
			get;
			set;
		}
		
		public DateTime? tps_expiry_date
		{
			get;
			set;
		}
		
		public DateTime? tps_first_received_date
		{
			get;
			set;
		}
		
		public DateTime? tps_last_received_date
		{
			get;
			set;
		}
		
		public string tps_alert_level
		{
			get;
			set;
		}
		
		public string tps_siicat_status
		{
			get;
			set;
		}
		
		public string tps_siicat_message
		{
			get;
			set;
		}
	}
}
