/*
 * Builds and sends a license deactivation request over HTTP or HTTPS with the Chilkat client, then
 * reads a result code from the XML reply. Lazily reads and caches environment details: the
 * activation and deactivation URLs from system configuration, host name, first IP address, a
 * network card's MAC address, the Windows version, a database edition label and a web server
 * registry value. Each cached value is held in a field of the class and is fetched again only
 * while that field is still null. The rest of the class is private get/set pairs that pass
 * license-state values to and from fields unchanged.
 */
using Chilkat;
using Unity;
using Microsoft.Win32;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;
using System;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using telnorix.Base;
using telnorix.Base.Helpers;
using System.IO;

namespace ELVATEC.BL.Helpers
{
    public partial class LicenseHelper
    {
        /// <summary>
        /// Reports failure through the returned code and the errorString field, and passes the
        /// server's answer back through deactivationResult. The key, owner and app fields supply
        /// the posted values.
        /// </summary>
        public KeysHelper.ERRORCODES DeactivateLicense(string controlCode, ref string deactivationResult)
        {
            KeysHelper.ERRORCODES err = KeysHelper.ERRORCODES.OK;

            Http http = new Http();
            // Preset so that every early return leaves "-999" in deactivationResult rather than
            // the caller's previous value.
            deactivationResult = "-999";
            bool success = http.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");
            if (!success)
            {
                errorString = "Failed to unlock HTTP component";
                return KeysHelper.ERRORCODES.CANNOT_LOAD_CHILKAT;
            }
            HttpRequest request = new HttpRequest();
            //Create URI
            Uri uri = new Uri(DEACTIVATIONURL);
            if (!uri.IsAbsoluteUri)
            {
                errorString = string.Format("Invalid deactivation URL ({0})", DEACTIVATIONURL);
                return KeysHelper.ERRORCODES.INVALID_DEACTIVATION_URL;
            }
            string scheme = uri.Scheme.ToLower();
            bool ssl = false;
            switch (scheme)
            {
                case "http": ssl = false; break;
                case "https": ssl = true; break;
                default:
                    errorString = string.Format("Invalid Scheme ({0})", scheme);
                    return KeysHelper.ERRORCODES.INVALID_DEACTIVATION_SCHEME;
            }
            request.UsePost();
            // AbsolutePath carries no query string or fragment, so the request sends only the path
            // plus the four posted parameters.
            request.Path = uri.AbsolutePath;
            request.AddParam("KEY", key);
            request.AddParam("OWNER", owner);
            request.AddParam("CONTROLCODE", controlCode);
            request.AddParam("PRODUCT_TYPE", app.GetDescription());
            // Host, port and the ssl flag are passed separately to SynchronousRequest rather than
            // as a full URL.
            string domain = uri.Host;
            int port = uri.Port;
            HttpResponse response = http.SynchronousRequest(domain, port, ssl, request);
            // A null response means the request did not complete. Chilkat's LastErrorText holds
            // the reason.
            if (response == null)
            {
                errorString = http.LastErrorText;
                return KeysHelper.ERRORCODES.CANNOT_LOAD_DEACTIVATION_PAGE;
            }
            try
            {
                // The reply must be XML with a DEACTIVATION element holding a RESULT element. A
                // parse failure or a missing element lands in the catch, which copies the raw body
                // into errorString.
                XDocument xDoc = XDocument.Parse(response.BodyStr);
                deactivationResult = xDoc.FirstElementCaseInsensitive("DEACTIVATION").FirstElementCaseInsensitive("RESULT").Value;
            }
            catch
            {
                errorString = string.Format("Wrong deactivation answer ({0})", response.BodyStr);
                return KeysHelper.ERRORCODES.WRONG_DEACTIVATION_RESPONSE;
            }
            // err is never reassigned, so reaching here always returns OK. The server's verdict is
            // only in deactivationResult.
            return err;
        }
        private string ACTIVATIONURL
        {
            get
            {
                // Read once from system config entry 10003. The UnitOfWork is resolved from the
                // Unity container and disposed right after the read. A null cfg_value leaves the
                // cache empty, so the next access queries again.
                if (_activationURL == null)
                {
                    using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                        _activationURL = unitOfWork.SystemConfigRepository.GetByID(10003).cfg_value;
                }
                return _activationURL;
            }
        }
        private string DEACTIVATIONURL
        {
            get
            {
                // Same pattern as ACTIVATIONURL, using config entry 10005. DeactivateLicense
                // depends on this value to build its Uri.
                if (_deactivationURL == null)
                {
                    using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                        _deactivationURL = unitOfWork.SystemConfigRepository.GetByID(10005).cfg_value;
                }
                return _deactivationURL;
            }
        }
        private string HOSTNAME
        {
            get
            {
                if (_hostname == null)
                    _hostname = Dns.GetHostName();
                return _hostname;
            }
        }
        private string IP
        {
            get
            {
                if (_ip == null)
                {
                    // Takes the first entry of the resolved address list, whichever address family
                    // comes first. An empty list makes the index throw.
                    IPHostEntry ipEntry = Dns.GetHostEntry(HOSTNAME);
                    IPAddress[] addr = ipEntry.AddressList;
                    _ip = addr[0].ToString();
                }
                return _ip;
            }
        }
        private string MAC
        {
            get
            {
                if (_mac == null)
                {
                    // Queries WMI for adapter configurations. The first adapter with both a MAC
                    // and an IP address wins. For example, "00:1a:2b:3c:4d:5e" is stored as
                    // "00-1A-2B-3C-4D-5E". If none qualifies, _mac stays null and the query reruns
                    // on the next access.
                    ManagementObjectSearcher mc = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
                    var moc = mc.Get();
                    foreach (ManagementObject mo in moc)
                    {
                        if (!string.IsNullOrEmpty(mo["MacAddress"].ToStringNullable()) && !string.IsNullOrEmpty(mo["IPAddress"].ToStringNullable()))
                        {
                            _mac = mo["MacAddress"].ToString().ToUpper().Replace(':', '-');
                            break; // exit at the first card found
                        }
                    }
                }
                return _mac;
            }
        }
        private string OS
        {
            get
            {
                // Reads the CurrentVersion value from HKEY_LOCAL_MACHINE, then caches it once it
                // is non-null.
                if (_os == null)
                    _os = RegistryHelper.ReadRegistry(Registry.LocalMachine, @"Software\\Microsoft\\Windows NT\\CurrentVersion", "CurrentVersion");
                return _os;
            }
        }
        private string DATABASE
        {
            get
            {
                if (_database == null)
                {
                    // Maps the code in config entry 53 to a label. An unknown or missing code
                    // becomes string.Empty, which is non-null, so it is cached and not queried
                    // again.
                    using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                        switch (unitOfWork.SystemConfigRepository.GetByID(53).cfg_value)//databsecode
                        {
                            case "1": _database = "MSDE"; break;
                            case "2": _database = "SQL STANDARD"; break;
                            case "3": _database = "SQL ENTERPRISE"; break;
                            case "4": _database = "SQL EXPRESS"; break;
                            default: _database = string.Empty; break;
                        }
                }
                return _database;
            }
        }
        private string WEBSERVER
        {
            get
            {
                // The registry key path includes the application name from AppNameDefinition, so
                // each application reads its own server value.
                if (_webserver == null)
                    _webserver = RegistryHelper.ReadRegistry(Registry.LocalMachine, string.Format(@"Software\GarvoLio\{0}\WebAdmin", AppNameDefinition.AppName), "server");
                return _webserver;
            }
        }
        /// <summary>
        /// Private accessors over license-state fields. Each one reads or assigns a single field
        /// with no validation or conversion.
        /// </summary>
        private KeysHelper.APPLICATION GetApplication()
        {
            return application;
        }
        private void SetApplication(KeysHelper.APPLICATION value)
        {
            application = value;
        }
        private void SetKey(string value)
        {
            key2 = value;
        }
        private string GetKey()
        {
            return key2;
        }
        private string GetOwner()
        {
            return owner2;
        }
        private void SetOwner(string value)
        {
            owner2 = value;
        }
        private DateTime GetStartDate()
        {
            return startDate;
        }
        private void SetStartDate(DateTime value)
        {
            startDate = value;
        }
        private string GetSerialNumber()
        {
            return controlCodeText;
        }
        private void SetSerialNumber(string value)
        {
            controlCodeText = value;
        }
        /// <summary>
        /// The expiry date is nullable, so null can be stored and is returned unchanged.
        /// </summary>
        private void SetExpiryDate(DateTime? value)
        {
            activationExpiryDate = value;
        }
        private DateTime? GetExpiryDate()
        {
            return activationExpiryDate;
        }
        private DateTime GetLastCheckDate()
        {
            return lastCheckDate;
        }
        private void SetLastCheckDate(DateTime value)
        {
            lastCheckDate = value;
        }
        private KeysHelper.ACTIVATIONSTATUS GetActivationStatus()
        {
            return activationStatus;
        }
        private void SetActivationStatus(KeysHelper.ACTIVATIONSTATUS value)
        {
            activationStatus = value;
        }
        private KeysHelper.LICENSETYPE GetLicenseType()
        {
            return licenseKind;
        }
        private void SetLicenseType(KeysHelper.LICENSETYPE value)
        {
            licenseKind = value;
        }
        private DateTime GetIssueDate()
        {
            return expiryDateValue;
        }
        private void SetIssueDate(DateTime value)
        {
            expiryDateValue = value;
        }
        private KeysHelper.LICENSESIZE GetLicenseSize()
        {
            return licenseSize;
        }
        private void SetLicenseSize(KeysHelper.LICENSESIZE value)
        {
            licenseSize = value;
        }
        private string GetProductVersion()
        {
            return errorText;
        }
        private void SetProductVersion(string value)
        {
            errorText = value;
        }
        private KeysHelper.PRODUCTCODE GetProductCode()
        {
            return product;
        }
        private void SetProductCode(KeysHelper.PRODUCTCODE value)
        {
            product = value;
        }
        private bool GetIsTrial()
        {
            return isLicensed;
        }
        private void SetIsTrial(bool value)
        {
            isLicensed = value;
        }
        /// <summary>
        /// Counts are stored as given, with no check for zero or negative values.
        /// </summary>
        private void SetUserCount(int value)
        {
            attemptCount = value;
        }
        private int GetUserCount()
        {
            return attemptCount;
        }
        private int GetTrialDays()
        {
            return retryCount;
        }
        /// <summary>
        /// Trial days are assigned directly, with no range check.
        /// </summary>
        private void SetTrialDays(int value)
        {
            retryCount = value;
        }
    }
}
