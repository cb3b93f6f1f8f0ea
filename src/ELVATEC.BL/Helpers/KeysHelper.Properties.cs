/*
 * Exposes license details as properties that outside code can read but only this class can set,
 * plus a parameterless constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using Gizmox.WebGUI.Common;
using System.Management;

namespace ELVATEC.BL.Helpers
{
	public partial class KeysHelper : IDisposable
	{
		public LICENSETYPE licenseType { get; private set; }
		public bool timeUnlimited { get; private set; }
		public DateTime expiryDate { get; private set; }
		public int licenseNumber { get; private set; }
		public int licensedLocalUsers { get; private set; }
		public int licensedRemoteUsers { get; private set; }
		public bool needActivation { get; private set; }
		public bool remoteDomainsEnabled { get; private set; }
		public ACTIVATIONSTATUS activationStatus { get; private set; }
		public int daysToActivate { get; private set; }	//NUMBER OF DAYS BEFORE ACTIVATION IS FORCED
		public PRODUCTCODE productCode { get; private set; }

		/// <summary>
		/// The body is empty, so all setup runs in the constructor that takes a string, which
		/// receives "Keys.dll".
		/// </summary>
		public KeysHelper() : this("Keys.dll")
		{
		}
	}
}
