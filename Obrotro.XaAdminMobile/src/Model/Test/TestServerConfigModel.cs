/*
 * Stub config model that ignores both setters, reports an empty server name and history, and
 * accepts any server name without an error.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.XaAdminMobile.Model.Test
{
    internal class TestServerConfigModel : IServerConfigModel
    {
        public void SetServerHistory(List<string> servers)
        {
        }

        public void SetServerName(string serverName)
        {
        }

        public string ServerName
        {
            get { return String.Empty; }
        }

        public List<string> ServerHistory
        {
            // A new empty list is returned on each get, so items added to it are not kept.
            get { return new List<string>(); }
        }

        public bool TestServerName(string serverName, out string error)
        {
            error = null;
            return true;
        }
    }
}
