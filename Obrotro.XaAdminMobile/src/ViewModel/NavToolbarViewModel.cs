/*
 * Backs a navigation toolbar whose four commands either shut the app down or ask the shared
 * ViewModelManager to show its settings, servers or sessions page. The three page flags ask the
 * manager's active navigation on every read. When the manager raises PageChanged, all three are
 * announced through PropertyChanged so bound views re-read them.
 */
namespace Obrotro.XaAdminMobile.ViewModel
{
    using System.ComponentModel;
    using Obrotro.Cmp;

    internal class NavToolbarViewModel : INotifyPropertyChanged
    {
        private readonly ViewModelManager vmRoot;

        public NavToolbarViewModel(ViewModelManager vmMgr)
        {
            // A null manager is rejected here because every command and flag dereferences it
            // later.
            if (vmMgr == null)
                throw new System.ArgumentNullException("vmMgr");

            this.vmRoot = vmMgr;
            this.PowerCommand = new DelegateCommand(() =>
                this.vmRoot.App.Shutdown());

            this.SettingsCommand = new DelegateCommand(() =>
                this.vmRoot.NavigateToPage(vmRoot.SettingsViewModel));

            this.ServersCommand = new DelegateCommand(() =>
                this.vmRoot.NavigateToPage(vmRoot.ServersViewModel));

            this.SessionsCommand = new DelegateCommand(() =>
                this.vmRoot.NavigateToPage(vmRoot.SessionsViewModel));

            this.vmRoot.PageChanged += this.VmRoot_PageChanged;
        }

        public bool IsServerPageActive { get { return vmRoot.ActiveNavigation.IsActive(vmRoot.ServersViewModel); } }

        public bool IsSessionsPageActive { get { return vmRoot.ActiveNavigation.IsActive(vmRoot.SessionsViewModel); } }

        public bool IsSettingsPageActive { get { return vmRoot.ActiveNavigation.IsActive(vmRoot.SettingsViewModel); } }

        public DelegateCommand PowerCommand { get; private set; }

        public DelegateCommand ServersCommand { get; private set; }

        public DelegateCommand SessionsCommand { get; private set; }

        public DelegateCommand SettingsCommand { get; private set; }

        /// <summary>
        /// All three flags are raised together, since one page change can turn one flag off and
        /// another on.
        /// </summary>
        private void VmRoot_PageChanged(object sender, System.EventArgs e)
        {
            this.OnPropertyChanged("IsServerPageActive");
            this.OnPropertyChanged("IsSessionsPageActive");
            this.OnPropertyChanged("IsSettingsPageActive");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so nothing is raised.
            if (this.PropertyChanged != null)
                this.PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
