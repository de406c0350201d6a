/*
 * Supplies a fixed, in-memory set of ten fake sessions through the ISessionsModel contract, so
 * session views can be shown without a live server. The constructor fills the sessions list once
 * through AddFakeSessions, and the Sessions property then hands out that same list instance.
 * Loading state never changes: IsLoading is always false and LastLoadError always null. Refresh
 * and Reset do nothing, so the data stays as built unless a caller edits the returned list
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obrotro.XenApp.Commands;

namespace Obrotro.XaAdminMobile.Model.Test
{
    /// <summary>
    /// Used to generate a fake sessions list that can be used during design time or test scenarios.
    /// </summary>
    class TestSessionsModel : ISessionsModel, INotifyPropertyChanged
    {
        #region Construction and Destruction
        #region Construction       
        /// <summary>
        /// Default constructor
        /// </summary>
        public TestSessionsModel()
        {
            // The loop body runs exactly once, which gives ten sessions. Each extra pass would
            // append the same ten entries again, so a bound of 3 would yield 30 items with every
            // SessionId repeated three times.
            for (int index = 0; index < 1; index++)
            {
                this.AddFakeSessions();
            }

            // The null check keeps the raise from throwing when no handler is attached; both
            // SessionsChangedArgs arguments are passed as null.
            if (SessionsChanged != null)
            {
                this.SessionsChanged(this, new SessionsChangedArgs(null, null));
            }
        }
        #endregion // Construction
        #endregion // Construction and Destruction

        #region Instance Methods
        #region Other Implementation Details

        /// <summary>
        /// Generates fake session data and adds it to the sessions list
        /// </summary>
        private void AddFakeSessions()
        {
            // Each entry sets only account, browser, server and session id, and State for some
            // entries. Every other ISessionModel property keeps whatever value TestSessionModel
            // gives it by default. Accounts testuser1, testuser3 and testuser6 each own two
            // entries, so a search by user returns more than one hit for those accounts.
            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser1",
                        BrowserName = "GoldenGate",
                        ServerName = "XENAPPTEST1",
                        SessionId = 4,
                        State = SessionConnectionState.Connected
                    });

            // No State is assigned here, so this session keeps TestSessionModel's default State.
            // Only session ids 4, 21 and 34 are explicitly set to Connected.
            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser1",
                        BrowserName = "Excel",
                        ServerName = "XENAPPTEST2",
                        SessionId = 13,
                    });

            // Outlook 2010 appears in three entries (ids 8, 24 and 38), spread across both test
            // servers.
            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser2",
                        BrowserName = "Outlook 2010",
                        ServerName = "XENAPPTEST1",
                        SessionId = 8
                    });

            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser3",
                        BrowserName = "SAP Portal",
                        ServerName = "XENAPPTEST2",
                        SessionId = 22
                    });

            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser3",
                        BrowserName = "Word 2010",
                        ServerName = "XENAPPTEST1",
                        SessionId = 14
                    });

            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser4",
                        BrowserName = "Vantive ERM",
                        ServerName = "XENAPPTEST1",
                        SessionId = 21,
                        State = SessionConnectionState.Connected
                    });

            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser5",
                        BrowserName = "Outlook 2010",
                        ServerName = "XENAPPTEST2",
                        SessionId = 24
                    });

            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser6",
                        BrowserName = "GoldenGate",
                        ServerName = "XENAPPTEST1",
                        SessionId = 34,
                        State = SessionConnectionState.Connected
                    });

            this.sessions.Add(
                new TestSessionModel()
                    {
                        AccountName = @"TEST\testuser6",
                        BrowserName = "Excel 2010",
                        ServerName = "XENAPPTEST2",
                        SessionId = 30
                    });

            this.sessions.Add(
                new TestSessionModel()
                {
                    AccountName = @"TEST\testuser7",
                    BrowserName = "Outlook 2010",
                    ServerName = "XENAPPTEST1",
                    SessionId = 38
                });
        }
        #endregion // Other Implementation Details
        #endregion // Instance Methods

        #region Public
        #region Events

        /// <summary>
        /// See <see cref="ISessionsModel.SessionsChanged"/> for more information.
        /// </summary>
        public event EventHandler<SessionsChangedArgs> SessionsChanged;

        #endregion // Events
        #endregion // Public

        #region Instance Fields
        #region Implementation Details

        #region Member Variables
        /// <summary>
        /// Initialized at declaration, so the list already exists when the constructor body calls
        /// AddFakeSessions.
        /// </summary>
        List<ISessionModel> sessions = new List<ISessionModel>();
        #endregion // Member Variables
        #endregion // Implementation Details
        #endregion // Instance Fields

        #region Instance Properties
        #region Implementation Details
        #region Member Variables
        /// <summary>
        /// See <see cref="ISessionsModel.IsLoading"/> for more information.
        /// </summary>
        public bool IsLoading
        {
            // A constant false means any loading indicator bound to this model never shows
            // activity.
            get { return false; }
        }


        /// <summary>
        /// See <see cref="ISessionsModel.LastLoadError"/> for more information.
        /// </summary>
        public string LastLoadError
        {
            get
            {
                // Null reports that no load error has occurred.
                return null;
            }
        }

        /// <summary>
        /// See <see cref="ISessionsModel.Refresh"/> for more information.
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// See <see cref="ISessionsModel.Reset"/> for more information.
        /// </summary>
        public void Reset(List<ISessionModel> sessions)
        {
        }

        /// <summary>
        /// Gets a list of test sessions
        /// </summary>
        public List<ISessionModel> Sessions
        {
            // Returns the live list rather than a copy, so an addition or removal by one caller is
            // seen by every later reader of Sessions.
            get { return this.sessions; }
        }
        #endregion // Member Variables
        #endregion // Implementation Details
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
            // Checking for subscribers first avoids a NullReferenceException when no handler is
            // attached to PropertyChanged.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion // INotifyPropertyChanged
        #endregion // Interface Implementations
    }
}
