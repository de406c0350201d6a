/*
 * Builds the long-lived server config, servers and sessions models and passes itself to each
 * model's constructor. All of them share one PowerShell runspace pool. Disposing this container,
 * either explicitly or through the finalizer, disposes that pool.
 */
using System;
using System.Management.Automation.Runspaces;
using Obrotro.Management.Automation;

namespace Obrotro.XaAdminMobile.Model
{
    /// <summary>
    /// Container for models that don't need to pop in/out with their corresponding views.
    /// </summary>
    internal class DefaultModel : IModelBase, IDisposable
    {
        private readonly ServersModel servers;
        private readonly SessionsModel sessions;
        private readonly ServerConfigModel serverConfig;

        private bool disposed = false;

        public DefaultModel()
        {
            RunspacePool = ObrotroRunspaceFactory.DefaultRunspacePool;
            serverConfig = new ServerConfigModel(this);
            servers = new ServersModel(this);
            sessions = new SessionsModel(this);
        }

        ~DefaultModel()
        {
            OnDispose();
        }

        /// <summary>
        /// Read from the config model on each get, so it always reflects the current server name.
        /// </summary>
        public String ConnectionTarget
        {
            get { return serverConfig.ServerName; }
        }

        public RunspacePool RunspacePool { get; private set; }
        public IServerConfigModel ServerConfig { get { return serverConfig; } }
        public IServersModel Servers { get { return servers; } }
        public ISessionsModel Sessions { get { return sessions; } }

        public void Dispose()
        {
            OnDispose();
            // The pool is already released at this point, so the finalizer has nothing left to do
            // and is skipped.
            GC.SuppressFinalize(this);
        }

        void OnDispose()
        {
            // The flag stops the pool from being disposed twice when Dispose is called more than
            // once or the finalizer runs afterwards.
            if (!disposed)
            {
                disposed = true;
                RunspacePool.Dispose();
            }
        }
    }
}
