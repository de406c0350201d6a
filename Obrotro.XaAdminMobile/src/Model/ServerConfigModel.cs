/*
 * Holds the XenApp server name in use and a history of other server names, both kept as values
 * under a per-user registry key. The constructor sets localhost and an empty history and then
 * calls Load, which reads both values. Load drops empty and localhost entries from the history and
 * puts a stored non-localhost current server at its front if it is not already there.
 * SetServerName and SetServerHistory write to the registry first and change the in-memory value
 * only when that write completes, silently swallowing the listed registry exceptions.
 * TestServerName checks a name by running a server lookup through the root model's runspace pool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security;
using Obrotro.Management.Automation;
using Obrotro.XaAdminMobile.Util;
using Obrotro.XenApp.Commands;
using Obrotro.XenApp.Sdk;
using Microsoft.Win32;

namespace Obrotro.XaAdminMobile.Model
{
    internal class ServerConfigModel : IServerConfigModel
    {
        // Data load/save
        private const string RegPath = "Software\\Obrotro\\MobileXenAppAdmin";
        private const string ServerKey = "ServerName";
        private const string ServerHistoryKey = "ServerHistory";
        /// <summary>
        /// Fallback current server; it is never kept in the history, and comparisons against it
        /// ignore case.
        /// </summary>
        private const string LocalHost = "localhost";

        private string currentServer;
        private List<string> serverHistory;

        /// <summary>
        /// Root model whose runspace pool TestServerName runs commands on; the constructor rejects
        /// null.
        /// </summary>
        private readonly DefaultModel modelBase;

        public ServerConfigModel(DefaultModel modelRoot)
        {
            if (modelRoot == null) throw new ArgumentNullException("modelRoot");
            modelBase = modelRoot;
            serverHistory = new List<string>();
            currentServer = LocalHost;
            // Load runs after the defaults are set, so a missing key, missing value or caught
            // exception leaves localhost and an empty history.
            Load();
        }

        public void SetServerHistory(List<string> servers)
        {
            if (servers == null)
            {
                servers = new List<string>();
            }
            // Example: {"", "LocalHost", "srv1", "srv1"} becomes {"srv1", "srv1"}; the filter
            // ignores case for localhost and keeps duplicates and order.
            var newHist = servers.Where(s => !string.IsNullOrEmpty(s) && !string.Equals(s, LocalHost, StringComparison.OrdinalIgnoreCase)).ToArray();

            try
            {
                using (var settingsKey = Registry.CurrentUser.CreateSubKey(RegPath))
                {
                    if (settingsKey != null)
                        settingsKey.SetValue(ServerHistoryKey, newHist, RegistryValueKind.MultiString);
                }
                // Reached only if no exception was thrown, so a failed write keeps the previous
                // in-memory history.
                serverHistory = newHist.ToList();
            }
            catch (ArgumentNullException) { }
            catch (ObjectDisposedException) { }
            catch (IOException) { }
            catch (SecurityException) { }
            catch (UnauthorizedAccessException) { }
        }

        public void SetServerName(string serverName)
        {
            if (string.IsNullOrEmpty(serverName))
            {
                // Null or empty input is stored as localhost rather than as a blank value.
                serverName = LocalHost;
            }

            // preserve our settings
            try
            {
                using (var settingsKey = Registry.CurrentUser.CreateSubKey(RegPath))
                {
                    if (settingsKey != null)
                        settingsKey.SetValue(ServerKey, serverName, RegistryValueKind.String);
                }
                currentServer = serverName;
            }
            catch (ArgumentNullException) { }
            catch (ObjectDisposedException) { }
            catch (IOException) { }
            catch (SecurityException) { }
            catch (UnauthorizedAccessException) { }
        }

        public string ServerName { get { return currentServer; } }
        public List<string> ServerHistory { get { return serverHistory; } }

        /// <summary>
        /// Returns true only when the lookup completes without an exception; an empty name returns
        /// false with a null error. Runspace pool and cmdlet failures are traced and reported
        /// through error, and any other exception is traced and rethrown.
        /// </summary>
        public bool TestServerName(string serverName, out string error)
        {
            bool success = false;
            error = null;

            try
            {
                if (!string.IsNullOrEmpty(serverName))
                {
                    // The lookup runs against the named server itself, and its result is
                    // discarded; only the absence of an exception counts as success.
                    modelBase.RunspacePool.ExecuteCommand<XAServer>(new GetXAServerByName() { ComputerName = serverName, ServerName = new string[] { serverName } });
                    success = true;
                }
            }
            catch (InvalidRunspacePoolStateException ex) // testing the server name
            {
                FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                error = ex.Message;
            }
            catch (CmdletInvocationException ex)
            {
                FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                error = ex.Message;
            }
            catch (Exception ex)
            {
                FTrace.Except(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            
            return success;
        }

        private void Load()
        {
            var found = false;
            try
            {
                using (var settingsKey = Registry.CurrentUser.OpenSubKey(RegPath))
                {
                    if (settingsKey != null)
                    {
                        // A missing history, or one stored with any other registry kind, is ignored.
                        if (settingsKey.GetValueNames().Contains(ServerHistoryKey) && settingsKey.GetValueKind(ServerHistoryKey) == RegistryValueKind.MultiString)
                        {
                            var hist = settingsKey.GetValue(ServerHistoryKey) as string[];
                            if (hist != null)
                            {
                                serverHistory = hist
                                    .Where(s => !string.IsNullOrEmpty(s) && !string.Equals(s, LocalHost, StringComparison.OrdinalIgnoreCase))
                                    .ToList();
                            }
                        }

                        // For a missing value, GetValueKind throws IOException, which is caught
                        // below, so found stays false and localhost is used.
                        if (settingsKey.GetValueKind(ServerKey) == RegistryValueKind.String)
                        {
                            // A non-string value or an empty string leaves found false; the check
                            // at the end then replaces it with localhost.
                            currentServer = settingsKey.GetValue(ServerKey) as string;
                            if (!string.IsNullOrEmpty(currentServer))
                            {
                                found = true;

                                // make sure that the given server is in the server history
                                if (!string.Equals(currentServer, LocalHost, StringComparison.OrdinalIgnoreCase) &&
                                    !serverHistory.Contains(currentServer))
                                {
                                    // keep it sorted, so here we'll insert it at the beginning
                                    serverHistory.Insert(0, currentServer);
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException) { }
            catch (ObjectDisposedException) { }
            catch (IOException) { }
            catch (SecurityException) { }
            catch (UnauthorizedAccessException) { }

            // Covers every path where no non-empty server name was read, including a missing key
            // and any caught exception.
            if (!found)
            {
                currentServer = LocalHost;
            }
        }
    }
}
