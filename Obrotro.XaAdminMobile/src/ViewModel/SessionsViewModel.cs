/*
 * Mirrors the model's sessions as one SessionViewModel per session and exposes them sorted for
 * binding, along with search, a multi-select reset, and loading and error state. Model events
 * change the dictionary and the sorted cache under stateLock, and the property changes those
 * events cause are passed to vmRoot.UiDispatch. A model change discards the sorted list, and the
 * next read of Sessions rebuilds it. StartSearch, select mode and reset all read through that
 * getter. Search results are a separate snapshot that only StartSearch and CancelSearch replace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obrotro.Cmp;
using Obrotro.XaAdminMobile.Model;

namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    /// PageViewModel for the list of sessions, its search and its select mode.
    /// </summary>
    internal class SessionsViewModel : INotifyPropertyChanged, IPage
    {
        private readonly ISessionsModel model;
        private readonly ViewModelManager vmRoot;
        /// <summary>
        /// Held by Model_SessionsChanged and the Sessions getter so that neither sees the other's
        /// update of sessions and displayOrderSessions half done.
        /// </summary>
        private object stateLock = new object();

        /// <summary>
        /// One view model for each session model.
        /// </summary>
        private Dictionary<ISessionModel, SessionViewModel> sessions = new Dictionary<ISessionModel, SessionViewModel>();
        /// <summary>
        /// Sorted copy of sessions.Values, built on demand by Sessions; null means it must be
        /// rebuilt, which Model_SessionsChanged forces on every change.
        /// </summary>
        private List<SessionViewModel> displayOrderSessions;
        private LoadingViewModel loadingStatus;
        private ErrorStatusViewModel errorStatus;
        private SessionViewModel selectedSession;
        private bool isToggleSelectActive;
        private bool isSearchActive;
        private string searchText;
        /// <summary>
        /// Exactly one search field is chosen at a time; SetSearchOptions only ever replaces it and
        /// never clears it.
        /// </summary>
        private SessionSearchOptions searchOptions = SessionSearchOptions.All;
        /// <summary>
        /// Snapshot of the last StartSearch; later session changes do not update it until
        /// StartSearch or CancelSearch runs again.
        /// </summary>
        private List<SessionViewModel> searchResults = new List<SessionViewModel>();

        internal SessionsViewModel(ViewModelManager vmMgr, ISessionsModel source)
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
            this.errorStatus = new ErrorStatusViewModel();
            // The delegate reads model.IsLoading each time it is called; the value is not copied
            // once here.
            this.loadingStatus = new LoadingViewModel(() => this.model.IsLoading);

            this.RefreshCommand = new DelegateCommand(() => this.model.Refresh());
            // Each run flips select mode from its current value, so the same command both enters
            // and leaves it.
            this.ToggleSelectCommand = new DelegateCommand(() => this.SetToggleSelect(!this.IsToggleSelectActive));
            this.ResetSelectedCommand = new DelegateCommand(this.ResetSelectedSessions);
            this.CancelSearchCommand = new DelegateCommand(this.CancelSearch);
            this.SearchTrigger = new SearchTriggerViewModel(new DelegateCommand(this.ActivateSearch));

            // Subscribe before copying the current sessions, as ServersViewModel does for servers.
            this.model.SessionsChanged += this.Model_SessionsChanged;
            this.model.PropertyChanged += this.Model_PropertyChanged;
            // A session that arrives both through SessionsChanged and through this copy still gets
            // only one view model, because AddSessions skips keys already present.
            this.AddSessions(this.model.Sessions);
        }

        /// <summary>
        /// Raised when the search box should take the focus.
        /// </summary>
        public event EventHandler SetSearchFocus;

        public DelegateCommand CancelSearchCommand { get; private set; }

        public ErrorStatusViewModel ErrorStatus
        {
            get { return this.errorStatus; }
        }

        /// <summary>
        /// Whether the search box and its results replace the session list.
        /// </summary>
        public bool IsSearchActive
        {
            get { return this.isSearchActive; }
        }

        /// <summary>
        /// Whether sessions are being chosen for a reset.
        /// </summary>
        public bool IsToggleSelectActive
        {
            get { return this.isToggleSelectActive; }
        }

        public LoadingViewModel LoadingStatus
        {
            get { return this.loadingStatus; }
        }

        /// <summary>
        /// The model for the persistent toolbar at the bottom of the screen.
        /// </summary>
        public NavToolbarViewModel NavToolbarViewModel
        {
            get { return this.vmRoot.NavToolbarViewModel; }
        }

        public DelegateCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Resets the sessions chosen in select mode, after the user confirms.
        /// </summary>
        public DelegateCommand ResetSelectedCommand { get; private set; }

        public bool SearchAll
        {
            get { return this.searchOptions == SessionSearchOptions.All; }
            set { this.SetSearchOptions(value, SessionSearchOptions.All); }
        }

        public bool SearchApp
        {
            get { return this.searchOptions == SessionSearchOptions.App; }
            set { this.SetSearchOptions(value, SessionSearchOptions.App); }
        }

        public bool SearchServer
        {
            get { return this.searchOptions == SessionSearchOptions.Server; }
            set { this.SetSearchOptions(value, SessionSearchOptions.Server); }
        }

        public bool SearchUser
        {
            get { return this.searchOptions == SessionSearchOptions.User; }
            set { this.SetSearchOptions(value, SessionSearchOptions.User); }
        }

        /// <summary>
        /// The sessions that matched the last search.
        /// </summary>
        public List<SessionViewModel> SearchResults
        {
            get { return this.searchResults; }
        }

        public string SearchText
        {
            get
            {
                return this.searchText;
            }

            set
            {
                // string.Equals treats two nulls as equal, so setting null again raises nothing;
                // setting the text does not search, and StartSearch must be called for that.
                if (!string.Equals(this.searchText, value))
                {
                    this.searchText = value;
                    this.OnPropertyChanged("SearchText");
                }
            }
        }

        /// <summary>
        /// Opens the search when its magnifying glass is tapped.
        /// </summary>
        public SearchTriggerViewModel SearchTrigger { get; private set; }

        /// <summary>
        /// Gets the session whose details are shown beside the list; only in tablet navigation.
        /// </summary>
        public SessionViewModel SelectedSession
        {
            get
            {
                // Outside tablet navigation this returns null, but the stored selection is kept,
                // so it shows again when the layout is tablet and SelectedSession is read anew.
                return this.vmRoot.ActiveNavigation is TabletNavigation
                           ? this.selectedSession
                           : null;
            }
        }

        /// <summary>
        /// The sessions, ordered by SessionViewModel.Compare.
        /// </summary>
        public List<SessionViewModel> Sessions
        {
            get
            {
                lock (this.stateLock)
                {
                    // The cache is built once per change: the first read after
                    // Model_SessionsChanged sorts, and later reads return the same list instance.
                    if (this.displayOrderSessions == null)
                    {
                        this.displayOrderSessions = this.sessions.Values.ToList();
                        this.displayOrderSessions.Sort((lhs, rhs) => lhs.Compare(rhs));
                    }
                    return this.displayOrderSessions;
                }
            }
        }

        public DelegateCommand ToggleSelectCommand { get; private set; }

        /// <summary>
        /// Fills SearchResults with the sessions that match the search text in the chosen fields.
        /// </summary>
        public void StartSearch()
        {
            // Reads through Sessions, so the results keep display order; searchText is null here
            // if no text was entered or after CancelSearch.
            this.searchResults = this.Sessions.Where(s => s.Match(this.searchText, this.searchOptions)).ToList();
            this.OnPropertyChanged("SearchResults");
        }

        /// <summary>
        /// Notify that a session has been selected
        /// </summary>
        internal void NotifySessionSelected(SessionViewModel session)
        {
            this.selectedSession = session;
            // Only the stored value changes here; whether it is shown depends on the navigation
            // layout that the getter checks.
            this.OnPropertyChanged("SelectedSession");
        }

        private void ActivateSearch()
        {
            this.SetSearchActive(true);
            // Raised after IsSearchActive has been announced, so handlers see the search already
            // active.
            this.SetSearchFocus.Raise(this, EventArgs.Empty);
        }

        private void CancelSearch()
        {
            // Goes through the setter, so the cleared text is announced like any other edit.
            this.SearchText = null;
            this.searchResults = new List<SessionViewModel>();
            this.OnPropertyChanged("SearchResults");
            this.SetSearchActive(false);
        }

        private void SetSearchActive(bool value)
        {
            this.isSearchActive = value;
            this.OnPropertyChanged("IsSearchActive");
        }

        private void SetSearchOptions(bool isChosen, SessionSearchOptions options)
        {
            // Setting an option to false is ignored, and so is choosing the current one. Example:
            // with All chosen, SearchUser = true stores User and announces all four flags, since
            // SearchAll and SearchUser both change; a later SearchUser = false changes nothing.
            if (isChosen && this.searchOptions != options)
            {
                this.searchOptions = options;
                this.OnPropertyChanged("SearchAll");
                this.OnPropertyChanged("SearchApp");
                this.OnPropertyChanged("SearchServer");
                this.OnPropertyChanged("SearchUser");
            }
        }

        private void SetToggleSelect(bool value)
        {
            this.isToggleSelectActive = value;
            this.OnPropertyChanged("IsToggleSelectActive");
            // Each session is told after the flag is stored, so it reads the new mode; the loop
            // goes through Sessions and may rebuild the sorted cache.
            foreach (SessionViewModel session in this.Sessions)
            {
                session.NotifySelectionModeChanged();
            }
        }

        private void ResetSelectedSessions()
        {
            List<ISessionModel> selected = this.Sessions.Where(s => s.IsSelectedForEdit).Select(s => s.Model).ToList();
            // With nothing selected no popup opens; the reset runs only when the user confirms,
            // and select mode is left as it is.
            if (selected.Count > 0 && PopupHelper.ShowOkCancelPopup(Properties.Resources.ResetSessionLabel))
            {
                this.model.Reset(selected);
            }
        }

        void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLoading")
            {
                // The change is passed to vmRoot.UiDispatch; other model property names are
                // ignored.
                this.vmRoot.UiDispatch(() => this.loadingStatus.NotifyChanged());
            }
            else if (e.PropertyName == "LastLoadError")
            {
                // The model is read inside the dispatched call, so the message set is the one
                // current when the call runs, not when the event was raised.
                this.vmRoot.UiDispatch(() => this.errorStatus.ErrorMessage = this.model.LastLoadError);
            }
        }

        /// <summary>
        /// Keeps the list in step with the model's sessions.
        /// </summary>
        void Model_SessionsChanged(object sender, SessionsChangedArgs e)
        {
            lock (this.stateLock)
            {
                this.displayOrderSessions = null;
                // Adds run before removes, so a session both added and removed in one event ends
                // up absent; removing a session that is not known does nothing.
                this.AddSessions(e.AddedSessions);
                foreach (ISessionModel session in e.RemovedSessions)
                {
                    this.sessions.Remove(session);
                }
            }

            // Raised outside the lock; a read of Sessions in response rebuilds the sorted list
            // from the updated dictionary.
            this.vmRoot.UiDispatch(() => this.OnPropertyChanged("Sessions"));
        }

        private void AddSessions(List<ISessionModel> newSessions)
        {
            foreach (ISessionModel session in newSessions)
            {
                // Existing view models are kept, so a session already known keeps its selection
                // state.
                if (!this.sessions.ContainsKey(session))
                {
                    this.sessions[session] = new SessionViewModel(this.vmRoot, session);
                }
            }
        }

        #region INotifyPropertyChanged implementation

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
