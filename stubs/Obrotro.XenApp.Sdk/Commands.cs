// Stand-in for the farm SDK's commands and the records they return (Obrotro.XenApp.Commands):
// only the members the program uses, each command computing its answer from the farm file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Xml.Linq;
using Obrotro.XenApp.Sdk;

namespace Obrotro.XenApp.Commands
{
    public enum ProductEdition { EnterpriseEdition, PlatinumEdition }

    public enum LogOnMode { Unknown, AllowLogOns, ProhibitNewLogOns }

    public enum PcmMode { Unknown, NotApplicable, Normal, Drain, DrainUntilRestart }

    public enum ZoneElectionPreference { Unknown, DefaultPreference, MostPreferred }

    public enum ColorDepth { Unknown, HighColor, TrueColor }

    public enum SessionConnectionState { Unknown, Active, Connected, Disconnected }

    public enum SessionApplicationState { Unknown, Active }

    public enum EncryptionLevel { Unknown, Basic, Bits128 }

    public enum SessionProtocolType { Ica, Rdp }

    public class XAServer
    {
        public string ServerName { get; set; }
        public DateTime ObrotroInstallDate { get; set; }
        public string ObrotroInstallPath { get; set; }
        public ProductEdition ObrotroEdition { get; set; }
        public string ObrotroProductName { get; set; }
        public string ObrotroServicePack { get; set; }
        public Version ObrotroVersion { get; set; }
        public bool Is64Bit { get; set; }
        public int IcaPortNumber { get; set; }
        public string[] IPAddresses { get; set; }
        public bool IsSpoolerHealthy { get; set; }
        public string LicenseServerName { get; set; }
        public int LicenseServerPortNumber { get; set; }
        public bool LogOnsEnabled { get; set; }
        public LogOnMode? LogOnMode { get; set; }
        public string OSServicePack { get; set; }
        public Version OSVersion { get; set; }
        public PcmMode? PcmMode { get; set; }
        public int RdpPortNumber { get; set; }
        public int SessionCount { get; set; }
        public ZoneElectionPreference? ElectionPreference { get; set; }
        public string ZoneName { get; set; }
    }

    public class XAServerLoad
    {
        public string ServerName { get; set; }
        public uint Load { get; set; }
    }

    public class XASession
    {
        public string AccessSessionGuid { get; set; }
        public string AccountName { get; set; }
        public SessionApplicationState? ApplicationState { get; set; }
        public string BrowserName { get; set; }
        public string ClientAddress { get; set; }
        public string ClientBuffers { get; set; }
        public int? ClientBuildNumber { get; set; }
        public uint? ClientCacheDisk { get; set; }
        public uint? ClientCacheLow { get; set; }
        public uint? ClientCacheMinBitmapSize { get; set; }
        public uint? ClientCacheSize { get; set; }
        public uint? ClientCacheTiny { get; set; }
        public uint? ClientCacheXms { get; set; }
        public string ClientDirectory { get; set; }
        public uint? ClientId { get; set; }
        public string ClientIPV4 { get; set; }
        public string ClientName { get; set; }
        public int? ClientProductId { get; set; }
        public string ClientType { get; set; }
        public ColorDepth? ColorDepth { get; set; }
        public DateTime? ConnectTime { get; set; }
        public DateTime? CurrentTime { get; set; }
        public bool? DirectXEnabled { get; set; }
        public DateTime? DisconnectTime { get; set; }
        public EncryptionLevel EncryptionLevel { get; set; }
        public bool? FlashEnabled { get; set; }
        public int? HorizontalResolution { get; set; }
        public DateTime? LastInputTime { get; set; }
        public DateTime? LogOnTime { get; set; }
        public SessionProtocolType? Protocol { get; set; }
        public string ServerBuffers { get; set; }
        public string ServerName { get; set; }
        public int? SessionId { get; set; }
        public string SessionName { get; set; }
        public SessionConnectionState? State { get; set; }
        public bool? UsbEnabled { get; set; }
        public int? VerticalResolution { get; set; }
        public string VirtualIP { get; set; }
        public bool? WmpEnabled { get; set; }

