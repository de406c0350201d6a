#pragma warning disable 1591

namespace Obrotro.XaAdminMobile.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated from the .ResX file. To add or remove a member, edit your .ResX file
    // and then regenerate this class.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorEx", "1.0.3372.12367")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;

        private Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceManager == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obrotro.XaAdminMobile.Properties.Resources", typeof(Resources).Assembly);
                    resourceManager = temp;
                }
                return resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }

        /// <summary>
        ///   Formats a string using the resource culture.
        /// </summary>
        public static string Format(string format, params object[] args) {
            return string.Format(Culture, format, args);
        }

        /// <summary>
        ///   Looks up a localized string similar to Server to add (e.g. CTXSERVER.domain.net):.
        /// </summary>
        public static string AddServerItemLabel {
            get {
                return Raw.AddServerItemLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Server.
        /// </summary>
        public static string AddServerTag {
            get {
                return Raw.AddServerTag;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to verify the server, please make sure the server name is correct..
        /// </summary>
        public static string AddServerVerifyFailed {
            get {
                return Raw.AddServerVerifyFailed;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Working.
        /// </summary>
        public static string AddServerWorkingStatus {
            get {
                return Raw.AddServerWorkingStatus;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CancelButtonLabel {
            get {
                return Raw.CancelButtonLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disable.
        /// </summary>
        public static string DisableToggleSelectionLabel {
            get {
                return Raw.DisableToggleSelectionLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string EnableToggleSelectionLabel {
            get {
                return Raw.EnableToggleSelectionLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a XenApp server name in the box below. 
        ///
        ///For example: CTXSERVER.domain.net.
        /// </summary>
        public static string EnterServerPrompt {
            get {
                return Raw.EnterServerPrompt;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Server Added.
        /// </summary>
        public static string ListboxEmptyPrompt {
            get {
                return Raw.ListboxEmptyPrompt;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logons are disabled.
        /// </summary>
        public static string LogonsEnabledTag {
            get {
                return Raw.LogonsEnabledTag;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drain.
        /// </summary>
        public static string PcmDrain {
            get {
                return Raw.PcmDrain;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Drain until Restart.
        /// </summary>
        public static string PcmDrainUntilRestart {
            get {
                return Raw.PcmDrainUntilRestart;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string PcmNormal {
            get {
                return Raw.PcmNormal;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string PcmUnknown {
            get {
                return Raw.PcmUnknown;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string PowerStateTag {
            get {
                return Raw.PowerStateTag;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string RefreshServersLabel {
            get {
                return Raw.RefreshServersLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string RefreshSessionsLabel {
            get {
                return Raw.RefreshSessionsLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect Session.
        /// </summary>
        public static string ResetSessionLabel {
            get {
                return Raw.ResetSessionLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string SaveButtonLabel {
            get {
                return Raw.SaveButtonLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search All.
        /// </summary>
        public static string SearchAllLabel {
            get {
                return Raw.SearchAllLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to App Name.
        /// </summary>
        public static string SearchAppNameLabel {
            get {
                return Raw.SearchAppNameLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string SearchCancelButtonLabel {
            get {
                return Raw.SearchCancelButtonLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search by.
        /// </summary>
        public static string SearchPrompt {
            get {
                return Raw.SearchPrompt;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Name.
        /// </summary>
        public static string SearchServerLabel {
            get {
                return Raw.SearchServerLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to User Account.
        /// </summary>
        public static string SearchUserLabel {
            get {
                return Raw.SearchUserLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Server.
        /// </summary>
        public static string ServerConfigTitle {
            get {
                return Raw.ServerConfigTitle;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Session Count.
        /// </summary>
        public static string ServerSessionCountLabel {
            get {
                return Raw.ServerSessionCountLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Servers.
        /// </summary>
        public static string ServersTag {
            get {
                return Raw.ServersTag;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session Access GUID.
        /// </summary>
        public static string SessionAccessGuid {
            get {
                return Raw.SessionAccessGuid;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Account Name.
        /// </summary>
        public static string SessionAccountName {
            get {
                return Raw.SessionAccountName;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session Application Name.
        /// </summary>
        public static string SessionAppName {
            get {
                return Raw.SessionAppName;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Address.
        /// </summary>
        public static string SessionClientAddress {
            get {
                return Raw.SessionClientAddress;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Buffers.
        /// </summary>
        public static string SessionClientBuffers {
            get {
                return Raw.SessionClientBuffers;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Build Number.
        /// </summary>
        public static string SessionClientBuildNum {
            get {
                return Raw.SessionClientBuildNum;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Disk Cache Size (MB).
        /// </summary>
        public static string SessionClientCacheDisk {
            get {
                return Raw.SessionClientCacheDisk;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Low-Speed Cache Size (KB).
        /// </summary>
        public static string SessionClientCacheLow {
            get {
                return Raw.SessionClientCacheLow;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Cache Size (KB).
        /// </summary>
        public static string SessionClientCacheSize {
            get {
                return Raw.SessionClientCacheSize;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Tiny Cache Size (KB).
        /// </summary>
        public static string SessionClientCacheTiny {
            get {
                return Raw.SessionClientCacheTiny;
            }
        }

        /// <summary>
        ///  Looks up a localized string similar to Client Cross-Session Cache Size (KB) .
        /// </summary>
        public static string SessionClientCacheXms {
            get {
                return Raw.SessionClientCacheXms;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Directory.
        /// </summary>
        public static string SessionClientDirectory {
            get {
                return Raw.SessionClientDirectory;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client ID.
        /// </summary>
        public static string SessionClientId {
            get {
                return Raw.SessionClientId;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client IP Address.
        /// </summary>
        public static string SessionClientIPV4 {
            get {
                return Raw.SessionClientIPV4;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Big Bitmap Cache Size (KB).
        /// </summary>
        public static string SessionClientMinBitmap {
            get {
                return Raw.SessionClientMinBitmap;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Name.
        /// </summary>
        public static string SessionClientName {
            get {
                return Raw.SessionClientName;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Product ID.
        /// </summary>
        public static string SessionClientProductId {
            get {
                return Raw.SessionClientProductId;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Type.
        /// </summary>
        public static string SessionClientType {
            get {
                return Raw.SessionClientType;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Color Depth.
        /// </summary>
        public static string SessionColorDepth {
            get {
                return Raw.SessionColorDepth;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Connection Time.
        /// </summary>
        public static string SessionConnectTime {
            get {
                return Raw.SessionConnectTime;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string SessionDetailsBackLabel {
            get {
                return Raw.SessionDetailsBackLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DirectX Enabled.
        /// </summary>
        public static string SessionDirectXEnabled {
            get {
                return Raw.SessionDirectXEnabled;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Disconnection Time.
        /// </summary>
        public static string SessionDisconnectTime {
            get {
                return Raw.SessionDisconnectTime;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption Level.
        /// </summary>
        public static string SessionEncryptionLevel {
            get {
                return Raw.SessionEncryptionLevel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flash Redirection Enabled.
        /// </summary>
        public static string SessionFlashEnabled {
            get {
                return Raw.SessionFlashEnabled;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session ID.
        /// </summary>
        public static string SessionId {
            get {
                return Raw.SessionId;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Input Time.
        /// </summary>
        public static string SessionLastInputTime {
            get {
                return Raw.SessionLastInputTime;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logon Time.
        /// </summary>
        public static string SessionLogonTime {
            get {
                return Raw.SessionLogonTime;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session Name.
        /// </summary>
        public static string SessionName {
            get {
                return Raw.SessionName;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protocol.
        /// </summary>
        public static string SessionProtocol {
            get {
                return Raw.SessionProtocol;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Display Resolution.
        /// </summary>
        public static string SessionResolution {
            get {
                return Raw.SessionResolution;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Buffers.
        /// </summary>
        public static string SessionServerBuffers {
            get {
                return Raw.SessionServerBuffers;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Name.
        /// </summary>
        public static string SessionServerName {
            get {
                return Raw.SessionServerName;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SESSIONS.
        /// </summary>
        public static string SessionsTag {
            get {
                return Raw.SessionsTag;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session State.
        /// </summary>
        public static string SessionState {
            get {
                return Raw.SessionState;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client USB Devices Enabled.
        /// </summary>
        public static string SessionUsbEnabled {
            get {
                return Raw.SessionUsbEnabled;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client Virtual IP Address.
        /// </summary>
        public static string SessionVirtualIp {
            get {
                return Raw.SessionVirtualIp;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Windows Media Redirection Enabled.
        /// </summary>
        public static string SessionWmpEnabled {
            get {
                return Raw.SessionWmpEnabled;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string SettingsTag {
            get {
                return Raw.SettingsTag;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        public static string LoadingLabel {
            get {
                return Raw.LoadingLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tap &quot;Servers&quot; in the menu bar to add or edit a server to be managed.
        /// </summary>
        public static string BlankPageServersMessage {
            get {
                return Raw.BlankPageServersMessage;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a server in &quot;Servers&quot; to show it&apos;s sessions.
        /// </summary>
        public static string BlankPageSessionsMessage {
            get {
                return Raw.BlankPageSessionsMessage;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a session in &quot;Sessions&quot; to show it&apos;s settings.
        /// </summary>
        public static string BlankPageSettingsMessage {
            get {
                return Raw.BlankPageSettingsMessage;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string ServerDetailsBackButtonLabel {
            get {
                return Raw.ServerDetailsBackButtonLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load Index.
        /// </summary>
        public static string ServerLoadIndexLabel {
            get {
                return Raw.ServerLoadIndexLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License Server Name.
        /// </summary>
        public static string LicenseServerLabel {
            get {
                return Raw.LicenseServerLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License Server Port.
        /// </summary>
        public static string LicenseServerPortLabel {
            get {
                return Raw.LicenseServerPortLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 32-Bit.
        /// </summary>
        public static string OsBitness32 {
            get {
                return Raw.OsBitness32;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 64-Bit.
        /// </summary>
        public static string OsBitness64 {
            get {
                return Raw.OsBitness64;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operating System Bitness.
        /// </summary>
        public static string OsBitnessLabel {
            get {
                return Raw.OsBitnessLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string OsBitnessUnknown {
            get {
                return Raw.OsBitnessUnknown;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operating System Service Pack.
        /// </summary>
        public static string OsServicePackLabel {
            get {
                return Raw.OsServicePackLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operating System Version.
        /// </summary>
        public static string OsVersionLabel {
            get {
                return Raw.OsVersionLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string ProductEditionUnknownLabel {
            get {
                return Raw.ProductEditionUnknownLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XenApp Server Edition.
        /// </summary>
        public static string ServerEditionLabel {
            get {
                return Raw.ServerEditionLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Installation Date.
        /// </summary>
        public static string ServerInstallDateLabel {
            get {
                return Raw.ServerInstallDateLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Installation Location.
        /// </summary>
        public static string ServerInstallLocationLabel {
            get {
                return Raw.ServerInstallLocationLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server Service Pack.
        /// </summary>
        public static string ServerServicePackLabel {
            get {
                return Raw.ServerServicePackLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to XenApp Server Version.
        /// </summary>
        public static string ServerVersionLabel {
            get {
                return Raw.ServerVersionLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone Name.
        /// </summary>
        public static string ZoneNameLabel {
            get {
                return Raw.ZoneNameLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logon Mode.
        /// </summary>
        public static string LogonModeLabel {
            get {
                return Raw.LogonModeLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone Election Preference.
        /// </summary>
        public static string ZoneElectionPrefLabel {
            get {
                return Raw.ZoneElectionPrefLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Session Application State.
        /// </summary>
        public static string SessionAppState {
            get {
                return Raw.SessionAppState;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Message.
        /// </summary>
        public static string ErrorTitle {
            get {
                return Raw.ErrorTitle;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote Assist.
        /// </summary>
        public static string RemoteAssistLabel {
            get {
                return Raw.RemoteAssistLabel;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote Assistance.
        /// </summary>
        public static string PopupTitle {
            get {
                return Raw.PopupTitle;
            }
        }

        /// <summary>
        ///   Provides direct lookups of the resource strings from the resource manager.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorEx", "1.0.3372.12367")]
        public class Raw {

            private Raw() {
            }

            /// <summary>
            ///   Looks up a localized string similar to Server to add (e.g. CTXSERVER.domain.net):.
            /// </summary>
            public static string AddServerItemLabel {
                get {
                    return ResourceManager.GetString("AddServerItemLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Add Server.
            /// </summary>
            public static string AddServerTag {
                get {
                    return ResourceManager.GetString("AddServerTag", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Unable to verify the server, please make sure the server name is correct..
            /// </summary>
            public static string AddServerVerifyFailed {
                get {
                    return ResourceManager.GetString("AddServerVerifyFailed", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Working.
            /// </summary>
            public static string AddServerWorkingStatus {
                get {
                    return ResourceManager.GetString("AddServerWorkingStatus", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Cancel.
            /// </summary>
            public static string CancelButtonLabel {
                get {
                    return ResourceManager.GetString("CancelButtonLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Disable.
            /// </summary>
            public static string DisableToggleSelectionLabel {
                get {
                    return ResourceManager.GetString("DisableToggleSelectionLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Enable.
            /// </summary>
            public static string EnableToggleSelectionLabel {
                get {
                    return ResourceManager.GetString("EnableToggleSelectionLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Enter a XenApp server name in the box below. 
            ///
            ///For example: CTXSERVER.domain.net.
            /// </summary>
            public static string EnterServerPrompt {
                get {
                    return ResourceManager.GetString("EnterServerPrompt", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to No Server Added.
            /// </summary>
            public static string ListboxEmptyPrompt {
                get {
                    return ResourceManager.GetString("ListboxEmptyPrompt", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Logons are disabled.
            /// </summary>
            public static string LogonsEnabledTag {
                get {
                    return ResourceManager.GetString("LogonsEnabledTag", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Drain.
            /// </summary>
            public static string PcmDrain {
                get {
                    return ResourceManager.GetString("PcmDrain", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Drain until Restart.
            /// </summary>
            public static string PcmDrainUntilRestart {
                get {
                    return ResourceManager.GetString("PcmDrainUntilRestart", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Normal.
            /// </summary>
            public static string PcmNormal {
                get {
                    return ResourceManager.GetString("PcmNormal", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Unknown.
            /// </summary>
            public static string PcmUnknown {
                get {
                    return ResourceManager.GetString("PcmUnknown", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Unknown.
            /// </summary>
            public static string PowerStateTag {
                get {
                    return ResourceManager.GetString("PowerStateTag", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Refresh.
            /// </summary>
            public static string RefreshServersLabel {
                get {
                    return ResourceManager.GetString("RefreshServersLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Refresh.
            /// </summary>
            public static string RefreshSessionsLabel {
                get {
                    return ResourceManager.GetString("RefreshSessionsLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Disconnect Session.
            /// </summary>
            public static string ResetSessionLabel {
                get {
                    return ResourceManager.GetString("ResetSessionLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Add.
            /// </summary>
            public static string SaveButtonLabel {
                get {
                    return ResourceManager.GetString("SaveButtonLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Search All.
            /// </summary>
            public static string SearchAllLabel {
                get {
                    return ResourceManager.GetString("SearchAllLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to App Name.
            /// </summary>
            public static string SearchAppNameLabel {
                get {
                    return ResourceManager.GetString("SearchAppNameLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Cancel.
            /// </summary>
            public static string SearchCancelButtonLabel {
                get {
                    return ResourceManager.GetString("SearchCancelButtonLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Search by.
            /// </summary>
            public static string SearchPrompt {
                get {
                    return ResourceManager.GetString("SearchPrompt", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Name.
            /// </summary>
            public static string SearchServerLabel {
                get {
                    return ResourceManager.GetString("SearchServerLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to User Account.
            /// </summary>
            public static string SearchUserLabel {
                get {
                    return ResourceManager.GetString("SearchUserLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Add Server.
            /// </summary>
            public static string ServerConfigTitle {
                get {
                    return ResourceManager.GetString("ServerConfigTitle", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Session Count.
            /// </summary>
            public static string ServerSessionCountLabel {
                get {
                    return ResourceManager.GetString("ServerSessionCountLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Servers.
            /// </summary>
            public static string ServersTag {
                get {
                    return ResourceManager.GetString("ServersTag", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Session Access GUID.
            /// </summary>
            public static string SessionAccessGuid {
                get {
                    return ResourceManager.GetString("SessionAccessGuid", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Account Name.
            /// </summary>
            public static string SessionAccountName {
                get {
                    return ResourceManager.GetString("SessionAccountName", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Session Application Name.
            /// </summary>
            public static string SessionAppName {
                get {
                    return ResourceManager.GetString("SessionAppName", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Address.
            /// </summary>
            public static string SessionClientAddress {
                get {
                    return ResourceManager.GetString("SessionClientAddress", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Buffers.
            /// </summary>
            public static string SessionClientBuffers {
                get {
                    return ResourceManager.GetString("SessionClientBuffers", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Build Number.
            /// </summary>
            public static string SessionClientBuildNum {
                get {
                    return ResourceManager.GetString("SessionClientBuildNum", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Disk Cache Size (MB).
            /// </summary>
            public static string SessionClientCacheDisk {
                get {
                    return ResourceManager.GetString("SessionClientCacheDisk", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Low-Speed Cache Size (KB).
            /// </summary>
            public static string SessionClientCacheLow {
                get {
                    return ResourceManager.GetString("SessionClientCacheLow", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Cache Size (KB).
            /// </summary>
            public static string SessionClientCacheSize {
                get {
                    return ResourceManager.GetString("SessionClientCacheSize", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Tiny Cache Size (KB).
            /// </summary>
            public static string SessionClientCacheTiny {
                get {
                    return ResourceManager.GetString("SessionClientCacheTiny", Culture);
                }
            }

            /// <summary>
            ///  Looks up a localized string similar to Client Cross-Session Cache Size (KB) .
            /// </summary>
            public static string SessionClientCacheXms {
                get {
                    return ResourceManager.GetString("SessionClientCacheXms", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Directory.
            /// </summary>
            public static string SessionClientDirectory {
                get {
                    return ResourceManager.GetString("SessionClientDirectory", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client ID.
            /// </summary>
            public static string SessionClientId {
                get {
                    return ResourceManager.GetString("SessionClientId", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client IP Address.
            /// </summary>
            public static string SessionClientIPV4 {
                get {
                    return ResourceManager.GetString("SessionClientIPV4", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Big Bitmap Cache Size (KB).
            /// </summary>
            public static string SessionClientMinBitmap {
                get {
                    return ResourceManager.GetString("SessionClientMinBitmap", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Name.
            /// </summary>
            public static string SessionClientName {
                get {
                    return ResourceManager.GetString("SessionClientName", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Product ID.
            /// </summary>
            public static string SessionClientProductId {
                get {
                    return ResourceManager.GetString("SessionClientProductId", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Type.
            /// </summary>
            public static string SessionClientType {
                get {
                    return ResourceManager.GetString("SessionClientType", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Color Depth.
            /// </summary>
            public static string SessionColorDepth {
                get {
                    return ResourceManager.GetString("SessionColorDepth", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Connection Time.
            /// </summary>
            public static string SessionConnectTime {
                get {
                    return ResourceManager.GetString("SessionConnectTime", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Back.
            /// </summary>
            public static string SessionDetailsBackLabel {
                get {
                    return ResourceManager.GetString("SessionDetailsBackLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to DirectX Enabled.
            /// </summary>
            public static string SessionDirectXEnabled {
                get {
                    return ResourceManager.GetString("SessionDirectXEnabled", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Disconnection Time.
            /// </summary>
            public static string SessionDisconnectTime {
                get {
                    return ResourceManager.GetString("SessionDisconnectTime", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Encryption Level.
            /// </summary>
            public static string SessionEncryptionLevel {
                get {
                    return ResourceManager.GetString("SessionEncryptionLevel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Flash Redirection Enabled.
            /// </summary>
            public static string SessionFlashEnabled {
                get {
                    return ResourceManager.GetString("SessionFlashEnabled", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Session ID.
            /// </summary>
            public static string SessionId {
                get {
                    return ResourceManager.GetString("SessionId", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Last Input Time.
            /// </summary>
            public static string SessionLastInputTime {
                get {
                    return ResourceManager.GetString("SessionLastInputTime", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Logon Time.
            /// </summary>
            public static string SessionLogonTime {
                get {
                    return ResourceManager.GetString("SessionLogonTime", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Session Name.
            /// </summary>
            public static string SessionName {
                get {
                    return ResourceManager.GetString("SessionName", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Protocol.
            /// </summary>
            public static string SessionProtocol {
                get {
                    return ResourceManager.GetString("SessionProtocol", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Display Resolution.
            /// </summary>
            public static string SessionResolution {
                get {
                    return ResourceManager.GetString("SessionResolution", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Buffers.
            /// </summary>
            public static string SessionServerBuffers {
                get {
                    return ResourceManager.GetString("SessionServerBuffers", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Name.
            /// </summary>
            public static string SessionServerName {
                get {
                    return ResourceManager.GetString("SessionServerName", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to SESSIONS.
            /// </summary>
            public static string SessionsTag {
                get {
                    return ResourceManager.GetString("SessionsTag", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Session State.
            /// </summary>
            public static string SessionState {
                get {
                    return ResourceManager.GetString("SessionState", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client USB Devices Enabled.
            /// </summary>
            public static string SessionUsbEnabled {
                get {
                    return ResourceManager.GetString("SessionUsbEnabled", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Client Virtual IP Address.
            /// </summary>
            public static string SessionVirtualIp {
                get {
                    return ResourceManager.GetString("SessionVirtualIp", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Windows Media Redirection Enabled.
            /// </summary>
            public static string SessionWmpEnabled {
                get {
                    return ResourceManager.GetString("SessionWmpEnabled", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Settings.
            /// </summary>
            public static string SettingsTag {
                get {
                    return ResourceManager.GetString("SettingsTag", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Loading....
            /// </summary>
            public static string LoadingLabel {
                get {
                    return ResourceManager.GetString("LoadingLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Tap &quot;Servers&quot; in the menu bar to add or edit a server to be managed.
            /// </summary>
            public static string BlankPageServersMessage {
                get {
                    return ResourceManager.GetString("BlankPageServersMessage", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Select a server in &quot;Servers&quot; to show it&apos;s sessions.
            /// </summary>
            public static string BlankPageSessionsMessage {
                get {
                    return ResourceManager.GetString("BlankPageSessionsMessage", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Select a session in &quot;Sessions&quot; to show it&apos;s settings.
            /// </summary>
            public static string BlankPageSettingsMessage {
                get {
                    return ResourceManager.GetString("BlankPageSettingsMessage", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Back.
            /// </summary>
            public static string ServerDetailsBackButtonLabel {
                get {
                    return ResourceManager.GetString("ServerDetailsBackButtonLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Load Index.
            /// </summary>
            public static string ServerLoadIndexLabel {
                get {
                    return ResourceManager.GetString("ServerLoadIndexLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to License Server Name.
            /// </summary>
            public static string LicenseServerLabel {
                get {
                    return ResourceManager.GetString("LicenseServerLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to License Server Port.
            /// </summary>
            public static string LicenseServerPortLabel {
                get {
                    return ResourceManager.GetString("LicenseServerPortLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to 32-Bit.
            /// </summary>
            public static string OsBitness32 {
                get {
                    return ResourceManager.GetString("OsBitness32", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to 64-Bit.
            /// </summary>
            public static string OsBitness64 {
                get {
                    return ResourceManager.GetString("OsBitness64", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Operating System Bitness.
            /// </summary>
            public static string OsBitnessLabel {
                get {
                    return ResourceManager.GetString("OsBitnessLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Unknown.
            /// </summary>
            public static string OsBitnessUnknown {
                get {
                    return ResourceManager.GetString("OsBitnessUnknown", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Operating System Service Pack.
            /// </summary>
            public static string OsServicePackLabel {
                get {
                    return ResourceManager.GetString("OsServicePackLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Operating System Version.
            /// </summary>
            public static string OsVersionLabel {
                get {
                    return ResourceManager.GetString("OsVersionLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Unknown.
            /// </summary>
            public static string ProductEditionUnknownLabel {
                get {
                    return ResourceManager.GetString("ProductEditionUnknownLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to XenApp Server Edition.
            /// </summary>
            public static string ServerEditionLabel {
                get {
                    return ResourceManager.GetString("ServerEditionLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Installation Date.
            /// </summary>
            public static string ServerInstallDateLabel {
                get {
                    return ResourceManager.GetString("ServerInstallDateLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Installation Location.
            /// </summary>
            public static string ServerInstallLocationLabel {
                get {
                    return ResourceManager.GetString("ServerInstallLocationLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Server Service Pack.
            /// </summary>
            public static string ServerServicePackLabel {
                get {
                    return ResourceManager.GetString("ServerServicePackLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to XenApp Server Version.
            /// </summary>
            public static string ServerVersionLabel {
                get {
                    return ResourceManager.GetString("ServerVersionLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Zone Name.
            /// </summary>
            public static string ZoneNameLabel {
                get {
                    return ResourceManager.GetString("ZoneNameLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Logon Mode.
            /// </summary>
            public static string LogonModeLabel {
                get {
                    return ResourceManager.GetString("LogonModeLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Zone Election Preference.
            /// </summary>
            public static string ZoneElectionPrefLabel {
                get {
                    return ResourceManager.GetString("ZoneElectionPrefLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Session Application State.
            /// </summary>
            public static string SessionAppState {
                get {
                    return ResourceManager.GetString("SessionAppState", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Error Message.
            /// </summary>
            public static string ErrorTitle {
                get {
                    return ResourceManager.GetString("ErrorTitle", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Remote Assist.
            /// </summary>
            public static string RemoteAssistLabel {
                get {
                    return ResourceManager.GetString("RemoteAssistLabel", Culture);
                }
            }

            /// <summary>
            ///   Looks up a localized string similar to Remote Assistance.
            /// </summary>
            public static string PopupTitle {
                get {
                    return ResourceManager.GetString("PopupTitle", Culture);
                }
            }
        }
    }
}

#pragma warning restore
