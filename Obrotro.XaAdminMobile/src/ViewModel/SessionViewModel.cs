using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obrotro.Cmp;
using Obrotro.XaAdminMobile.Model;
using Obrotro.XaAdminMobile.MSRA;
using Obrotro.XenApp.Commands;

namespace Obrotro.XaAdminMobile.ViewModel
{
    using Obrotro.XaAdminMobile.Properties;

    /// <summary>
    /// View model for an individual session
    /// </summary>
    class SessionViewModel : INotifyPropertyChanged, IPage
    {
        #region Construction and Destruction
        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="vmMgr">The view model</param>
        /// <param name="sessionSource">The session model source</param>
        public SessionViewModel(ViewModelManager vmMgr, ISessionModel sessionSource)
        {
            if (vmMgr == null)
            {
                throw new ArgumentNullException("vmMgr");
            }

            if (sessionSource == null)
            {
                throw new ArgumentNullException("sessionSource");
            }

            this.vmRoot = vmMgr;
            this.sessionModel = sessionSource;

            this.sessionModel.PropertyChanged += this.SessionModel_PropertyChanged;
            IsSelectedForEdit = false;

            // The commands capture this instance, so the view model lives at least as long as its
            // commands are held.
            DisplaySessionDetailsCommand = new DelegateCommand(() => this.vmRoot.NavigateToPage(this));
            RefreshCommand = new DelegateCommand(() => this.sessionModel.Refresh(true));
            ResetCommand = new DelegateCommand(() =>
                {
                    // Reset goes through the parent collection model with a one-item list, so
                    // single-session and multi-session resets share one path.
                    var sessionlist = new List<ISessionModel> { sessionModel };
                    sessionModel.Parent.Reset(sessionlist);

                    // go back to the session list
                    this.vmRoot.DefaultBackCommand.Execute();
                });

            RemoteAssistCommand = new DelegateCommand(() => this.RemoteAssistSession());

            // The loading flag is read from the model each time it is asked for, so NotifyChanged
            // only needs to signal that it changed, without passing a value.
            this.loadingStatus = new LoadingViewModel(() => { return this.sessionModel.IsLoading; });
            CreateSessionDetails();
        }
        #endregion // Construction
        #endregion // Construction and Destruction

        #region Instance Properties
        #region Public Properties
        /// <summary>
        /// The account name
        /// </summary>
        public string AccountName
        {
            get { return this.sessionModel.AccountName; }
        }

        /// <summary>
        /// Gets the window back button command handler
        /// </summary>
        public DelegateCommand BackCommand
        {
            get { return this.vmRoot.DefaultBackCommand; }
        }

        /// <summary>
        /// The browser name
        /// </summary>
        public string BrowserName
        {
            get { return this.sessionModel.BrowserName; }
        }

        /// <summary>
        /// Comparator to use to detect changes to this model's currently active sessions
        /// </summary>
        /// <param name="source">The session model source</param>
        /// <returns>Zero if account name, session id and server name are equal, otherwise their ordering</returns>
        public int Compare(SessionViewModel source)
        {
            if (source == null)
            {
                // A null source sorts after this instance.
                return -1;
            }

            int ret = string.CompareOrdinal(this.AccountName, source.AccountName);

            if (ret == 0)
            {
                // Note: SessionId is the only one that is nullable so the resulting comparison is done using that method
                ret = Nullable.Compare(this.SessionId, source.SessionId);

                if (ret == 0)
                {
                    ret = string.CompareOrdinal(this.ServerName, source.ServerName);
                }
            }

            return ret;
        }

        /// <summary>
        /// Command used to display the session page
        /// </summary>
        public DelegateCommand DisplaySessionDetailsCommand { get; private set; }

        /// <summary>
        /// Toggle indicator
        /// </summary>
        public bool EnableToggleSelect
        {
            get { return this.vmRoot.SessionsViewModel.IsToggleSelectActive; }
        }


        /// <summary>
        /// Indicates if this session is currently selected for edit (required if not in immediate edit mode)
        /// </summary>
        public bool IsSelectedForEdit 
        { 
            get
            {
                return this.isSelectedForEdit;
            }

            set
            {
                if (this.isSelectedForEdit != value)
                {
                    this.isSelectedForEdit = value;
                    this.OnPropertyChanged("IsSelectedForEdit");
                }
            }
        }

        /// <summary>
        /// True if the session can be interacted with, false otherwise.  For example,
        /// the user may not be able to operate on the session while performing some
        /// other operation.
        /// </summary>
        public bool IsEnabled
        {
            get 
            {
                return this.sessionModel.SessionActionStatus == SessionActionStatus.None; 
            }
        }

