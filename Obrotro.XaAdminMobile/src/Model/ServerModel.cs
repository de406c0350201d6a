/*
 * Holds one server's data for display, built either from a full server record or from a load
 * reading alone, and refreshed later by Update and UpdateLoad. Detail properties read through the
 * stored record and return null, or an Unknown enum value, while no record has been supplied; Load
 * lives in its own field. Each update compares the incoming values with the held ones under
 * stateLock, swaps in the new data, and raises PropertyChanged for each property that differed
 * after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obrotro.XenApp.Commands;

namespace Obrotro.XaAdminMobile.Model
{
    internal class ServerModel : IServerModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Set once at construction; Name returns this value even after Update supplies a record
        /// with a different server name.
        /// </summary>
        private readonly string serverName;
        /// <summary>
        /// Set only by the load constructor and UpdateLoad, so a model built from a full record
        /// reports 0 until its first UpdateLoad.
        /// </summary>
        private uint loadIndex;
        /// <summary>
        /// Guards both xaServer and loadIndex; every getter and both update methods take it, so a
        /// reader never sees a record half replaced.
        /// </summary>
        private object stateLock = new object();
        /// <summary>
        /// Stays null for a model built from a load reading until Update is called; the null checks
        /// in every record-backed getter depend on this.
        /// </summary>
        private XAServer xaServer;

        internal ServerModel(XAServer source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            this.serverName = source.ServerName;
            this.xaServer = source;
        }

        /// <summary>
        /// Leaves xaServer null, so all record-backed properties read as null or Unknown until
        /// Update supplies a record.
        /// </summary>
        internal ServerModel(XAServerLoad load)
        {
            if (load == null)
                throw new ArgumentNullException("load");

            this.serverName = load.ServerName;
            this.loadIndex = load.Load;
        }

        public DateTime? ObrotroInstallDate
        {
            // The cast to DateTime? gives the conditional a common type with null; the same
            // pattern recurs for each value-typed property below.
            get { lock (this.stateLock) return this.xaServer == null ? null : (DateTime?)this.xaServer.ObrotroInstallDate; }
        }

        public string ObrotroInstallPath
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.ObrotroInstallPath; }
        }

        public ProductEdition? ObrotroProductEdition
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (ProductEdition?)this.xaServer.ObrotroEdition; }
        }

        public string ObrotroProductName
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.ObrotroProductName; }
        }

        public string ObrotroServicePack
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.ObrotroServicePack; }
        }

        public Version ObrotroVersion
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.ObrotroVersion; }
        }

        public bool? Is64Bit
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (bool?)this.xaServer.Is64Bit; }
        }

        public int? IcaPortNumber
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (int?)this.xaServer.IcaPortNumber; }
        }

        public string[] IPAddresses
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.IPAddresses; }
        }

        public bool? IsSpoolerHealthy
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (bool?)this.xaServer.IsSpoolerHealthy; }
        }

        public string LicenseServerName
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.LicenseServerName; }
        }

        public int? LicenseServerPort
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (int?)this.xaServer.LicenseServerPortNumber; }
        }

        public uint Load
        {
            get { lock (this.stateLock) return this.loadIndex; }
        }

        public bool? LogonsEnabled
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (bool?)this.xaServer.LogOnsEnabled; }
        }

        public LogOnMode LogonMode
        {
            get
            {
                lock (this.stateLock)
                {
                    // Falls back to LogOnMode.Unknown instead of null, so consumers always get a
                    // defined enum value; a model built only from a load reading returns Unknown
                    // here.
                    LogOnMode? value = null;
                    if (this.xaServer != null)
                        value = this.xaServer.LogOnMode;
                    if (value == null)
                        value = LogOnMode.Unknown;
                    return value.Value;
                }
            }
        }

        public string Name
        {
            get { lock (this.stateLock) return this.serverName; }
        }

        public string OsServicePack
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.OSServicePack; }
        }

        public Version OsVersion
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.OSVersion; }
        }

        public PcmMode PowerCapManagementMode
        {
            get
            {
                lock (this.stateLock)
                {
                    // Same fallback as LogonMode: PcmMode.Unknown when no record is held.
                    PcmMode? value = null;
                    if (this.xaServer != null)
                        value = this.xaServer.PcmMode;
                    if (value == null)
                        value = PcmMode.Unknown;
                    return value.Value;
                }
            }
        }

        public int? RdpPortNumber
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (int?)this.xaServer.RdpPortNumber; }
        }

        public int? SessionCount
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : (int?)this.xaServer.SessionCount; }
        }

        public ZoneElectionPreference ZoneElectionPreference
        {
            get
            {
                lock (this.stateLock)
                {
                    // Same fallback: ZoneElectionPreference.Unknown when no record is held.
                    ZoneElectionPreference? value = null;
                    if (this.xaServer != null)
                        value = this.xaServer.ElectionPreference;
                    if (value == null)
                        value = ZoneElectionPreference.Unknown;
                    return value.Value;
                }
            }
        }

        public string ZoneName
        {
            get { lock (this.stateLock) return this.xaServer == null ? null : this.xaServer.ZoneName; }
        }

        /// <summary>
        /// When no record was held before, the leading null test makes every property count as
        /// changed, so the first call reports all of them; later calls report only those that
        /// differ.
        /// </summary>
        internal void Update(XAServer source)
        {
            // A set, so each property name is queued at most once per call.
            HashSet<string> properties = new HashSet<string>();
            lock (this.stateLock)
            {
                if (this.xaServer == null ||
                    this.xaServer.ObrotroInstallDate != source.ObrotroInstallDate)
                {
                    properties.Add("ObrotroInstallDate");
                }

                // Text fields compare with OrdinalIgnoreCase, so a case-only change such as a path
                // going from upper to lower case raises nothing, yet the new casing is still
                // stored and returned by the getter.
                if (this.xaServer == null ||
                    !string.Equals(this.xaServer.ObrotroInstallPath, source.ObrotroInstallPath, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("ObrotroInstallPath");
                }

                if (this.xaServer == null ||
                    this.xaServer.ObrotroEdition != source.ObrotroEdition)
                {
                    properties.Add("ObrotroProductEdition");
                }

                if (this.xaServer == null ||
                    !string.Equals(this.xaServer.ObrotroProductName, source.ObrotroProductName, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("ObrotroProductName");
                }

                if (this.xaServer == null ||
                    !string.Equals(this.xaServer.ObrotroServicePack, source.ObrotroServicePack, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("ObrotroServicePack");
                }

                // Version defines value-based equality operators, so two distinct Version objects
                // with the same numbers count as unchanged.
                if (this.xaServer == null ||
                    this.xaServer.ObrotroVersion != source.ObrotroVersion)
                {
                    properties.Add("ObrotroVersion");
                }

                if (this.xaServer == null ||
                    this.xaServer.Is64Bit != source.Is64Bit)
                {
                    properties.Add("Is64Bit");
                }

                if (this.xaServer == null ||
                    this.xaServer.IcaPortNumber != source.IcaPortNumber)
                {
                    properties.Add("IcaPortNumber");
                }

                // Resolves to the private string[] overload below rather than object.Equals, so
                // the arrays are compared element by element instead of by reference.
                if (this.xaServer == null ||
                    !Equals(this.xaServer.IPAddresses, source.IPAddresses))
                {
                    properties.Add("IPAddresses");
                }

                if (this.xaServer == null ||
                    this.xaServer.IsSpoolerHealthy != source.IsSpoolerHealthy)
                {
                    properties.Add("IsSpoolerHealthy");
                }

                if (this.xaServer == null ||
                    !string.Equals(this.xaServer.LicenseServerName, source.LicenseServerName, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("LicenseServerName");
                }

                if (this.xaServer == null ||
                    this.xaServer.LicenseServerPortNumber != source.LicenseServerPortNumber)
                {
                    // The name raised is the model's property LicenseServerPort, not the record's
                    // LicenseServerPortNumber; raised names must match the getters for listeners
                    // to refresh the right value.
                    properties.Add("LicenseServerPort");
                }

                if (this.xaServer == null ||
                    this.xaServer.LogOnsEnabled != source.LogOnsEnabled)
                {
                    properties.Add("LogonsEnabled");
                }

                if (this.xaServer == null ||
                    this.xaServer.LogOnMode != source.LogOnMode)
                {
                    properties.Add("LogonMode");
                }

                // Compares with the name captured at construction, not with the previous record's
                // name.
                if (this.xaServer == null ||
                    !string.Equals(this.serverName, source.ServerName, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("Name");
                }

                if (this.xaServer == null ||
                    !string.Equals(this.xaServer.OSServicePack, source.OSServicePack, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("OsServicePack");
                }

                if (this.xaServer == null ||
                    this.xaServer.OSVersion != source.OSVersion)
                {
                    properties.Add("OsVersion");
                }

                if (this.xaServer == null ||
                    this.xaServer.PcmMode != source.PcmMode)
                {
                    properties.Add("PowerCapManagementMode");
                }

                if (this.xaServer == null ||
                    this.xaServer.RdpPortNumber != source.RdpPortNumber)
                {
                    properties.Add("RdpPortNumber");
                }

                if (this.xaServer == null ||
                    this.xaServer.SessionCount != source.SessionCount)
                {
                    properties.Add("SessionCount");
                }

                if (this.xaServer == null ||
                    this.xaServer.ElectionPreference != source.ElectionPreference)
                {
                    properties.Add("ZoneElectionPreference");
                }

                if (this.xaServer == null ||
                    !string.Equals(this.xaServer.ZoneName, source.ZoneName, StringComparison.OrdinalIgnoreCase))
                {
                    properties.Add("ZoneName");
                }

                // Replaced only after all comparisons, so every test above reads the previous
                // record; the reference itself is stored.
                this.xaServer = source;
            }

            // Raised after the lock is released, so handlers run without holding stateLock.
            // Enumeration follows the set's order, which need not match the order of the checks.
            foreach (string property in properties)
            {
                this.OnPropertyChanged(property);
            }
        }

        /// <summary>
        /// Treats two null arrays as equal and compares elements in position order with
        /// OrdinalIgnoreCase, so a reordered list of the same addresses counts as changed.
        /// </summary>
        private static bool Equals(string[] lhs, string[] rhs)
        {
            if (lhs == null && rhs == null)
                return true;

            // A null on one side only, or a length mismatch, is unequal before any element is
            // read; for example, two entries against three returns false at once.
            if (lhs == null || rhs == null || lhs.Length != rhs.Length)
                return false;

            for (int i = 0; i < lhs.Length; ++i)
            {
                // Returns at the first mismatch; the elements "a" and "A" match under this
                // comparison.
                if (!string.Equals(lhs[i], rhs[i], StringComparison.OrdinalIgnoreCase))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Touches only loadIndex, so a load reading never changes the record-backed properties or
        /// raises their notifications.
        /// </summary>
        internal void UpdateLoad(XAServerLoad load)
        {
            bool changed = false;
            lock (this.stateLock)
            {
                // The comparison and the write share one lock so a concurrent UpdateLoad cannot
                // interleave between them; a reading equal to the stored value raises nothing.
                if (this.loadIndex != load.Load)
                {
                    changed = true;
                    this.loadIndex = load.Load;
                }
            }

            // The event is raised outside the lock, as in Update.
            if (changed)
                this.OnPropertyChanged("Load");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing is raised when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
