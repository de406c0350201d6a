/*
 * Supplies a fixed in-memory implementation of IServerModel whose constructor fills most
 * properties with sample values, so code that consumes a server model can run without a live
 * server. Every member is an auto-property with a public setter, so callers may overwrite any
 * sample value after construction. No member reads another, and no call order is required.
 */
namespace Obrotro.XaAdminMobile.Model.Test
{
    using System;
    using System.ComponentModel;
    using Obrotro.XenApp.Commands;

    /// <summary>
    /// Model for the server.
    /// </summary>
    internal class TestServerModel : IServerModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestServerModel" /> class.
        /// </summary>
        internal TestServerModel()
        {
            // LogonsEnabled true and LogonMode AllowLogOns are set together so the two logon
            // properties agree; assigning one later leaves the other unchanged.
            this.LogonsEnabled = true;
            this.LogonMode = LogOnMode.AllowLogOns;
            this.PowerCapManagementMode = PcmMode.NotApplicable;
            this.ObrotroProductName = "Obrotro Presentation Server";
            this.ObrotroVersion = new Version(6, 5, 6682);
            this.ObrotroServicePack = "0";
            this.ObrotroProductEdition = ProductEdition.EnterpriseEdition;
            this.ObrotroInstallPath = @"C:\Program Files (x86)\Obrotro\";
            // No DateTimeKind argument is passed, so this value has Unspecified kind and zero
            // milliseconds.
            this.ObrotroInstallDate = new DateTime(2011, 8, 9, 11, 8, 42, 0);
            this.OsVersion = new Version(6, 1, 7601);
            this.OsServicePack = "Service Pack 1";
            this.Is64Bit = true;
            this.LicenseServerName = "licenseserver.example";
            this.LicenseServerPort = 27000;
            this.ZoneName = "Default Zone";
            this.ZoneElectionPreference = ZoneElectionPreference.DefaultPreference;
        }

        /// <summary>
        /// Declared nullable so a model lacking this data can report null, although this
        /// constructor always assigns it.
        /// </summary>
        public DateTime? ObrotroInstallDate
        {
            get;
            set;
        }

        public string ObrotroInstallPath
        {
            get;
            set;
        }

        public ProductEdition? ObrotroProductEdition
        {
            get;
            set;
        }

        public string ObrotroProductName
        {
            get;
            set;
        }

        public string ObrotroServicePack
        {
            get;
            set;
        }

        public Version ObrotroVersion
        {
            get;
            set;
        }

        public bool? Is64Bit
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor never sets this, so it stays null until assigned; the same holds for
        /// IPAddresses, IsSpoolerHealthy, Name, RdpPortNumber and SessionCount.
        /// </summary>
        public int? IcaPortNumber
        {
            get;
            set;
        }

        public string[] IPAddresses
        {
            get;
            set;
        }

        public bool? IsSpoolerHealthy
        {
            get;
            set;
        }

        public string LicenseServerName
        {
            get;
            set;
        }

        public int? LicenseServerPort
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike most properties this one is not nullable, and since the constructor does not set
        /// it, it starts at zero.
        /// </summary>
        public uint Load
        {
            get;
            set;
        }

        public bool? LogonsEnabled
        {
            get;
            set;
        }

        public LogOnMode LogonMode
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string OsServicePack
        {
            get;
            set;
        }

        public Version OsVersion
        {
            get;
            set;
        }

        public PcmMode PowerCapManagementMode
        {
            get;
            set;
        }

        public int? RdpPortNumber
        {
            get;
            set;
        }

        public int? SessionCount
        {
            get;
            set;
        }

        public ZoneElectionPreference ZoneElectionPreference
        {
            get;
            set;
        }

        public string ZoneName
        {
            get;
            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
