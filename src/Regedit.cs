using System;
using Microsoft.Win32;

namespace CommonInstallPlugin
{
    public class Regedit
    {
        private const string RegKeyClassStringLocalMachine = "HKLM";
        private const string RegKeyClassStringClassesRoot = "HKCR";
        private const string RegKeyClassStringCurrentUser = "HKCU";

        // Helpers
        /// <summary>
        /// Convert Registry class string to RegistryHive
        /// </summary>
        /// <param name="strRegClassString"></param>
        /// <returns></returns>
        public static RegistryHive GetKeyClassFromString(string strRegClassString)
        {
            // Any string other than HKLM, HKCR or HKCU falls back to LocalMachine.
            RegistryHive regKeyClass = RegistryHive.LocalMachine;

            switch (strRegClassString)
            {
                case RegKeyClassStringLocalMachine:
                    regKeyClass = RegistryHive.LocalMachine;
                    break;

                case RegKeyClassStringClassesRoot:
                    regKeyClass = RegistryHive.ClassesRoot;
                    break;

                case RegKeyClassStringCurrentUser:
                    regKeyClass = RegistryHive.CurrentUser;
                    break;
            }

            return regKeyClass;

        }

        /// <summary>
        /// Open a registry key from a parent key specified by a string format registry name
        /// </summary>
        /// <param name="strRoot"></param>
        /// <param name="bIsRegistryView64"></param>
        /// <returns></returns>
        public static RegistryKey OpenRootKey(string strRoot, bool bIsRegistryView64 = true)
        {
            RegistryHive regKeyClass = GetKeyClassFromString(strRoot);
            // The view picks which side of registry redirection is used on a 64-bit OS; 32-bit
            // selects the redirected software branch.
            RegistryView regView = RegistryView.Registry64;
            if (!bIsRegistryView64)
            {
                regView = RegistryView.Registry32;
            }

            // The caller owns the returned base key and must close it.
            return RegistryKey.OpenBaseKey(regKeyClass, regView);
        }

        /// <summary>
        /// Open a registry key from a parent root key
        /// </summary>
        /// <param name="rootKey"></param>
        /// <param name="strKey"></param>
        /// <param name="bIsRegistryView64"></param>
        /// <returns></returns>
        public static RegistryKey OpenRegistryKey(RegistryKey rootKey, string strKey, bool bIsRegistryView64 = true)
        {
            // The view flag is unused here, because rootKey already carries its view.
            if (rootKey == null)
            {
                return null;
            }

            // If the 'strKey' is empty it will return the rootKey
            RegistryKey regKey = rootKey.OpenSubKey(strKey, true);
            if (regKey == null)
            {
                Plugin.WriteToLog(strKey + " doesn't find.");
                return null;
            }

            return regKey;
        }

        /// <summary>
        /// Delete the registry key, if sub-key does not exists, this method will do nothing.
        /// </summary>
        /// <param name="strRoot"></param>
        /// <param name="strkey"></param>
        /// <param name="bIsRegistryView64"> is the "key" in 64 bit or 32bit registry view, true means 64bit</param>
        public static bool DeleteRegistryKey(string strRoot, string strkey, bool bIsRegistryView64 = true)
        {
            bool bResult = true;

            RegistryKey regRoot = OpenRootKey(strRoot, bIsRegistryView64);
            // Opening the key only checks that it exists; a missing key is logged and reported as
            // success.
            RegistryKey regKey = OpenRegistryKey(regRoot, strkey, bIsRegistryView64);

            if (regKey != null)
            {
                try
                {
                    // The handle is closed before deleting the tree; the second Close in finally
                    // is harmless because Close on a closed key does nothing.
                    regKey.Close();
                    // Deleted through the parent so the whole subtree, including child keys, is
                    // removed.
                    regRoot.DeleteSubKeyTree(strkey);
                }
                catch (Exception e)
                {
                    bResult = false;
                    Plugin.WriteToLog("Failed to delete SubKeyTree: " + strkey + ". Exception message: " + e.Message);
                }
                finally
                {
                    regKey.Close();
                }
            }

            if (regRoot != null)
            {
                regRoot.Close();
            }

            return bResult;
        }

        /// <summary>
        /// Delete the registry value from a key
        /// </summary>
        /// <param name="strRoot"></param>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        /// <param name="bIsRegistryView64"></param>
        /// <returns></returns>
        private static bool DeleteRegistryValue(string strRoot, string strkey, string strValue, bool bIsRegistryView64 = true)
        {
            bool bResult = true;

            RegistryKey regRoot = OpenRootKey(strRoot, bIsRegistryView64);
            RegistryKey regKey = OpenRegistryKey(regRoot, strkey, bIsRegistryView64);

            if (regKey != null)
            {
                try
                {
                    // DeleteValue without the throw flag throws if the value is missing, so an
                    // absent value is logged as a failure and returns false.
                    regKey.DeleteValue(strValue);
                }
                catch (Exception e)
                {
                    bResult = false;
                    Plugin.WriteToLog("Failed to delete Registry vaule: " + strValue + ". Exception message: " + e.Message);
                }
                finally
                {
                    regKey.Close();
                }
            }

            if (regRoot != null)
            {
                regRoot.Close();
            }

            return bResult;
        }

        public static bool DeleteRegistryItem(string strClass, string strSubKey, string strName, bool bIsRegistryView64 = true)
        {
            bool bResult = true;
        
            Plugin.WriteToLog("DeleteRegistryItem: Begin:\r\n\t\t\t\tClass:\t\t[" + strClass +
                                                        "]\r\n\t\t\t\tKey:\t\t[" + strSubKey +
                                                        "]\r\n\t\t\t\tValueName:\t[" + strName + "]\r\n");

            // A null or empty name removes the whole key instead of a single value.
            bool bDeleteValue = !string.IsNullOrEmpty(strName);
            if (bDeleteValue)
            {
                bResult = DeleteRegistryValue(strClass, strSubKey, strName, bIsRegistryView64);
            }
            else
            {
                bResult = DeleteRegistryKey(strClass, strSubKey, bIsRegistryView64);
            }

            return bResult;
        }
    }
}
