using System;
using System.Management.Automation.Runspaces;

namespace Obrotro.XaAdminMobile.Model.Test
{
    /// <summary>
    /// Container for models that don't need to pop in/out with their corresponding views.
    /// </summary>
    internal class TestDefaultModel : IModelBase, IDisposable
    {
        /// <summary>
        /// Unlike DefaultModel, there is no RunspacePool or ConnectionTarget, and the test models
        /// get no reference back to this container.
        /// </summary>
        private readonly TestServerConfigModel serverConfig = new TestServerConfigModel();
        private readonly TestServersModel servers = new TestServersModel();
        private readonly TestSessionsModel sessions = new TestSessionsModel();

        public ISessionsModel Sessions { get { return sessions; } }
        public IServerConfigModel ServerConfig { get { return serverConfig; } }
        public IServersModel Servers { get { return servers; } }
        /// <summary>
        /// Empty because the test models hold nothing to release.
        /// </summary>
        public void Dispose()
        { }
    }
}
