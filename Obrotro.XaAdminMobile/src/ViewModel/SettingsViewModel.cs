using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obrotro.Cmp;
using Obrotro.XaAdminMobile.Model;

namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    /// PageViewModel for the server history and the current server.
    /// </summary>
    internal class SettingsViewModel : INotifyPropertyChanged, IPage
    {
        private readonly ViewModelManager vmRoot;
        private readonly IModelBase model;
        private readonly AddServerItemViewModel addServerItem;

        internal SettingsViewModel(ViewModelManager vmMgr, IModelBase source)
        {
            if (vmMgr == null)
            {
                throw new ArgumentNullException("vmMgr");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.vmRoot = vmMgr;
            this.model = source;
            // The target page is read when the command runs, since it is created after this one.
            this.addServerItem = new AddServerItemViewModel(
                new DelegateCommand(() => this.vmRoot.NavigateToPage(this.vmRoot.AddServerViewModel)));
        }

        /// <summary>
        /// Gets or sets the current server, the selected entry of ServerItems. Choosing another
        /// server name stores it and reloads the servers and sessions from it; choosing the
        /// "Add Server" entry opens the add-server page and leaves the current server selected.
        /// </summary>
        public object CurrentServer
        {
            get
            {
                return this.model.ServerConfig.ServerName;
            }

            set
            {
                var serverName = value as string;
                if (value == this.addServerItem)
                {
                    this.addServerItem.AddServerCommand.Execute(null);
                    this.OnPropertyChanged("CurrentServer");
                }
                else if (serverName != null && !string.Equals(serverName, this.model.ServerConfig.ServerName, StringComparison.OrdinalIgnoreCase))
                {
                    this.model.ServerConfig.SetServerName(serverName);
                    this.model.Servers.Refresh();
                    this.model.Sessions.Refresh();
                    this.OnPropertyChanged("CurrentServer");
                }
            }
        }

        /// <summary>
        /// The model for the persistent toolbar at the bottom of the screen.
        /// </summary>
        public NavToolbarViewModel NavToolbarViewModel
        {
            get { return this.vmRoot.NavToolbarViewModel; }
        }

        /// <summary>
        /// The server history, most recent first, followed by the "Add Server" entry.
        /// </summary>
        public List<object> ServerItems
        {
            get
            {
                var items = new List<object>(this.model.ServerConfig.ServerHistory);
                items.Add(this.addServerItem);
                return items;
            }
        }

        /// <summary>
        /// Puts a verified server name at the head of the history and makes it the current server.
        /// </summary>
        internal void AddNewServer(string serverName)
        {
            var history = new List<string>(this.model.ServerConfig.ServerHistory);
            history.RemoveAll(name => string.Equals(name, serverName, StringComparison.OrdinalIgnoreCase));
            history.Insert(0, serverName);
            this.model.ServerConfig.SetServerHistory(history);
            this.OnPropertyChanged("ServerItems");
            this.CurrentServer = serverName;
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                EventExtensions.Raise(this.PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged implementation

        #region IPage implementation

        public void NotifyActiveChanged(bool isActive)
        {
            //noop
        }

        public void NotifyBackButtonPressed()
        {
            //noop
        }

        public ViewModelManager VmManager
        {
            get { return this.vmRoot; }
        }

        #endregion
    }
}
