using System;
using System.ComponentModel;
using System.Threading;
using Obrotro.Cmp;
using Obrotro.XaAdminMobile.Model;

namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    /// Page for entering a server name and verifying it on a pool thread before it is added to the
    /// settings server list.
    /// </summary>
    internal class AddServerViewModel : INotifyPropertyChanged, IPage
    {
        // fields
        private readonly ViewModelManager vmRoot;
        private readonly IServerConfigModel model;

        // data that can be updated on any thread
        private string errorMessage;
        private string serverName;
        private string statusMessage;
        private bool working;

        // state lock, used anytime the above fields (and data contained above) are accessed
        private object stateLock = new object();

        public AddServerViewModel(ViewModelManager vmMgr, IServerConfigModel modelSource)
        {
            if (vmMgr == null) throw new ArgumentNullException("vmMgr");
            if (modelSource == null) throw new ArgumentNullException("modelSource");

            vmRoot = vmMgr;
            model = modelSource;

            // Both commands test IsWorking in execute as well as in can-execute. A click that
            // arrives before the buttons requery is then ignored while verification runs.
            CancelCommand = new DelegateCommand(() => { if (!IsWorking) vmRoot.DefaultBackCommand.Execute(); }, () => !IsWorking);
            SaveCommand = new DelegateCommand(() => { if (!IsWorking) DoServerSave(); }, () => !IsWorking);
        }

        /// <summary>
        /// Command used to cancel add server
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Command used to save and verify the server and add to list
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        #region Model Properties

        /// <summary>
        /// Gets an error message about the server being verified
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                lock (stateLock)
                    return errorMessage;
            }
            private set
            {
                var changed = false;
                lock (stateLock)
                {
                    // Ordinal comparison. PropertyChanged is raised after the lock is released, on
                    // the UI thread, as the setter runs on a pool thread in DoServerSave.
                    if (!string.Equals(value, errorMessage))
                    {
                        changed = true;
                        errorMessage = value;
                    }
                }

                // UI notification outside of lock
                if (changed) vmRoot.UiDispatch(() => OnPropertyChanged("ErrorMessage"));
            }
        }

        /// <summary>
        /// Gets and sets a new server name
        /// </summary>
        public string ServerName
        {
            get
            {
                return serverName;
            }
            set
            {
                // The comparison ignores case, so a change in casing alone keeps the old value and
                // raises nothing. For example, "srv1" set to "SRV1" stays "srv1".
                if (!string.Equals(serverName, value, StringComparison.OrdinalIgnoreCase))
                {
                    serverName = value;
                    OnPropertyChanged("ServerName");
                }
            }
        }

        /// <summary>
        /// Gets a status message, which is a combination of what server we're attempting to add and what is going on
        /// </summary>
        public string StatusMessage
        {
            get
            {
                lock (stateLock)
                    return statusMessage;
            }
            private set
            {
                lock (stateLock)
                {
                    if (statusMessage != value)
                    {
                        statusMessage = value;
                        // The setter can run on a pool thread, so the notification is marshalled
                        // to the UI thread.
                        vmRoot.UiDispatch(() =>
                            {
                                OnPropertyChanged("StatusMessage");
                            }
                        );
                    }
                }
            }
        }

        #endregion

        #region Computed Properties

        /// <summary>
        /// Determines whether the server name can be edited, which is not the case while a server is being verified
        /// </summary>
        public bool CanEditServer
        {
            get
            {
                lock (stateLock)
                    return !working;
            }
        }

        /// <summary>
        /// Determines if this view model is in the process of verifying a server
        /// </summary>
        private bool IsWorking
        {
            get
            {
                lock (stateLock)
                    return working;
            }
            set
            {
                lock (stateLock)
                {
                    if (working != value)
                    {
                        working = value;
                        // CanEditServer is derived from working, so its change is announced here,
                        // on the UI thread.
                        vmRoot.UiDispatch(() =>
                            {
                                OnPropertyChanged("CanEditServer");
                            }
                        );
                    }
                }
            }
        }

        #endregion

        #region Save action

        /// <summary>
        /// In a thread pool thread queue up a server test, if successful, then set it
        /// </summary>
        private void DoServerSave()
        {
            // The working state is set before the work is queued. The requery calls then disable
            // both buttons and the edit box before the server call starts.
            IsWorking = true;
            StatusMessage = Properties.Resources.AddServerWorkingStatus;
            SaveCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();

            // grab a thread from the pool to make the management server call
            ThreadPool.QueueUserWorkItem(
                s =>
                {
                    var success = false;
                    try
                    {
                        // With no name, no test runs, success stays false and the failure status
                        // is shown.
                        if (!string.IsNullOrEmpty(serverName))
                        {
                            string error;
                            success = model.TestServerName(serverName, out error);
                            ErrorMessage = error;
                        }
                    }
                    finally
                    {
                        // The working flag is cleared before the UI block runs, so the requery
                        // calls inside it see both commands enabled. Being in finally, this also
                        // runs if TestServerName throws.
                        IsWorking = false;
                        vmRoot.UiDispatch(() =>
                            {
                                // Adding the server and navigating back happen on the UI thread,
                                // and only after a successful test.
                                if (success)
                                {
                                    StatusMessage = null;
                                    // Add the server to list and return to the previous page
                                    vmRoot.SettingsViewModel.AddNewServer(serverName);
                                    vmRoot.DefaultBackCommand.Execute();
                                }
                                else
                                {
                                    StatusMessage = Properties.Resources.AddServerVerifyFailed;
                                }
                                SaveCommand.RaiseCanExecuteChanged();
                                CancelCommand.RaiseCanExecuteChanged();
                            }
                            );
                    }
                }
                );
        }

        #endregion

        #region INotifyPropertyChanged Members

        // Event used to notify listeners for PropertyChanged, this is typically hooked up by the control we are
        // databound against
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method used to notify a single property changed or composite properties that have changed
        /// </summary>
        /// <param name="propertyName">Property name that has changed</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                EventExtensions.Raise(PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Notifications

        
        /// <summary>
        /// When the page becomes active, the previous status and name are cleared so the page
        /// starts blank.
        /// </summary>
        public void NotifyActiveChanged(bool isActive)
        {
            if (isActive)
            {
                // internally clear some stuff that we external won't know about when going active
                StatusMessage = null;
                ServerName = null;
            }
        }
        
        public void NotifyBackButtonPressed()
        {
            // The back button is ignored while a verification is running, just as CancelCommand
            // is.
            if (!IsWorking)
                vmRoot.DefaultBackCommand.Execute();
        }

        public ViewModelManager VmManager
        {
            get { return vmRoot; }
        }

        #endregion Notifications
    }
}
