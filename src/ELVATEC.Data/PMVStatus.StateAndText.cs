/*
 * Tracks whether a PMVStatus has changed by MD5-hashing all its field values into one string, and
 * turns the multi-line tps_text and numeric status into display values. SetInitialObjectState
 * stores that hash as a baseline and IsDirty recomputes and compares it, so the baseline must be
 * taken after the fields are loaded.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using telnorix.EntityBase.Interfaces;
using telnorix.Base;

namespace ELVATEC.Data
{
    public partial class PMVStatus
    {
		public void SetInitialObjectState()
		{
			_checkSum = GetObjectState();
		}

		public bool IsDirty
		{
			get
			{
				// A field changed and later set back to its old value gives the same hash again,
				// so the object reads as not dirty.
				bool result = _checkSum != GetObjectState();

				return result;
			}
		}

		private string GetObjectState()
		{
			StringBuilder strState = new StringBuilder();

            strState.Append(tps_key);
			strState.Append(tps_pmv_id);
			strState.Append(tps_status);
			strState.Append(tps_text);
			strState.Append(tps_insert_date);
			strState.Append(tps_expiry_date);
			strState.Append(tps_first_received_date);
			strState.Append(tps_last_received_date);
			strState.Append(tps_alert_level);
			strState.Append(tps_siicat_status);
			strState.Append(tps_siicat_message);

			string result = CryptoHelper.CreateMD5Hash(strState.ToString(), Encoding.UTF8);

			return result;
		}

		public class ColumnNames
		{
		}

		private string[] _textArray
		{
			get
			{
				string[] result;

				result = new string[] { };

				if (!String.IsNullOrEmpty(this.tps_text))
				{
					// Splits on "\n" only: "A\nB" gives ["A", "B"], and the array is rebuilt on
					// every access.
					result = this.tps_text.Split(new string[] { "\n" }, StringSplitOptions.None);
				}

				return result;
			}
		}

		public string StatusDesc
		{
			get
			{
				string result;

				if (this.tps_status == 1)
				{
					result = "Acceso";
				}
				else
				{
					result = "Spento";
				}

				return result;
			}
		}

		public string TextRow1
		{
			get
			{
				string result;

				// A missing row throws IndexOutOfRangeException, which is caught to return empty;
				// with "A\nB", TextRow3 returns empty.
				try
				{
					result = this._textArray[0];
				}
				catch
				{
					result = string.Empty;
				}

				return result;
			}
		}

		public string TextRow2
		{
			get
			{
				string result;

				try
				{
					result = this._textArray[1];
				}
				catch
				{
					result = string.Empty;
				}

				return result;
			}
		}

		public string TextRow3
		{
			get
			{
				string result;

				try
				{
					result = this._textArray[2];
				}
				catch
				{
					result = string.Empty;
				}

				return result;
			}
		}
	}
}
