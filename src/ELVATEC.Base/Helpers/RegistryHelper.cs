/*
 * Wraps Windows registry access, mostly under the local machine hive, in methods that report
 * success as a bool or a string. Each method opens its own key, closes it in a finally block and
 * turns any exception into false or null, so callers cannot tell a missing key from denied access.
 */
using Microsoft.Win32;

namespace ELVATEC.Base.Helpers
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Returns true only if the subkey under the local machine hive opens for reading.
        /// </summary>
        public static bool CheckRegistry(string path)
        {
            RegistryKey key = null;

            try
            {
                key = Registry.LocalMachine.OpenSubKey(path);

                return key != null;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        public static string ReadRegistry(RegistryKey hive, string path, string key)
        {
            RegistryKey regKey = null;
            try
            {
                regKey = hive.OpenSubKey(path);
                // A missing subkey leaves regKey null and a missing value makes GetValue return
                // null; either throws here and the method returns null.
                string resultValue = regKey.GetValue(key).ToString();

                // An empty value also comes back as null, so callers see no difference between
                // empty and absent.
                return string.IsNullOrEmpty(resultValue) ? null : resultValue;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        public static bool EditRegistry(string path, string key, string value)
        {
            RegistryKey regKey = null;

            try
            {
                regKey = Registry.LocalMachine.OpenSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree,
                    System.Security.AccessControl.RegistryRights.QueryValues |
                    System.Security.AccessControl.RegistryRights.SetValue |
                    System.Security.AccessControl.RegistryRights.ReadPermissions |
                    System.Security.AccessControl.RegistryRights.ChangePermissions |
                    System.Security.AccessControl.RegistryRights.TakeOwnership);

                // Before writing, the key's owner and group are set to the local Administrators
                // account, and rule protection is turned off so inherited access rules apply to
                // the key.
                var sc = regKey.GetAccessControl(System.Security.AccessControl.AccessControlSections.Access);
                sc.SetGroup(new System.Security.Principal.NTAccount("Administrators"));
                sc.SetOwner(new System.Security.Principal.NTAccount("Administrators"));
                sc.SetAccessRuleProtection(false, false);

                regKey.SetAccessControl(sc);

                // The value is stored as a DWord, so it must parse as a 32-bit integer, for
                // example "1"; text such as "on" makes SetValue throw and the method returns
                // false.
                regKey.SetValue(key, value, RegistryValueKind.DWord);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        public static bool WriteRegistry(string path, string key, string value)
        {
            RegistryKey regKey = null;
            
            try
            {
                // Creates any missing keys along the path and leaves existing ones as they are;
                // the key is then reopened for writing.
                Registry.LocalMachine.CreateSubKey(path);
                regKey = Registry.LocalMachine.OpenSubKey(path, true);

                // Stored as a string value, since the kind is inferred from the string argument.
                regKey.SetValue(key, value);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        public static bool DeleteRegistry(string path)
        {
            try
            {
                // Throws if the key is missing or still has subkeys, which makes the method return
                // false.
                Registry.LocalMachine.DeleteSubKey(path);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
