/*
 * Data contracts for the status that PostStatus sends and for commands, mapping C# property names
 * to JSON keys and converting between DateTime values and text timestamps.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace ELVATEC.API.Base
{
	[DataContract()]
	public class ModelStatus
	{

		public ModelStatus()
		{
			// With these defaults, an unset status serializes as pmv 0 and status "OFF".
			pmv = 0;
			status = "OFF";
		}

		[DataMember()]
		public int id { get; set; }

		/// <summary>
		/// Serialized under the JSON key "alarm", not "level".
		/// </summary>
		[DataMember(Name="alarm")]
		public string level { get; set; }

		[DataMember()]
		public int pmv { get; set; }

		[DataMember()]
		public string status { get; set; }

		[DataMember()]
		public string text { get; set; }

		[DataMember(Name="expiry")]
		public string expiry8061 { get; set; }

		public DateTime? SQLexpiry {
			get {
				DateTime date;
				// Returns null when the text is empty or does not match the pattern exactly,
				// including the literal T separator and the trailing Z.
				if (!string.IsNullOrEmpty(expiry8061) 
					&& DateTime.TryParseExact(expiry8061
						, "yyyy-MM-ddTHH:mm:ssZ"
						, CultureInfo.InvariantCulture
						, DateTimeStyles.None
						, out date))
					return date;
				else
					return null;
			}
		}

		[DataMember(Name="SIICAT-status")]
		public string siicat_status { get; set; }

		[DataMember(Name="SIICAT-message")]
		public string siicat_message { get; set; }

		[DataMember()]
		public string seed { get; set; }

		[DataMember()]
		public string hash { get; set; } 
	}

	[DataContract()]
	public class ModelCommand
	{
		public ModelCommand()
		{
			pmv = 0;
			command = "OFF";
		}

		[DataMember()]
		public int id { get; set; }

		[DataMember(Name="alarm")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string level { get; set; }

		/// <summary>
		/// This is not a data member; it reaches the JSON only through date8061.
		/// </summary>
		public DateTime SQLdate { get; set; } 

		[DataMember(Name="date")]
		public string date8061 {
			get {
				// ToUniversalTime treats an Unspecified Kind as local time, so such a value is
				// shifted by the machine's UTC offset.
				return SQLdate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
			}
		}

		[DataMember()]
		public int pmv { get; set; }

		[DataMember()]
		public string command { get; set; }

		/// <summary>
		/// The Newtonsoft attribute drops this key when it is null; DataContractJsonSerializer does
		/// not read that attribute.
		/// </summary>
		[DataMember()]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string text { get; set; }

		public DateTime? SQLexpiry { get; set; }

		[DataMember(Name="expiry")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string expiry8061 {
			get {
				// A null expiry yields null, which Newtonsoft then leaves out.
				if (SQLexpiry != null)
				{
					return SQLexpiry.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
				} else
					return null;
			}
		}

		[DataMember()]
		public string seed { get; set; }

		[DataMember()]
		public string hash { get; set; } 
	}
}
