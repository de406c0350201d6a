using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Threading;

using Obrotro.Management.Automation;
using Obrotro.XaAdminMobile.Util;
using Obrotro.XenApp.Commands;
using Obrotro.XenApp.Sdk;

namespace Obrotro.XaAdminMobile.Model
{
    /// <summary>
    /// This class maintains a list of sessions associated with a specific server or farm.
    /// </summary>
    internal class SessionsModel: ISessionsModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Event that is raised when sessions are added or removed from the session list.
        /// </summary>
        public event EventHandler<SessionsChangedArgs> SessionsChanged;

        #region Construction

        /// <summary>
        /// Construct a Sessions instance.
        /// </summary>
        /// <param name="modelRoot">Root of the model. A reference is kept to this object
        /// so we can gain access to the runspace and other model objects.</param>
        public SessionsModel(DefaultModel modelRoot)
        {
            if (modelRoot == null)
            {
                throw new ArgumentNullException("modelRoot");
            }

            modelBase = modelRoot;
            // LoadSessions only queues work on the thread pool, so the constructor returns before
            // any sessions are fetched. Sessions starts out empty, and IsLoading can still read
            // false until the worker reaches IncrementSessionLoadCount.
            LoadSessions();
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Indicates whether session retrieval is occurring
        /// </summary>
        public bool IsLoading
        {
            get
            {
                lock (stateLock)
                {
                    return loadingRefCount > 0;
                }
            }
        }

        /// <summary>
        /// If session load failed, contains an error message. Otherwise is null.
        /// </summary>
        public string LastLoadError
        {
            get
            {
                lock(stateLock)
                {
                    return lastLoadError;
                }
            }

            private set
            {
                bool changed = false;
                lock(stateLock)
                {
                    // String.Equals treats two nulls as equal, so setting null twice raises
                    // nothing. The event fires only on a real change.
                    if (!String.Equals(value, lastLoadError))
                    {
                        changed = true;
                        lastLoadError = value;
                    }
                }

                // PropertyChanged is raised after the lock is released, so a handler can read
                // IsLoading or LastLoadError without blocking on stateLock.
                if (changed)
                {
                    OnPropertyChanged("LastLoadError");
                }
            }
        }

        /// <summary>
        /// Increments the count of active session retrieval operations
        /// </summary>
        internal void IncrementSessionLoadCount()
        {
            bool changed = false;

            lock (stateLock)
            {
                loadingRefCount++;
                // Only the step from 0 to 1 raises IsLoading, so overlapping loads produce a
                // single notification.
                changed = loadingRefCount == 1;
            }

            if (changed)
            {
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Decrements the count of active session retrieval operations
        /// </summary>
        internal void DecrementSessionLoadCount()
        {
            bool changed = false;

            lock (stateLock)
            {
                // This guard stops the count from going below zero if a decrement comes without a
                // matching increment.
                if (loadingRefCount > 0)
                {
                    loadingRefCount--;
                    // Only the last load to finish raises IsLoading, going back to false.
                    changed = loadingRefCount == 0;
                }
            }

            if (changed)
            {
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Refreshes the session list.
        /// </summary>
        public void Refresh()
        {
            LoadSessions();
        }

        /// <summary>
        /// Resets the provided collection of sessions
        /// </summary>
        /// <param name="sessions">The list of sessions to reset</param>
        public void Reset(List<ISessionModel> sessions)
        {
            // A null or empty list is a no-op, and no work item is queued.
            if (sessions == null || sessions.Count == 0)
            {
                return;
            }

            // do this on a worker thread
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    // Every element must be a SessionModel. Any other ISessionModel implementation
                    // causes an InvalidCastException here, before any status is changed.
                    XASession[] sessionArray = sessions.Select(s => ((SessionModel)s).PSSession).ToArray();

                    // First, mark all of the sessions for reset
                    foreach (ISessionModel session in sessions)
                    {
                        // Sessions are marked Resetting before the stop command runs, and the
                        // finally block below clears the mark whatever the outcome.
                        session.SessionActionStatus = SessionActionStatus.Resetting;
                    }

                    // do the operation
                    modelBase.RunspacePool.ExecuteCommand(new StopXASessionByObject(sessionArray) { ComputerName = modelBase.ConnectionTarget });

                    // Update the collection
                    lock (stateLock)
                    {
                        foreach (SessionModel session in sessions)
                        {
                            // Remove returns false without error if a refresh already dropped this
                            // key.
                            this.sessions.Remove(session.Key);
                        }
                    }

                    // notify the view (application) that the session list has changed
                    if (SessionsChanged != null && sessions.Count > 0)
                    {
                        // A reset reports only removals, so the added list is null.
                        SessionsChangedArgs args = new SessionsChangedArgs(null, sessions);
                        SessionsChanged.Raise(this, args);
                    }
                }
                catch (InvalidRunspacePoolStateException ex)
                {
                    FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                }
                catch (CmdletInvocationException ex)
                {
                    FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                }
                catch (Exception ex)
                {
                    // log the exception in the FTrace (use the current function name)
                    FTrace.Except(MethodBase.GetCurrentMethod(), ex);

                    // Now, re-throw the exception. we don't have the UI hooked up
                    // for exception handling yet. As things mature, we will revisit
                    // this logic. Right now, we want to avoid making 
                    // it appear as if a session was actually reset.
                    throw;
                }
                finally
                {
                    // Mark all of the sessions as no longer resetting
                    foreach (ISessionModel session in sessions)
                    {
                        // Status goes back to None whether the stop command succeeded, failed, or
                        // threw.
                        session.SessionActionStatus = SessionActionStatus.None;
                    }
                }
            });
        }

        /// <summary>
        /// Current set of sessions as a list.
        /// </summary>
        public List<ISessionModel> Sessions
        {
            get
            {
                List<ISessionModel> result;
                lock (stateLock)
                {
                    // make a copy so it can be iterated safely
                    result = new List<ISessionModel>(sessions.Values);
                }
                return result;
            }
        }

        #endregion

        #region Internal Members

        /// <summary>
        /// Refreshes sessions with our current set.
        /// </summary>
        private void LoadSessions()
        {
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    IncrementSessionLoadCount();
                    // The error is cleared at the start of each load, so a refresh that succeeds
                    // leaves LastLoadError null.
                    LastLoadError = null;

                    // use the xenapp runspace pool to run a command
                    var sessionResult = modelBase.RunspacePool.ExecuteCommand(
                        new GetXASessionByFarm(true) { ComputerName = modelBase.ConnectionTarget });

                    UpdateSessions(sessionResult);
                }
                catch (InvalidRunspacePoolStateException ex)
                {
                    FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                    // Runspace and cmdlet failures are logged and exposed through LastLoadError
                    // instead of being rethrown, and the current session list is left unchanged.
                    LastLoadError = ex.Message;
                }
                catch (CmdletInvocationException ex)
                {
                    FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                    LastLoadError = ex.Message;
                }
                catch (Exception ex)
                {
                    // log the exception in the FTrace (use the current function name)
                    FTrace.Except(MethodBase.GetCurrentMethod(), ex);

                    // Now, re-throw the exception. we don't have the UI hooked up
                    // for exception handling yet. As things mature, we will revisit
                    // this logic. Right now, we want to avoid making 
                    // it appear as if the sessions were actually refreshed.
                    throw;
                }
                finally
                {
                    // This runs in finally so the count drops on success, on a stored error, or on
                    // a rethrown exception. Otherwise IsLoading would stay true.
                    DecrementSessionLoadCount();
                }
            });
        }

        /// <summary>
        /// Synchronize our internal list with the one passed in.
        /// </summary>
        /// <param name="sessionSource">The source list.</param>
        private void UpdateSessions(IEnumerable<XASession> sessionSource)
        {
            Dictionary<SessionKey, XASession> newSessions = new Dictionary<SessionKey, XASession>();
            // A null source counts as an empty list, so every existing session ends up in
            // sessionsRemoved.
            if (sessionSource != null)
            {
                foreach (var session in sessionSource)
                {
                    // A session's identity comes only from SessionKey. Two XASession objects with
                    // equal keys count as the same session.
                    var key = new SessionKey(session);
                    // We don't add duplicate entries. This will silently keep the 
                    // first instance of a session that occurs in the list.
                    if (!newSessions.ContainsKey(key))
                    {
                        // The first occurrence of a key wins, and later duplicates in the same
                        // result are dropped.
                        newSessions[key] = session;
                    }
                }
            }

            // lists of models that will be added and removed.
            List<ISessionModel> sessionsRemoved = new List<ISessionModel>();
            List<ISessionModel> sessionsAdded = new List<ISessionModel>();

            // list of sessions to update - this is done separately from the first pass
            // so that we don't raise events while a lock is held.
            List<Tuple<SessionModel, XASession>> sessionsToUpdate = new List<Tuple<SessionModel, XASession>>();
            // All three key sets are worked out and applied in one lock, so a concurrent Sessions
            // read sees either the old dictionary or the new one, never a partial mix.
            lock (stateLock)
            {
                HashSet<SessionKey> addKeys = new HashSet<SessionKey>();
                // Every current key starts as a removal candidate, and keys seen in the new data
                // are taken back out. For example, with current {A, B} and new {B, C}, the result
                // is remove {A}, add {C}, update {B}.
                HashSet<SessionKey> removeKeys = new HashSet<SessionKey>(sessions.Keys);
                HashSet<SessionKey> updateKeys = new HashSet<SessionKey>();

                // find out which sessions are new and which aren't
                foreach (var kvp in newSessions)
                {
                    if (sessions.ContainsKey(kvp.Key))
                    {
                        // If it's in both lists, then remove it from 
                        // the remove list.
                        removeKeys.Remove(kvp.Key);
                        updateKeys.Add(kvp.Key);
                    }
                    else
                    {
                        addKeys.Add(kvp.Key);
                    }
                }

                // Remove the sessions that are no longer in the list
                foreach (var key in removeKeys)
                {
                    // The model is captured before it leaves the dictionary, so the removal event
                    // can carry it.
                    sessionsRemoved.Add(sessions[key]);
                    sessions.Remove(key);
                }

                // Add the new sessions to our internal dictionary
                // and create a list of the new sessions. 
                foreach (var key in addKeys)
                {
                    var xaSession = newSessions[key];
                    // The new model gets this instance and the model root before it is published
                    // in the dictionary.
                    var sessionModel = new SessionModel(xaSession, modelBase, this);
                    sessions[key] = sessionModel;
                    sessionsAdded.Add(sessionModel);
                }

                // compile a list of the sessions that need to have their contents updated
                foreach (var key in updateKeys)
                {
                    // updateKeys holds only keys that are in both dictionaries, so both indexers
                    // here always find a value.
                    SessionModel sessionModel = sessions[key];
                    XASession xaSession = newSessions[key];

                    sessionsToUpdate.Add(new Tuple<SessionModel, XASession>(sessionModel, xaSession));
                }
            }

            // raise our event if handlers are registered
            if (SessionsChanged != null)
            {
                // No event is raised when the refresh only changes existing sessions. Those are
                // handled by the Update calls below.
                if (sessionsRemoved.Count > 0 || sessionsAdded.Count > 0)
                {
                    SessionsChangedArgs args = new SessionsChangedArgs(sessionsAdded, sessionsRemoved);
                    SessionsChanged.Raise(this, args);
                }
            }

            // now, update the remaining sessions - outside the lock and outside
            // the event handler
            foreach (var tuple in sessionsToUpdate)
            {
                // This runs after the lock is released and after SessionsChanged, so any
                // notifications Update raises happen with stateLock free.
                tuple.Item1.Update(tuple.Item2, false);
            }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Implements INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged() event 
        /// </summary>
        /// <param name="propertyName">name of the changed property</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Root of our object tree
        /// </summary>
        private readonly DefaultModel modelBase;

        /// <summary>
        /// Sync object for our collection
        /// </summary>
        private object stateLock = new object();

        /// <summary>
        /// Number of loads in progress
        /// </summary>
        private int loadingRefCount = 0;

        /// <summary>
        /// Last load error, if any.
        /// </summary>
        private string lastLoadError;

        /// <summary>
        /// Our collection of sessions
        /// </summary>
        private Dictionary<SessionKey, SessionModel> sessions = new Dictionary<SessionKey, SessionModel>();

        #endregion
    }
}
