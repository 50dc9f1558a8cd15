// Stand-in for the setup engine, a host program that can't be had here: it loads the plug-in and
// calls it once per stage, as the engine does, and plays no other part of the engine.
using System;
using System.Windows;
using IRockwellSetup;

namespace SetupHost
{
    class Stage : IRockwellSetupStage
    {
        private readonly bool postUninstall;

        public Stage(bool postUninstall)
        {
            this.postUninstall = postUninstall;
        }

        public bool IsStage_PreConfigureFeatures()
        {
            return !postUninstall;
        }

        public bool IsStage_PostUnistall()
        {
            return postUninstall;
        }
    }

    class Callback : IRockwellSetupCallback
    {
        public InstallUIMode GetInstallUIMode()
        {
            return default(InstallUIMode);
        }

        public void WriteToLog(string message)
        {
            Console.WriteLine(message);
        }
    }

    class Product : IRockwellSetupProduct
    {
        public void AddPluginPageForUninstallWithIdentify(IInstallPage page, string identify)
        {
            // As the engine's wizard does: the page gets its texts, then the user ticks the box or not.
            page.ReloadRequired();
            new Window { Title = identify, Content = page, SizeToContent = SizeToContent.WidthAndHeight }.ShowDialog();
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            CommonInstallPlugin.Plugin plugin = new CommonInstallPlugin.Plugin();
            Callback callback = new Callback();
            Product product = new Product();
            plugin.PerformRockwellSetupAction(new Stage(false), callback, product);
            plugin.PerformRockwellSetupAction(new Stage(true), callback, product);
        }
    }
}
