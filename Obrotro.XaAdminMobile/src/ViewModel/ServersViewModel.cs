using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obrotro.Cmp;
using Obrotro.XaAdminMobile.Model;

namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    /// PageViewModel for showing the list of servers
    /// </summary>
    internal class ServersViewModel : INotifyPropertyChanged, IPage
    {
        private readonly IServersModel model;
        private readonly ViewModelManager vmRoot;
        private object stateLock = new object();

        /// <summary>
        /// Contains all of the servers and the latest data retrieved about each.
        /// The key is each server's name.
        /// </summary>
        private Dictionary<string, ServerViewModel> servers = new Dictionary<string, ServerViewModel>(   StringComparer.OrdinalIgnoreCase);
        private LoadingViewModel loadingStatus = null;
        private ErrorStatusViewModel errorStatus;
        private List<ServerViewModel> displayOrderServers;
        private ServerViewModel selectedServer;

        internal ServersViewModel(ViewModelManager vmMgr, IServersModel source)
        {
            if (vmMgr == null)
            {
                throw new ArgumentNullException("vmMgr");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            vmRoot = vmMgr;
            this.model = source;
            this.errorStatus = new ErrorStatusViewModel();

            this.RefreshCommand = new DelegateCommand(() => this.model.Refresh());
            this.loadingStatus = new LoadingViewModel(() => this.model.IsLoading);

            // Listen to the servers model for changes to the Servers list
            this.model.ServersChanged += this.ServersChanged;
            // Subscribe before copying the current servers so servers added in between are not
            // missed. Duplicates from that overlap are skipped by AddServers.
            this.model.PropertyChanged += this.Model_PropertyChanged;
            if (this.model.Servers.Count > 0)
            {
                // Under the lock, because ServersChanged may already be running on another thread.
                lock (this.stateLock)
                {
                    this.AddServers(this.model.Servers);
                }
            }
        }


        /// <summary>
        /// Retrieves the default ServerViewModel for the application, based on what
        /// servers have been loaded.
        /// </summary>
        /// <returns>The first server, or null if there are no servers loaded</returns>
        public ServerViewModel GetDefaultServer()
        {
            // The default is the first server in name order, or null when none are loaded.
            List<ServerViewModel> orderedServers = this.Servers;
            if (orderedServers.Count > 0)
            {
                return orderedServers[0];
            }
            return null;
        }


        /// <summary>
        /// Data model for any current errors. Might be null.
        /// </summary>
        public ErrorStatusViewModel ErrorStatus
        {
            get { return this.errorStatus; }
        }


        /// <summary>
        /// Data model for loading status
        /// </summary>
        public LoadingViewModel LoadingStatus
        {
            get { return this.loadingStatus;  }
        }


        /// <summary>
        /// The model for the persistent toolbar at the bottom of the screen.
        /// </summary>
        public NavToolbarViewModel NavToolbarViewModel
        {
            get
            {
                return this.vmRoot.NavToolbarViewModel; 
            }
        }


        /// <summary>
        /// Command for refreshing the list of servers
        /// </summary>
        public DelegateCommand RefreshCommand { get; private set; }


        /// <summary>
        /// Gets the currently selected server, if there is one
        /// </summary>
        public ServerViewModel SelectedServer
        {
            get
            {
                // The selection is only exposed in tablet navigation. In other layouts this
                // returns null, but the stored selection is kept.
                return this.vmRoot.ActiveNavigation is TabletNavigation
                           ? this.selectedServer
                           : null;
            }
        }


        /// <summary>
        /// Returns a list of the servers currently available in this app. The list is ordered
        /// by the display order
        /// </summary>
        public List<ServerViewModel> Servers
        {
            get
            {
                lock (this.stateLock)        // Could be getting modified by other threads
                {
                    if (this.displayOrderServers == null)
                    {
                        // Built lazily and cached until the next change. Callers all get this same
                        // list instance. For example, names "web2" and "app1" give ["app1",
                        // "web2"].
                        this.displayOrderServers = this.servers.Values.OrderBy(s => s.Name).ToList();
                    }
                    return this.displayOrderServers;
                }
            }
        }


        /// <summary>
        /// Notify that a server has been selected
        /// </summary>
        /// <param name="server">the server that has been selected</param>
        internal void NotifyServerSelected(ServerViewModel server)
        {
            // Raises the change even when the same server is selected again. The value is stored
            // in every layout.
            this.selectedServer = server;
            this.OnPropertyChanged("SelectedServer");
        }


        /// <summary>
        /// Watch for changes to the model's properties
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">Information about the model property change</param>
        void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLoading")
            {
                // Model events are handed to UiDispatch rather than updating bound state directly
                // on the thread that raised them.
                this.vmRoot.UiDispatch(() => this.loadingStatus.NotifyChanged());
            }
            else if (e.PropertyName == "LastLoadError")
            {
                // LastLoadError is read when the dispatched action runs, not when the event was
                // raised.
                this.vmRoot.UiDispatch(() => this.errorStatus.ErrorMessage = this.model.LastLoadError);
            }
        }


        /// <summary>
        /// Listens for changes in the list of servers.
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">Describes the changes made to the servers list</param>
        void ServersChanged(object sender, ServersChangedArgs e)
        {
            bool changed = false;
            lock (this.stateLock)        // Could be getting modified by other threads
            {
                // Drop the cached sorted list under the same lock as the dictionary edits, so the
                // next read of Servers rebuilds it from the updated set.
                this.displayOrderServers = null;
                if (e.AddedServers.Count > 0)
                {
                    changed = true;
                    this.AddServers(e.AddedServers);
                }
                if (e.RemovedServers.Count > 0)
                {
                    changed = true;
                    foreach (IServerModel server in e.RemovedServers)
                    {
                        // Removing a name that is not present leaves the dictionary unchanged.
                        this.servers.Remove(server.Name);
                    }
                }                
            }            

            // Raised outside the lock, so a handler that reads Servers does not run while the lock
            // is held. Changed is set whenever either list is non-empty, even if every added name
            // already existed.
            if (changed)
            {
                this.vmRoot.UiDispatch(() =>
                                    {
                                        // Whether any were added or removed, it counts as a change event to the 
                                        // "Servers" property
                                        this.OnPropertyChanged("Servers");
                                    });
            }
        }


        /// <summary>
        /// Convert the server models in newServers to server view models and add them to this.servers
        /// </summary>
        /// <param name="newServers">The model objects to retrieve data from</param>
        private void AddServers(List<IServerModel> newServers)
        {
            // A null list adds nothing.
            if (newServers != null)
            {
                foreach (IServerModel server in newServers)
                {
                    // The dictionary compares keys with OrdinalIgnoreCase, so "SRV1" and "srv1"
                    // count as the same server. The first view model stays and later duplicates
                    // are skipped. This also means the overlap between the constructor's initial
                    // load and an early ServersChanged event cannot create two entries.
                    if (!this.servers.ContainsKey(server.Name))
                    {
                        this.servers[server.Name] = new ServerViewModel(this.vmRoot, server);
                    }
                }
            }
        }

           
        #region INotifyPropertyChanged implementation
        // When some displayed aspect of the model changes, notify any listeners so that
        // the View can update the display.

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                EventExtensions.Raise(this.PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged implementation

        #region IPage implementation
        /// <summary>
        /// Notifies the model that it's active or not active.
        /// </summary>
        /// <param name="isActive">whether the page is active</param>
        public void NotifyActiveChanged(bool isActive)
        {
            //noop
        }

        
        /// <summary>
        /// Notify that the back button on the titlebar has been pressed
        /// </summary>
        public void NotifyBackButtonPressed()
        {
            //noop
        }


        public ViewModelManager VmManager
        {
            get { return this.vmRoot;  }
        }

        #endregion
    }
}
