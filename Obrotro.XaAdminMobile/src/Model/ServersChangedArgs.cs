/*
 * Carries the servers added and the servers removed by one change as event data. A null list for
 * either side is replaced with a new empty list, so handlers can loop over both properties without
 * checking for null.
 */
namespace Obrotro.XaAdminMobile.Model
{
    using System;
    using System.Collections.Generic;

    internal class ServersChangedArgs : EventArgs
    {
        internal ServersChangedArgs(List<IServerModel> addedServers, List<IServerModel> removedServers)
        {
            if (addedServers == null)
            {
                AddedServers = new List<IServerModel>();
            } else
            {
                // A supplied list is stored by reference, so any later change the caller makes to
                // it shows through these properties.
                AddedServers = addedServers;
            }
            if (removedServers == null)
            {
                RemovedServers = new List<IServerModel>();
            } else
            {
                RemovedServers = removedServers;
            }
        }

        public List<IServerModel> AddedServers { get; private set; }

        public List<IServerModel> RemovedServers { get; private set; }
    }
}
