/*
 * Checks a product license through a keys library and activates it online by posting machine
 * details to an activation service. The constructor stores the license inputs and resolves the
 * library path. CheckLicense loads the library, runs the check and, on success, copies the license
 * details into this object's properties and publishes the remote-domain flag application-wide.
 * ActivateLicense builds an HTTP POST from the activation URL and machine fields, then reads
 * RESULT and an optional DATE from the XML reply, setting errorString on each failure return.
 */
using System;
using ELVATEC.Base;
using ELVATEC.Base.Helpers;
using System.Data.SqlClient;
using System.Data.OleDb;
using Chilkat;
using Gurock.SmartInspect;
using System.Net.Sockets;
using System.Management;
using System.Data.Common;
using System.Xml.Linq;
using telnorix.Base;
using telnorix.WebGUI.Common;
using ELVATEC.BL;
using PostSharp.Aspects;

namespace ELVATEC.BL.Helpers
{
	public partial class LicenseHelper
	{
		// ---- Parameter -----------------------
		public Boolean remoteDomainsEnabled { get; private set; }
		/// <summary>
		/// CheckLicense sets both counts to zero rather than reading them from the library.
		/// </summary>
		public int licensedRemoteUsers { get; private set; }
		public int availableRemoteUsers { get; private set; }
		// --------------------------------------

		public LicenseHelper(KeysHelper.APPLICATION app, String key, String owner, DateTime upgradeExpiry, String controlCode, DateTime? activationExpiry, string keysLibPath = null)
		{
			this.app = app;
			this.key = key;
			this.owner = owner;
			this.upgradeExpiry = upgradeExpiry;
			this.controlCode = controlCode;
			this.activationExpiry = activationExpiry;
            // Only a null argument falls back to the default keys library location; any other
            // value is used as given.
            if (keysLibPath == null)
            {
                this.keysLibPath = DirPathHelper.GetKeysLibPath();
            }
            else
            {
                this.keysLibPath = keysLibPath;
            }
        }

        // Checks license with current parameters, retrieved from constructor
        public KeysHelper.ERRORCODES CheckLicense()
        {
            KeysHelper.ERRORCODES result = KeysHelper.ERRORCODES.OK;
            // The keys helper is disposed when the block ends, so every value it holds is copied
            // out inside the block.
            using (KeysHelper kh = new KeysHelper(keysLibPath))
            {
                if ((result = kh.Initialize()) == KeysHelper.ERRORCODES.OK)
                {
                    // WRONG_LICENSE_SIZE still copies the license details, but that code, not OK,
                    // is returned to the caller.
                    if ((result = kh.CheckLicenseWithActivation(app, key, owner, releaseDate, controlCode, activationExpiry)) == KeysHelper.ERRORCODES.OK || result == KeysHelper.ERRORCODES.WRONG_LICENSE_SIZE)
                    {
                        licenseActivationStatus = kh.activationStatus;
                        licenseType = kh.licenseType;
                        expiryDate = kh.expiryDate;
                        usersNumber = (KeysHelper.LICENSESIZE)kh.licensedLocalUsers;
                        licensedRemoteUsers = 0;
                        availableRemoteUsers = 0;
                        productCode = kh.productCode;
                        remoteDomainsEnabled = kh.remoteDomainsEnabled;
                        // Stores the flag as an application object so that code outside this
                        // instance can read it.
                        VWGHelper.SetApplicationObject("REMOTE_DOMAIN_ENABLED", remoteDomainsEnabled);
                        errorString = kh.errorString;
                    }
                }
            }
            return result;
        }

        // Tries to activate the current license
        // returns OK if everything is good and license is activated
        public KeysHelper.ERRORCODES ActivateLicense(ref String activationResult, ref String activationDate)
		{
			KeysHelper.ERRORCODES result = KeysHelper.ERRORCODES.OK;
			Chilkat.Http http = new Chilkat.Http();
			// Preset so that any early return leaves activationResult at -999 and activationDate
			// empty.
			activationResult = "-999";
			activationDate = String.Empty;
			Boolean success = http.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
			if (!success)
			{
				errorString = "Failed to unlock HTTP component";
				return KeysHelper.ERRORCODES.CANNOT_LOAD_CHILKAT;
			}

			Chilkat.HttpRequest req = new Chilkat.HttpRequest();
			// RelativeOrAbsolute lets a relative URL construct here, so the IsAbsoluteUri check
			// below returns an error code for it.
			Uri activationUri = new Uri(ACTIVATIONURL, UriKind.RelativeOrAbsolute);
			// Validate url
			if (!activationUri.IsAbsoluteUri)
			{
				errorString = String.Format("Invalid activation URL ({0})", ACTIVATIONURL);
				return KeysHelper.ERRORCODES.INVALID_ACTIVATION_URL;
			}
            // Validate scheme
			String scheme = activationUri.Scheme.ToLower();
			Boolean ssl = false;
			// The scheme decides SSL; for example, an https URL with no explicit port gives ssl
			// true and port 443.
			switch (scheme)
			{
				case "http":
					{
						ssl = false;
						break;
					}
				case "https":
					{
						ssl = true;
						break;
					}
				default:
					{
						errorString = String.Format("Invalid Scheme ({0})", scheme);
						return KeysHelper.ERRORCODES.INVALID_ACTIVATION_SCHEME;
					}
			}
			req.UsePost();
			// Only the path goes into the request, because host and port are passed separately to
			// SynchronousRequest; any query string is dropped.
			req.Path = activationUri.AbsolutePath;
			req.AddParam("KEY", key);
			req.AddParam("OWNER", owner);
			req.AddParam("DATABASE", DATABASE);
			req.AddParam("IP", IP);
			req.AddParam("MAC", MAC);
			req.AddParam("HOSTNAME", HOSTNAME);
			req.AddParam("OS", OS);
			req.AddParam("WEBSERVER", WEBSERVER);
			req.AddParam("PRODUCT_TYPE", app.GetDescription());
			String host = activationUri.Host;
			int port = activationUri.Port;
			// A null response means the request itself failed, and the component's last error text
			// explains why.
			HttpResponse resp = http.SynchronousRequest(host, port, ssl, req);
			if (resp == null)
			{
				errorString = http.LastErrorText;
				return KeysHelper.ERRORCODES.CANNOT_LOAD_ACTIVATION_PAGE;
			}
			XDocument doc;
			try
			{
				// Any exception from parsing the body or from the ACTIVATION/RESULT lookups is
				// reported as a wrong activation answer.
				doc = XDocument.Parse(resp.BodyStr);
				activationResult = doc.FirstElementCaseInsensitive("ACTIVATION").FirstElementCaseInsensitive("RESULT").Value;
			}
			catch
			{
				errorString = String.Format("Wrong activation answer ({0})", resp.BodyStr);
				return KeysHelper.ERRORCODES.WRONG_ACTIVATION_RESPONSE;
			}
			// DATE is optional: if it cannot be read, activationDate stays empty and the call
			// still succeeds.
			try
			{
				activationDate = doc.FirstElementCaseInsensitive("ACTIVATION").FirstElementCaseInsensitive("DATE").Value;
			}
			catch
            {
            }
			// This is always OK here; the server's verdict is returned only through
			// activationResult.
			return result;
		}
	}
}
