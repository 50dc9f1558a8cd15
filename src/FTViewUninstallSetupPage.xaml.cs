/*
 * WPF page shown during uninstall that lets the user choose to remove leftover application data.
 * The page binds to itself, and each text property and the RemoveIsChecked flag raise
 * PropertyChanged when set, so bound controls refresh. The host calls ReloadRequired to fill the
 * texts from localized resources. The plugin reads RemoveIsChecked after uninstall to decide
 * whether cleanup runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;


namespace CommonInstallPlugin
{
    public partial class FTViewUninstallSetupPage : System.Windows.Controls.UserControl, IRockwellSetup.IInstallPage, System.ComponentModel.INotifyPropertyChanged
    {
        #region Variables
        private string uninstallHeader = null;
        public string UninstallHeader
        {
            get { return this.uninstallHeader; }
            set
            {
                this.uninstallHeader = value;
                this.OnPropertyChanged("UninstallHeader");
            }
        }

        private string uninstallMessage = null;
        public string UninstallMessage
        {
            get { return this.uninstallMessage; }
            set
            {
                this.uninstallMessage = value;
                this.OnPropertyChanged("UninstallMessage");
            }
        }

        private string uninstallDesc = null;
        public string UninstallDesc
        {
            get { return this.uninstallDesc; }
            set
            {
                this.uninstallDesc = value;
                this.OnPropertyChanged("UninstallDesc");
            }
        }
        #endregion

        #region Constructor
        public FTViewUninstallSetupPage()
        {
            this.InitializeComponent();
			Init();
        }

        private void Init()
        {
            // Bindings in the XAML resolve against this instance's properties.
            this.DataContext = this;
        }

        #endregion Constructor

        #region IInstallPage methods

        public bool ShouldSkip()
        {
            // Returning false asks the host not to skip this page.
            return false;
        }

        public bool OnNext()
        {
            // Lets the user move past the page with no validation.
            return true;
        }

        public void Reload()
        {
            // UI not use, but must be implement
        }

        public bool ShouldReload()
        {
            // UI not use, but must be implement
            return false;
        }

        #region Localization
        public void ReloadRequired()
        {
            // Each assignment goes through a setter that raises PropertyChanged, so texts loaded
            // after the page is displayed still show up.
            UninstallHeader = CommonInstallPlugin.Resources.Resources.IDS_UNINSTALL_TITLE;
            UninstallMessage = CommonInstallPlugin.Resources.Resources.IDS_UNINSTALL_MESSAGE;
            UninstallDesc = CommonInstallPlugin.Resources.Resources.IDS_UNINSTALL_DESC;
        }
        #endregion Localization

        /// <summary>
        /// Defaults to false; Plugin reads it at the post-uninstall stage to choose whether
        /// CleanUpManager runs.
        /// </summary>
        public bool RemoveIsChecked
        {
            get { return removeIsChecked; }
            set 
            { 
                removeIsChecked = value;
                OnPropertyChanged("RemoveIsChecked");
            }
        }
        private bool removeIsChecked = false;


        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            // Raises nothing when no handler is attached, which avoids invoking a null delegate.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }
        #endregion

        #endregion IInstallPage methods


    }
}