        /// <summary>
        /// Gets a loading status view model used to appropriately add activity spinners.
        /// </summary>
        public LoadingViewModel LoadingStatus
        {
            get { return loadingStatus; }
        }

        /// <summary>
        /// Indicates if this model matches a given search string on a set of provided properties
        /// </summary>
        /// <param name="searchText">Text to search for</param>
        /// <param name="target">Properties to check for match</param>
        /// <returns>True if any of the specified criteria matches the search text, false otherwise</returns>
        public bool Match(string searchText, SessionSearchOptions target)
        {
            // An empty or null search string matches nothing, rather than matching every session.
            if (string.IsNullOrEmpty(searchText))
            {
                return false;
            }

            bool bMatch = false;

            // The fields are checked in the order application, user, server, and checking stops at
            // the first match. A null field is treated as empty, so it never matches a non-empty
            // search.
            if ((target & SessionSearchOptions.App) == SessionSearchOptions.App)
            {
                string app = this.BrowserName ?? string.Empty;
                bMatch = app.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            if (bMatch == false && (target & SessionSearchOptions.User) == SessionSearchOptions.User)
            {
                string user = this.AccountName ?? string.Empty;
                bMatch = user.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            if (bMatch == false && (target & SessionSearchOptions.Server) == SessionSearchOptions.Server)
            {
                string server = this.ServerName ?? string.Empty;
                bMatch = server.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            return bMatch;
        }

        /// <summary>
        /// UI/Model interface
        /// </summary>
        public ISessionModel Model
        {
            get
            {
                return this.sessionModel;
            }
        }

        /// <summary>
        /// Handler when a selection change is detected
        /// </summary>
        public void NotifySelectionModeChanged()
        {
            // Not in edit mode -> Clear select setting
            if (!this.vmRoot.SessionsViewModel.IsToggleSelectActive)
            {
                this.IsSelectedForEdit = false;
            }

            OnPropertyChanged("EnableToggleSelect");
        }

        /// <summary>
        /// Command used to refresh items
        /// </summary>
        public DelegateCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Command used to do remote assistance
        /// </summary>
        public DelegateCommand RemoteAssistCommand { get; private set; }

        /// <summary>
        /// Command used to reset items
        /// </summary>
        public DelegateCommand ResetCommand { get; private set; }

        /// <summary>
        /// The computer name that the session is running on
        /// </summary>
        public string ServerName
        {
            get { return this.sessionModel.ServerName; }
        }

        /// <summary>
        /// The session Id
        /// </summary>
        public int? SessionId
        {
            get { return this.sessionModel.SessionId; }
        }

        /// <summary>
        /// All of the session details, flattened into a key/value pair list
        /// </summary>
        public IEnumerable<Tuple<string, string>> SessionDetails
        {
            get
            {
                lock (this.stateLock)
                {
                    // A copy is returned under the lock so callers can enumerate it while
                    // CreateSessionDetails replaces the list on another thread.
                    return new List<Tuple<string, string>>(this.sessionDetails);
                }
            }
        }

        /// <summary>
        /// The state of the session
        /// </summary>
        public XenApp.Commands.SessionConnectionState State
        {
            get { return this.sessionModel.State; }
        }
        #endregion // Public Properties

        #region Private Properties
        /// <summary>
        /// Called when the session model has property changes
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Property change arguments</param>
        private void SessionModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SessionActionStatus")
            {
                // Model changes may arrive on a background thread, so change notifications are
                // sent through the UI dispatcher.
                this.vmRoot.UiDispatch(() => this.OnPropertyChanged("IsEnabled"));
            }
            else if (e.PropertyName == "AccountName")
            {
                this.vmRoot.UiDispatch(() => this.OnPropertyChanged("AccountName"));
            }
            else if (e.PropertyName == "BrowserName")
            {
                this.vmRoot.UiDispatch(() => this.OnPropertyChanged("BrowserName"));
            }
            else if (e.PropertyName == "ServerName")
            {
                this.vmRoot.UiDispatch(() => this.OnPropertyChanged("ServerName"));
            }
            else if (e.PropertyName == "SessionId")
            {
                this.vmRoot.UiDispatch(() => this.OnPropertyChanged("SessionId"));
            }
            else if (e.PropertyName == "State")
            {
                this.vmRoot.UiDispatch(() => this.OnPropertyChanged("State"));
            }
            else if (e.PropertyName == "IsLoading")
            {
                this.loadingStatus.NotifyChanged();
            }

            // The details list is rebuilt after every model property change, including ones not
            // handled above, so it always reflects the current model.
            CreateSessionDetails();
        }

        /// <summary>
        /// Iterates through all session detail properties and captures it into a
        /// tuple list for display
        /// </summary>
        private void CreateSessionDetails()
        {
            lock (this.stateLock)
            {
                // A new list is built instead of clearing the old one, so copies already handed
                // out by SessionDetails are left as they were.
                this.sessionDetails = new List<Tuple<string, string>>();

                Push(this.sessionDetails, Resources.SessionAccountName, this.Model.AccountName);
                Push(this.sessionDetails, Resources.SessionAppName, this.Model.BrowserName);
                Push(this.sessionDetails, Resources.SessionId, this.Model.SessionId);
                Push(this.sessionDetails, Resources.SessionState, this.Model.State);
                // Overload resolution picks the Push that matches each value's type: string,
                // DateTime?, a plain struct, or a nullable struct.
                Push(this.sessionDetails, Resources.SessionAppState, this.Model.ApplicationState);            
                Push(this.sessionDetails, Resources.SessionServerName, this.Model.ServerName);
                Push(this.sessionDetails, Resources.SessionConnectTime, this.Model.ConnectTime);
                Push(this.sessionDetails, Resources.SessionDisconnectTime, this.Model.DisconnectTime);
                Push(this.sessionDetails, Resources.SessionLogonTime, this.Model.LogOnTime);
                Push(this.sessionDetails, Resources.SessionLastInputTime, this.Model.LastInputTime);
                Push(this.sessionDetails, Resources.SessionClientAddress, this.Model.ClientAddress);
                Push(this.sessionDetails, Resources.SessionClientName, this.Model.ClientName);
                Push(this.sessionDetails, Resources.SessionClientProductId, this.Model.ClientProductId);
                Push(this.sessionDetails, Resources.SessionColorDepth, this.Model.ColorDepth);
                // The resolution is shown as two numbers joined by x, for example 1024x768.
                Push(this.sessionDetails, Resources.SessionResolution, string.Format("{0}x{1}", this.Model.HorizontalResolution, this.Model.VerticalResolution));                
                Push(this.sessionDetails, Resources.SessionName, this.Model.SessionName);
                Push(this.sessionDetails, Resources.SessionAccessGuid, this.Model.AccessSessionGuid);
                Push(this.sessionDetails, Resources.SessionClientBuffers, this.Model.ClientBuffers);
                Push(this.sessionDetails, Resources.SessionClientBuildNum, this.Model.ClientBuildNumber);
                Push(this.sessionDetails, Resources.SessionClientCacheDisk, this.Model.ClientCacheDisk);
                Push(this.sessionDetails, Resources.SessionClientCacheLow, this.Model.ClientCacheLow);
                Push(this.sessionDetails, Resources.SessionClientMinBitmap, this.Model.ClientCacheMinBitmapSize);
                Push(this.sessionDetails, Resources.SessionClientCacheSize, this.Model.ClientCacheSize);
                Push(this.sessionDetails, Resources.SessionClientCacheTiny, this.Model.ClientCacheTiny);
                Push(this.sessionDetails, Resources.SessionClientCacheXms, this.Model.ClientCacheXms);
                Push(this.sessionDetails, Resources.SessionClientDirectory, this.Model.ClientDirectory);
                Push(this.sessionDetails, Resources.SessionClientId, this.Model.ClientId);
                Push(this.sessionDetails, Resources.SessionClientIPV4, this.Model.ClientIPV4);
                Push(this.sessionDetails, Resources.SessionClientType, this.Model.ClientType);
                Push(this.sessionDetails, Resources.SessionDirectXEnabled, this.Model.DirectXEnabled);
                Push(this.sessionDetails, Resources.SessionEncryptionLevel, this.Model.EncryptionLevel);
                Push(this.sessionDetails, Resources.SessionFlashEnabled, this.Model.FlashEnabled);
                Push(this.sessionDetails, Resources.SessionProtocol, this.Model.Protocol);
                Push(this.sessionDetails, Resources.SessionServerBuffers, this.Model.ServerBuffers);
                Push(this.sessionDetails, Resources.SessionUsbEnabled, this.Model.UsbEnabled);
                Push(this.sessionDetails, Resources.SessionVirtualIp, this.Model.VirtualIP);
                Push(this.sessionDetails, Resources.SessionWmpEnabled, this.Model.WmpEnabled);    
            }

            // The notification is raised outside the lock, so UI handlers that read SessionDetails
            // do not run while the lock is held.
            this.vmRoot.UiDispatch(() => OnPropertyChanged("SessionDetails"));
        }

        /// <summary>
        /// Indicates what properties of the session model we'll display
        /// </summary>
        /// <param name="details">The session details</param>
        /// <param name="key">The property name</param>
        /// <param name="value">The property value</param>
        private static void Push(List<Tuple<string, string>> details, string key, string value)
        {
            details.Add(new Tuple<string, string>(key, value));
        }

        /// <summary>
        /// Indicates what properties of the session model we'll display
        /// </summary>
        /// <param name="details">The session details</param>
        /// <param name="key">The property name</param>
        /// <param name="value">The property value</param>
        private static void Push(List<Tuple<string, string>> details, string key, DateTime? value)
        {
            if (value != null)
            {
                var time = value.Value;

                // Only UTC values are turned into local time; values of Local or Unspecified kind
                // are shown as they are.
                if (time.Kind == DateTimeKind.Utc)
                {
                    time = time.ToLocalTime();
                }

                details.Add(new Tuple<string, string>(key, time.ToString()));
            }
            else
            {
                // A null DateTime? turns into an empty string here, so the key is still listed
                // with a blank value.
                details.Add(new Tuple<string, string>(key, value.ToString()));
            }
        }

        /// <summary>
        /// Indicates what properties of the session model we'll display
        /// </summary>
        /// <typeparam name="T">The parameter type</typeparam>
        /// <param name="details">The session details</param>
        /// <param name="key">The property name</param>
        /// <param name="value">The property value</param>
        private static void Push<T>(List<Tuple<string, string>> details, string key, T value)
            where T : struct
        {
            details.Add(new Tuple<string, string>(key, value.ToString()));
        }

        /// <summary>
        /// Indicates what properties of the session model we'll display
        /// </summary>
        /// <typeparam name="T">The parameter type</typeparam>
        /// <param name="details">The session details</param>
        /// <param name="key">The property name</param>
        /// <param name="value">The property value</param>
        private static void Push<T>(List<Tuple<string, string>> details, string key, T? value)
            where T : struct
        {
            // A null nullable struct also turns into an empty string, so each row appears whether
            // or not the model has a value.
            details.Add(new Tuple<string, string>(key, value.ToString()));
        }


        /// <summary>
        /// Assists a remote session using MSRA.
        /// </summary>
        private void RemoteAssistSession()
        {
            string user = this.sessionModel.AccountName;

            if (!String.IsNullOrEmpty(user))
            {
                string domain = null;
                string userName = user;
                if (user.Contains('\\'))
                {
                    var accountParts = user.Split('\\');
                    if (accountParts != null && accountParts.Length == 2)
                    {
                        domain = accountParts[0];
                        userName = accountParts[1];
                    }
                    else
                    {
                        domain = null;
                        userName = user;
                    }
                }

                var details = new SessionDetails()
                            {
                                DomainName = domain,
                                ServerName = this.sessionModel.ServerName,
                                SessionID = this.sessionModel.SessionId.ToString(),
                                UserName = userName
                            };

                RemoteAssist.LaunchMsra(details);
            }
        }
        #endregion // Private Properties
        #endregion // Instance Properties

        #region Interface Implementations
        #region INotifyPropertyChanged

        /// <summary>
        /// See <see cref="INotifyPropertyChanged.PropertyChanged"/> for more information.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion // INotifyPropertyChanged

        #region IPage

        /// <summary>
        /// Handler when this page is active 
        /// </summary>
        /// <param name="isActive">True if the page is currently active. False when page inactive.</param>
        public void NotifyActiveChanged(bool isActive)
        {
            if (isActive)
            {
                // The parent list is told first, so it records the selection before the refresh
                // starts.
                this.vmRoot.SessionsViewModel.NotifySessionSelected(this);
                this.sessionModel.Refresh(true);
            }
        }

        /// <summary>
        /// Notifies the IPage instance when the back button is pressed.
        /// </summary>
        public void NotifyBackButtonPressed()
        {
            this.vmRoot.DefaultBackCommand.Execute();
        }

        /// <summary>
        /// Gets the view model manager.
        /// </summary>
        public ViewModelManager VmManager
        {
            get { return this.vmRoot; }
        }
        #endregion // IPage
        #endregion // Interface Implementations

        #region Instance Fields
        #region Implementation Details

        #region Member Variables
        /// <summary>
        /// Synchronization lock
        /// </summary>
        object stateLock = new object();
        #endregion // Member Variables

        #region Properties
        /// <summary>
        /// The session model
        /// </summary>
        readonly ISessionModel sessionModel = null;

        /// <summary>
        /// The view model
        /// </summary>
        readonly ViewModelManager vmRoot = null;

        /// <summary>
        /// The flattened session details
        /// </summary>
        List<Tuple<string, string>> sessionDetails;

        /// <summary>
        /// Property for edit mode
        /// </summary>
        private bool isSelectedForEdit;

        /// <summary>
        /// Keeps track of loading status.
        /// </summary>
        private LoadingViewModel loadingStatus;
        #endregion // Properties 
        #endregion // Implementation Details
        #endregion // Instance Fields
    }
}
