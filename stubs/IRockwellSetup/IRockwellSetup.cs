// Stand-in for the setup engine's interface assembly, which the program that loads the plug-in
// hands in. It holds only the members that the plug-in calls or implements.
namespace IRockwellSetup
{
    public enum InstallUIMode
    {
    }

    public interface IRockwellSetupStage
    {
        bool IsStage_PreConfigureFeatures();
        bool IsStage_PostUnistall();
    }

    public interface IRockwellSetupCallback
    {
        InstallUIMode GetInstallUIMode();
        void WriteToLog(string message);
    }

    public interface IInstallPage
    {
        bool ShouldSkip();
        bool OnNext();
        void Reload();
        bool ShouldReload();
        void ReloadRequired();
    }

    public interface IRockwellSetupProduct
    {
        void AddPluginPageForUninstallWithIdentify(IInstallPage page, string identify);
    }
}