        /// <summary>
        /// The fields that a query without Full returns.
        /// </summary>
        internal static readonly string[] BasicFields =
            { "SessionId", "AccountName", "BrowserName", "ServerName", "SessionName", "State", "LogOnTime" };
    }

    /// <summary>
    /// A command run through ExecuteCommand on the computer that ComputerName names.
    /// </summary>
    public abstract class XACommand<T>
    {
        public string ComputerName { get; set; }

        internal abstract IEnumerable<T> Invoke(Farm farm);
    }

    public class GetXAServerByName : XACommand<XAServer>
    {
        /// <summary>
        /// Only these servers when set; every one must be in the farm.
        /// </summary>
        public string[] ServerName { get; set; }

        /// <summary>
        /// Every field when set, else the name only.
        /// </summary>
        public bool Full { get; set; }

        internal override IEnumerable<XAServer> Invoke(Farm farm)
        {
            IEnumerable<XElement> servers = farm.Servers;
            if (this.ServerName != null)
            {
                string missing = this.ServerName.FirstOrDefault(name => farm.FindServer(name) == null);
                if (missing != null)
                {
                    throw new CmdletInvocationException("The server '" + missing + "' is not in the farm.");
                }

                servers = this.ServerName.Select(farm.FindServer);
            }

            return servers.Select(element =>
            {
                if (!this.Full)
                {
                    return Farm.Read<XAServer>(element, "ServerName");
                }

                XAServer server = Farm.Read<XAServer>(element);
                server.SessionCount = farm.Sessions.Count(session =>
                    string.Equals((string)session.Attribute("ServerName"), server.ServerName, StringComparison.OrdinalIgnoreCase));
                return server;
            });
        }
    }

    public class GetXAServerLoadByName : XACommand<XAServerLoad>
    {
        internal override IEnumerable<XAServerLoad> Invoke(Farm farm)
        {
            return farm.Servers.Select(element => Farm.Read<XAServerLoad>(element));
        }
    }

    public class GetXASessionByFarm : XACommand<XASession>
    {
        /// <summary>
        /// The whole farm is asked in any case.
        /// </summary>
        public GetXASessionByFarm(bool farm)
        {
        }

        internal override IEnumerable<XASession> Invoke(Farm farm)
        {
            return farm.Sessions.Select(element => Farm.Read<XASession>(element, XASession.BasicFields));
        }
    }

    public class GetXASessionByObject : XACommand<XASession>
    {
        private readonly XASession[] sessions;

        public GetXASessionByObject(XASession[] sessions)
        {
            this.sessions = sessions;
        }

        /// <summary>
        /// Every field when set, else the basic ones.
        /// </summary>
        public bool Full { get; set; }

        internal override IEnumerable<XASession> Invoke(Farm farm)
        {
            string[] fields = this.Full ? new string[0] : XASession.BasicFields;
            return this.sessions
                .Select(farm.FindSession)
                .Where(element => element != null)
                .Select(element => Farm.Read<XASession>(element, fields));
        }
    }

    public class StopXASessionByObject : XACommand<XASession>
    {
        private readonly XASession[] sessions;

        public StopXASessionByObject(XASession[] sessions)
        {
            this.sessions = sessions;
        }

        /// <summary>
        /// Removes the sessions from the farm and writes it back; none is removed if one is
        /// missing.
        /// </summary>
        internal override IEnumerable<XASession> Invoke(Farm farm)
        {
            XElement[] records = this.sessions.Select(farm.FindSession).ToArray();
            if (records.Contains(null))
            {
                throw new CmdletInvocationException("A session to stop is not in the farm.");
            }

            foreach (XElement record in records)
            {
                record.Remove();
            }

            farm.Save();
            return new XASession[0];
        }
    }
}
