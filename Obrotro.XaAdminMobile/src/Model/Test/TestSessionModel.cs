using System;
using System.ComponentModel;
using Obrotro.XenApp.Commands;


namespace Obrotro.XaAdminMobile.Model.Test
{
    // Test Object
    internal class TestSessionModel : ISessionModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Declared to satisfy INotifyPropertyChanged; nothing in this class invokes it, so
        /// bindings only see the values present when they first read them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts the object as an active session with no pending action; the name, server and id
        /// properties stay null until a caller sets them.
        /// </summary>
        public TestSessionModel()
        {
            SessionActionStatus = SessionActionStatus.None;
            State = SessionConnectionState.Active;
        }

        public String AccountName { get; set; }

        public string BrowserName { get; set; }

        public string ServerName { get; set; }

        /// <summary>
        /// Nullable, so a test session can be created without an id; it remains null unless
        /// assigned.
        /// </summary>
        public int? SessionId { get; set; }

        public SessionActionStatus SessionActionStatus { get; set; }

        public SessionConnectionState State { get; set; }

        #region Unused Members

        /// <summary>
        /// Always false, and Refresh below does nothing, so code that waits for full state on this
        /// object will not see it arrive.
        /// </summary>
        public bool IsFullStateLoaded
        {
            get { return false; }
        }

        /// <summary>
        /// Intentionally empty: the loadFullState flag is ignored and no property changes as a
        /// result of the call.
        /// </summary>
        public void Refresh(bool loadFullState)
        {
        }

        public String ClientName
        {
            get { return null; }
        }

        public ColorDepth ColorDepth
        {
            get { return default(ColorDepth); }
        }

        public DateTime? ConnectTime
        {
            get { return null; }
        }

        public DateTime? DisconnectTime
        {
            get { return null; }
        }

        public DateTime? LogOnTime
        {
            get { return null; }
        }

        public string AccessSessionGuid
        {
            get { return null; }
        }

        public SessionApplicationState? ApplicationState
        {
            get { return null; }
        }

        public string ClientAddress
        {
            get { return null; }
        }

        public string ClientBuffers
        {
            get { return null; }
        }

        /// <summary>
        /// Unlike the neighbouring nullable members this returns 0 rather than null, so HasValue is
        /// true and consumers will display a build number of zero.
        /// </summary>
        public int? ClientBuildNumber
        {
            get { return 0; }
        }

        public uint? ClientCacheDisk
        {
            get { return null; }
        }

        public uint? ClientCacheLow
        {
            get { return null; }
        }

        public uint? ClientCacheMinBitmapSize
        {
            get { return null; }
        }

        public uint? ClientCacheSize
        {
            get { return null; }
        }

        public uint? ClientCacheTiny
        {
            get { return null; }
        }

        public uint? ClientCacheXms
        {
            get { return null; }
        }

        public string ClientDirectory
        {
            get { return null; }
        }

        public uint? ClientId
        {
            get { return null; }
        }

        public string ClientIPV4
        {
            get { return null; }
        }

        public int? ClientProductId
        {
            get { return null; }
        }

        public string ClientType
        {
            get { return null; }
        }

        public DateTime? CurrentTime
        {
            get { return null; }
        }

        public bool? DirectXEnabled
        {
            get { return null; }
        }

        public EncryptionLevel EncryptionLevel
        {
            get { return default(EncryptionLevel); }
        }

        public bool? FlashEnabled
        {
            get { return null; }
        }

        public int? HorizontalResolution
        {
            get { return null; }
        }

        public DateTime? LastInputTime
        {
            get { return null; }
        }

        public SessionProtocolType? Protocol
        {
            get { return null; }
        }

        public string ServerBuffers
        {
            get { return null; }
        }

        public string SessionName
        {
            get { return null; }
        }

        public bool? UsbEnabled
        {
            get { return null; }
        }

        public int? VerticalResolution
        {
            get { return null; }
        }

        public string VirtualIP
        {
            get { return null; }
        }

        public bool? WmpEnabled
        {
            get { return null; }
        }

        /// <summary>
        /// No owning sessions collection is linked, so code that walks from a session to its Parent
        /// gets null here.
        /// </summary>
        public ISessionsModel Parent
        {
            get { return null; }
        }

        public Boolean IsLoading
        {
            get { return false; }
        }
        #endregion
    }
}
