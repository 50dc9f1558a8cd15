/*
 * Entry point that the setup host calls at each install stage. It stores the stage, callback and
 * product in static fields for the other classes to use. During feature pre-configuration it
 * registers the uninstall page. After uninstall it runs the file and registry cleanup if that
 * page's checkbox is set. The page is held in a static field, so the instance registered earlier
 * is the one checked later.
 */
using System.Windows;

[assembly: System.Windows.Markup.XmlnsDefinition("http://SetupEngine/2015/UI", "CommonInstallPlugin")]
[assembly: System.Windows.Markup.XmlnsPrefix("http://SetupEngine/2015/UI", "commonsi")]

namespace CommonInstallPlugin
{
    public class Plugin
    {
        /// <summary>
        /// These fields are reassigned on every call to PerformRockwellSetupAction. WriteToLog
        /// dereferences PluginCallback, so logging before the first call fails.
        /// </summary>
        public static IRockwellSetup.IRockwellSetupStage PluginStage = null;
        public static IRockwellSetup.IRockwellSetupCallback PluginCallback = null;
        public static IRockwellSetup.IRockwellSetupProduct PluginProduct = null;

        public static FTViewUninstallSetupPage uninstallPluginPage = null;

        /// <summary>
        /// Perform Rockwell setup action for the specified stage.
        /// </summary>
        /// <param name="pStage">A IRockwellSetupStage instance.</param>
        /// <param name="pCallback">A IRockwellSetupCallback instance.</param>
        /// <param name="pProduct">A IRockwellSetupProduct instance.</param>
        /// <returns> returns true on success and false on failure.</returns>
        public bool PerformRockwellSetupAction(IRockwellSetup.IRockwellSetupStage pStage, IRockwellSetup.IRockwellSetupCallback pCallback, IRockwellSetup.IRockwellSetupProduct pProduct)
        {
            PluginStage = pStage;
            PluginProduct = pProduct;
            PluginCallback = pCallback;

            // Default return value(success/Fail)
            bool bResult = true;

            IRockwellSetup.InstallUIMode UIMode = pCallback.GetInstallUIMode();

            #region PreConfigureFeatures
            if (pStage.IsStage_PreConfigureFeatures())
            {
                WriteToLog("PreInstall stage starts.");

                // Created only once, so repeated pre-configuration calls reuse the same page and
                // its checkbox state.
                if (uninstallPluginPage == null)
                {
                    uninstallPluginPage = new FTViewUninstallSetupPage();
                }
                PluginProduct.AddPluginPageForUninstallWithIdentify(uninstallPluginPage, "FTViewUninstallSetupPageIdentify");

                WriteToLog("PreInstall stage ends.");
            }
            #endregion PreConfigureFeatures

            #region PostUnistall
            if (pStage.IsStage_PostUnistall())
            {
                WriteToLog("PostUnistall stage starts.");

                // Cleanup is skipped if no pre-configuration stage created the page in this
                // process.
                if (uninstallPluginPage != null && uninstallPluginPage.RemoveIsChecked)
                {
                    CleanUpManager.Instance().CleanUp();
                }

                WriteToLog("PostUnistall stage ends.");
            }

            #endregion PostUnistall



            // Always true; cleanup failures are logged, not reported through this result.
            return bResult;
        }



        #region "Common code"
        public static void WriteToLog(string message)
        {
            // The prefix marks this plugin's lines in the host's log.
            PluginCallback.WriteToLog("[FTViewUninstallSetupPlugin]:\t" + message);
        }
        #endregion Common code
    }
}
