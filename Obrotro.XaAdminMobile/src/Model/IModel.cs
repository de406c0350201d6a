namespace Obrotro.XaAdminMobile.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Obrotro.XenApp.Commands;

    /// <summary>
    /// The model for XenApp Administration for Mobile.
    /// </summary>
    internal interface IModelBase : IDisposable
    {
        /// <summary>
        /// Gets the Server Config Model instance
        /// </summary>
        IServerConfigModel ServerConfig { get; }

        /// <summary>
        /// Gets the Servers Model instance.
        /// </summary>
        IServersModel Servers { get; }

        /// <summary>
        /// Gets the Sessions Model instance.
        /// </summary>
        ISessionsModel Sessions { get; }
    }

    /// <summary>
    /// The server config model for XenApp Administration for Mobile.
    /// </summary>
    internal interface IServerConfigModel
    {
        /// <summary>
        /// Gets the list of most recently used server names.
        /// </summary>
        List<string> ServerHistory { get; }

        /// <summary>
        /// Gets the current server name.
        /// </summary>
        string ServerName { get; }

        /// <summary>
        /// Sets the server history.
        /// </summary>
        /// <param name="servers">The list of servers.</param>
        void SetServerHistory(List<string> servers);

        /// <summary>
        /// Sets the current server name.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        void SetServerName(string serverName);

        /// <summary>
        /// Tests the server name.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="error">The error.</param>
        /// <returns>True if the server name is valid.</returns>
        bool TestServerName(string serverName, out string error);
    }
    /// <summary>
    /// Interface for server model.
    /// </summary>
    internal interface IServerModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Every nullable member in this interface may have no value, so check for null before use.
        /// </summary>
        DateTime? ObrotroInstallDate { get; }

        string ObrotroInstallPath { get; }

        ProductEdition? ObrotroProductEdition { get; }

        string ObrotroProductName { get; }

        string ObrotroServicePack { get; }

        Version ObrotroVersion { get; }

        /// <summary>
        /// There are three states here, and null is distinct from false.
        /// </summary>
        bool? Is64Bit { get; }

        int? IcaPortNumber { get; }

        string[] IPAddresses { get; }

        bool? IsSpoolerHealthy { get; }

        string LicenseServerName { get; }
        
        int? LicenseServerPort { get; }
        
        /// <summary>
        /// Load is unsigned and never null, unlike most members here, so it cannot hold a negative
        /// or missing value.
        /// </summary>
        uint Load { get; }
        
        /// <summary>
        /// This is nullable, while LogonMode below is a plain enum that always holds a value.
        /// </summary>
        bool? LogonsEnabled { get; }

        LogOnMode LogonMode { get; }
        
        string Name { get; }
        
        string OsServicePack { get; }
        
        Version OsVersion { get; }
        
        PcmMode PowerCapManagementMode { get; }
        
        int? RdpPortNumber { get; }
        
        int? SessionCount { get; }
        
        ZoneElectionPreference ZoneElectionPreference { get; }

        string ZoneName { get; }
    }

    /// <summary>
    /// IsLoading and LastLoadError are properties on an INotifyPropertyChanged source, so views can
    /// bind to them and react as they change.
    /// </summary>
    internal interface IServersModel : System.ComponentModel.INotifyPropertyChanged
    {
        bool IsLoading { get; }

        string LastLoadError { get; }

        event System.EventHandler<ServersChangedArgs> ServersChanged;

        void Refresh();
        
        System.Collections.Generic.List<IServerModel> Servers { get; }        
    }

    /// <summary>
    /// Interface for session model.
    /// </summary>
    internal interface ISessionModel : System.ComponentModel.INotifyPropertyChanged
    {
        string AccountName { get; }

        string BrowserName { get; }

        string ClientName { get; }

        ColorDepth ColorDepth { get; }

        DateTime? ConnectTime { get; }

        DateTime? DisconnectTime { get; }

        DateTime? LogOnTime { get; }

        string ServerName { get; }

        /// <summary>
        /// This is nullable, so a session may have no id, while State below always holds a value.
        /// </summary>
        int? SessionId { get; }

        SessionConnectionState State { get; }

        string AccessSessionGuid { get; }

        SessionApplicationState? ApplicationState { get; }

        string ClientAddress { get; }

        string ClientBuffers { get; }
        
        int? ClientBuildNumber { get; }
        
        uint? ClientCacheDisk { get; }
        
        uint? ClientCacheLow { get; }
        
        uint? ClientCacheMinBitmapSize { get; }
        
        uint? ClientCacheSize { get; }
        
        uint? ClientCacheTiny { get; }
        
        uint? ClientCacheXms { get; }
        
        string ClientDirectory { get; }
        
        uint? ClientId { get; }
        
        string ClientIPV4 { get; }
        
        int? ClientProductId { get; }
        
        string ClientType { get; }
        
        DateTime? CurrentTime { get; }
        
        bool? DirectXEnabled { get; }
        
        EncryptionLevel EncryptionLevel { get; }
        
        bool? FlashEnabled { get; }
        
        int? HorizontalResolution { get; }
        
        DateTime? LastInputTime { get; }
        
        SessionProtocolType? Protocol { get; }
        
        string ServerBuffers { get; }
        
        string SessionName { get; }
        
        bool? UsbEnabled { get; }
        
        int? VerticalResolution { get; }
        
        string VirtualIP { get; }
        
        bool? WmpEnabled { get; }

        /// <summary>
        /// This pairs with the loadFullState flag of Refresh.
        /// </summary>
        bool IsFullStateLoaded { get; }

        bool IsLoading { get; }

        /// <summary>
        /// This is a back-reference to the collection model the session belongs to.
        /// </summary>
        ISessionsModel Parent { get; }

        void Refresh(bool loadFullState);

        /// <summary>
        /// This is the only settable member of these model interfaces, so callers outside the model
        /// can mark a session while an action on it is under way.
        /// </summary>
        SessionActionStatus SessionActionStatus { get; set; } 
    }

    /// <summary>
    /// Interface for sessions model.
    /// </summary>
    internal interface ISessionsModel : System.ComponentModel.INotifyPropertyChanged
    {
        bool IsLoading { get; }

        string LastLoadError { get; }

        event System.EventHandler<SessionsChangedArgs> SessionsChanged;

        void Refresh();

        /// <summary>
        /// Unlike Refresh, this takes the session list from the caller.
        /// </summary>
        void Reset(System.Collections.Generic.List<ISessionModel> sessions);
        
        System.Collections.Generic.List<ISessionModel> Sessions { get; }                
    }

    /// <summary>
    /// None is 0, the default of the enum, so a status that was never assigned reads None.
    /// </summary>
    internal enum SessionActionStatus
    {
        /// <summary>
        /// No action is taking place.
        /// </summary>
        None = 0,

        /// <summary>
        /// The session is being reset.
        /// </summary>
        Resetting,
    }
}
