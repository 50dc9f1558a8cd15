/*
 * Removes leftover data folders and machine-wide registry entries after uninstall. One shared
 * instance exposes CleanUp. CleanUp builds paths under the common documents and common application
 * data folders, ending each base folder with a single backslash, then deletes directories,
 * registry keys and values one after another. Each step logs its own outcome and absorbs its own
 * failure, so a missing or locked item does not stop the steps after it.
 */
using System;
using System.IO;

namespace CommonInstallPlugin
{
    public class CleanUpManager
    {
        /// <summary>
        /// Created on the first call to Instance and returned by every later call.
        /// </summary>
        private static CleanUpManager instance = null;

        /// <summary>
        /// Protected so that outside callers obtain the object through Instance rather than
        /// constructing new copies.
        /// </summary>
        protected CleanUpManager() 
        {}

        public static CleanUpManager Instance()
        {
            if (instance == null)
            {
                instance = new CleanUpManager();
            }

            return instance;
        }

        public void CleanUp()
        {
            Plugin.WriteToLog("[Info] Begin to clean up application files and registry keys");

          
            // Every registry deletion below targets the local-machine hive and passes false, which
            // opens the 32-bit registry view.
            string strRegRootClass = "HKLM";

            // Process Common Documents
            // C:\Users\Public\Documents
            string strDocumentFilesFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);
            // Normalized so the relative folder names appended below join with exactly one
            // backslash.
            strDocumentFilesFolder = EnsurePathSlash(strDocumentFilesFolder);

            // Process Common ApplicationData folder
            // C:\ProgramData\
            // 32bit OS C:\Documents and Settings\All Users\Application Data\
            // In Vista path is --> C:\ProgramData\
            string strCommonApplicationDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            strCommonApplicationDataFolder = EnsurePathSlash(strCommonApplicationDataFolder);

            // FT View files
            string strDocumentFiles = strDocumentFilesFolder + "RSView Enterprise";
            DeleteDirectory(strDocumentFiles);

            // Registry
            // Enterprise 
            Regedit.DeleteRegistryKey(strRegRootClass, "SOFTWARE\\Rockwell Software\\RSViewEnterprise", false);
            // Machine edition
            Regedit.DeleteRegistryKey(strRegRootClass, "SOFTWARE\\Rockwell Software\\RSViewME", false);

            // RSLinx files
            string strRSLinxEApplicationDataFiles = strCommonApplicationDataFolder + "Rockwell\\RSLinx Enterprise";
            DeleteDirectory(strRSLinxEApplicationDataFiles);
            // Registry
            Regedit.DeleteRegistryKey(strRegRootClass, "SOFTWARE\\Rockwell Software\\RSLinxNG", false);

            // Remove RNA Directory
            string strRNADataFiles_Server = strCommonApplicationDataFolder + "Rockwell\\RnaServer";
            string strRNADataFiles_Client = strCommonApplicationDataFolder + "Rockwell\\RnaClient";
            string strRNADataFiles_Alarm = strCommonApplicationDataFolder + "Rockwell\\RnaAlarm";
            DeleteDirectory(strRNADataFiles_Server);
            DeleteDirectory(strRNADataFiles_Client);
            DeleteDirectory(strRNADataFiles_Alarm);
            // The boolean results of the registry calls are ignored, so failures appear only in
            // the log.
            Regedit.DeleteRegistryKey(strRegRootClass, "SOFTWARE\\Rockwell Software\\RNA", false);        

            // remove browser emulation keys to make sure they can be added next time install RView SE
            Regedit.DeleteRegistryItem(strRegRootClass, "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", "VStudio.exe", false);
            // Only the named values are deleted, so the feature-control key and any other entries
            // in it stay in place.
            Regedit.DeleteRegistryItem(strRegRootClass, "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", "DisplayClient.exe", false);            


            Plugin.WriteToLog("[Info] End to clean up application files and registry keys");

        }

        protected string EnsurePathSlash(string strPath)
        {
            // Removes every trailing backslash before adding one, so C:\ProgramData\\ and
            // C:\ProgramData both become C:\ProgramData\, and an empty string becomes a single
            // backslash.
            string strNewPath = strPath.TrimEnd(new char[] { '\\' });
            strNewPath += "\\";
            return strNewPath;
        }
        protected void DeleteDirectory(string strDirectory)
        {
            // A missing folder means there is nothing to do: it is logged and skipped, not treated
            // as an error.
            if (!System.IO.Directory.Exists(strDirectory))
            {
                Plugin.WriteToLog(strDirectory + " doesn't exist.");
                return;
            }
            else 
            {
                try
                {
                    System.IO.Directory.Delete(strDirectory, true);
                }
                catch (Exception ex)
                {
                    // Returning here means the success message below is written only when the
                    // recursive delete completed without throwing.
                    Plugin.WriteToLog("Failed to delete " + strDirectory + ". Error message is " + ex.Message + ".");
                    return;
                }
            }

            Plugin.WriteToLog("Delete " + strDirectory + " succeed!");
        }
    }
}
