using System;
using System.Collections.Generic;

namespace Obrotro.XaAdminMobile.Model
{
    /// <summary>
    /// Arguments for when sessions change in the XASessionModel
    /// </summary>
    internal class SessionsChangedArgs: EventArgs
    {
        #region constructors

        /// <summary>
        /// Constructor for SessionsChangedArgs.
        /// </summary>
        /// <param name="addedSessions">
        /// Sessions added.
        /// </param>
        /// <param name="removedSessions">
        /// Sessions removed.
        /// </param>
        internal SessionsChangedArgs(List<ISessionModel> addedSessions, List<ISessionModel> removedSessions)
        {
            // Null lists become empty lists, so handlers can enumerate both properties without
            // null checks.
            if (addedSessions == null)
            {
                AddedSessions = new List<ISessionModel>();
            }
            else
            {
                // The caller's list is kept as is, not copied, so later changes to it show through
                // these arguments.
                AddedSessions = addedSessions;
            }

            if (removedSessions == null)
            {
                RemovedSessions = new List<ISessionModel>();
            }
            else
            {
                RemovedSessions = removedSessions;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Sessions added into current session collection.
        /// </summary>
        public List<ISessionModel> AddedSessions
        {
            get;
            private set;
        }

        /// <summary>
        /// Sessions deleted from current session collection.
        /// </summary>
        public List<ISessionModel> RemovedSessions
        {
            get;
            private set;
        }

        #endregion
    }
}
