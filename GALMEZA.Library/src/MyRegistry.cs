/*
 * Stores and reloads database connection settings in the per-user registry key returned by
 * UserAppDataRegistry. Each save writes the SaveConnectSetting flag unconditionally and the other
 * values only when the flag is true. Each load reads the flag first and fetches the values only if
 * it is true, using the caller's ref arguments as defaults for missing entries. Passwords pass
 * through SimpleCrypto with the Windows user name as the key, so they decrypt only under the same
 * user name. One overload family stores DSN, schema and prefix under a chosen subkey; the other
 * stores a connection string under Connection.
 */
#region

using System;
using Microsoft.Win32;

#endregion

namespace GALMEZA.Library
{
    public class MyRegistry
    {
        private MyRegistry()
        {
        }

        public static void SaveConnectionSetting(string pDSN, string pUserName, string pUserPassword, string pDbSchema,
                                                 string pTablePrefix, bool pSaveConnectSetting, string pSubKey)
        {
            RegistryKey rk = UserAppDataRegistry.CreateSubKey(pSubKey);
            // SetValue with a bool stores its string form, which Convert.ToBoolean parses back on
            // load.
            rk.SetValue("SaveConnectSetting", pSaveConnectSetting);
            if (pSaveConnectSetting)
            {
                rk.SetValue("dsn", pDSN);
                rk.SetValue("UserName", pUserName);
                rk.SetValue("UserPassword", SimpleCrypto.String2Des(Environment.UserName, pUserPassword));
                rk.SetValue("DbSchema", pDbSchema);
                rk.SetValue("TablePrefix", pTablePrefix);
            }
            rk.Close();
        }

        public static void SaveConnectionSetting(string pDSN, string pUserName, string pUserPassword, string pDbSchema,
                                                 string pTablePrefix, bool pSaveConnectSetting)
        {
            SaveConnectionSetting(pDSN, pUserName, pUserPassword, pDbSchema, pTablePrefix, pSaveConnectSetting, "Connection");
        }

        public static void SaveConnectionSetting(string pConnectionString, string pUserName, string pUserPassword, bool pSaveConnectSetting)
        {
            RegistryKey rk = UserAppDataRegistry.CreateSubKey("Connection");
            rk.SetValue("SaveConnectSetting", pSaveConnectSetting);
            if (pSaveConnectSetting)
            {
                rk.SetValue("ConnectionString", pConnectionString);
                rk.SetValue("UserName", pUserName);
                rk.SetValue("UserPassword", SimpleCrypto.String2Des(Environment.UserName, pUserPassword));
            }
            rk.Close();
        }

        public static void LoadConnectionSetting(ref string pDSN, ref string pUserName, ref string pUserPassword, ref string pDbSchema,
                                                 ref string pTablePrefix, ref bool pSaveConnectSetting, string pSubKey)
        {
            // CreateSubKey creates the key if it is missing, so a first load finds no values and
            // leaves the ref arguments at their defaults.
            RegistryKey rk = UserAppDataRegistry.CreateSubKey(pSubKey);
            // Any failure, such as a stored value that is not a string, silently ends the reads;
            // arguments assigned before the failure keep their new values.
            try
            {
                pSaveConnectSetting = System.Convert.ToBoolean(rk.GetValue("SaveConnectSetting", pSaveConnectSetting));
                if (pSaveConnectSetting)
                {
                    pDSN = (string) rk.GetValue("dsn", pDSN);
                    pUserName = (string) rk.GetValue("UserName", pUserName);
                    pDbSchema = (string) rk.GetValue("DbSchema", pDbSchema);
                    pTablePrefix = (string) rk.GetValue("TablePrefix", pTablePrefix);
                    // If no password is stored, the caller's incoming password is what gets passed
                    // to Des2String, which returns an empty string whenever decryption fails.
                    pUserPassword = SimpleCrypto.Des2String(Environment.UserName, (string) rk.GetValue("UserPassword", pUserPassword));
                }
            }
            catch
            {
            }
            rk.Close();
        }

        public static void LoadConnectionSetting(ref string pDSN, ref string pUserName, ref string pUserPassword, ref string pDbSchema,
                                                 ref string pTablePrefix, ref bool pSaveConnectSetting)
        {
            LoadConnectionSetting(ref pDSN, ref pUserName, ref pUserPassword, ref pDbSchema, ref pTablePrefix, ref pSaveConnectSetting,
                                  "Connection");
        }

        public static void LoadConnectionSetting(ref string pConnectionString, ref string pUserName,
                                              ref string pUserPassword, ref bool pSaveConnectSetting)
        {
            // Same read sequence as the subkey overload, fixed to Connection and the
            // connection-string layout.
            var rk = UserAppDataRegistry.CreateSubKey("Connection");
            try
            {
                pSaveConnectSetting = System.Convert.ToBoolean(rk.GetValue("SaveConnectSetting", pSaveConnectSetting));
                if (pSaveConnectSetting)
                {
                    pConnectionString = (string)rk.GetValue("ConnectionString", pConnectionString);
                    pUserName = (string)rk.GetValue("UserName", pUserName);
                    pUserPassword = SimpleCrypto.Des2String(Environment.UserName, (string)rk.GetValue("UserPassword", pUserPassword));
                }
            }
            catch
            {
            }
            rk.Close();
        }

        public static RegistryKey UserAppDataRegistry
        {
            // Creates or opens HKCU\Software, then three subkeys named from MyAssembly's company,
            // configuration and version, the version formatted with "{0}.{1}.x.x". The
            // intermediate keys are closed here, and the caller owns the returned key and must
            // close it, as each method above does.
            get
            {
                RegistryKey rkApp = Registry.CurrentUser.CreateSubKey("Software");
                RegistryKey rkCompany = rkApp.CreateSubKey(MyAssembly.GetAssemblyCompany());
                RegistryKey rkProduct = rkCompany.CreateSubKey(MyAssembly.GetAssemblyConfiguration());
                RegistryKey rkVersion = rkProduct.CreateSubKey(MyAssembly.GetAssemblyVersion("{0}.{1}.x.x"));
                rkApp.Close();
                rkCompany.Close();
                rkProduct.Close();
                return rkVersion;
            }
        }
    }
}
