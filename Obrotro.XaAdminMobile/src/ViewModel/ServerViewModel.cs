/*
 * Presents one server's model to the UI. It converts the model's nullable and enum values into
 * display strings with fallbacks, and turns the load figure into two star-sized grid lengths for a
 * used/unused bar. The constructor subscribes to the model's change notifications; each change
 * runs through the manager's UiDispatch and is raised again under the matching view-model property
 * name, and a Load change also recomputes the bar. The details command navigates the manager to
 * this page, and when the page becomes active it reports itself to the servers view model as the
 * selected server.
 */
namespace Obrotro.XaAdminMobile.ViewModel
{
    using System.ComponentModel;
    using System;
    using System.Windows;

    using Obrotro.Cmp;
    using Obrotro.XaAdminMobile.Model;
    using Obrotro.XaAdminMobile.Properties;
    using Obrotro.XenApp.Commands;

    internal class ServerViewModel :
        INotifyPropertyChanged,
        IPage
    {
        /// <summary>
        /// The load that fills the bar completely: RefreshLoad divides by this value and clamps the
        /// result, so any load at or above 10000 shows a full bar.
        /// </summary>
        const double MaxLoad = 10000;

        readonly IServerModel model;
        /// <summary>
        /// The shared manager, used here for navigation, the default back command, UiDispatch and
        /// reaching the servers view model.
        /// </summary>
        readonly ViewModelManager vmRoot;

        // The way we need to show the load information is by using the below used and unused heights.
        // We create the base height height for the used color and the difference for the unused color.
        GridLength loadUnusedHeight;
        /// <summary>
        /// Only RefreshLoad sets these two lengths, and it always makes them add up to 100 star
        /// units.
        /// </summary>
        GridLength loadUsedHeight;

        internal ServerViewModel(ViewModelManager vmMgr, IServerModel source)
        {
            // Both arguments are checked before any field is set or any subscription is made, so a
            // failed check leaves no handler attached to the model.
            if (vmMgr == null)
            {
                throw new ArgumentNullException("vmMgr");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.vmRoot = vmMgr;
            this.model = source;

            this.model.PropertyChanged += this.Model_PropertyChanged;

            // The lambda captures this instance, so running the command asks the manager to
            // navigate to this server's own details page.
            this.DisplayServerDetailsCommand = new DelegateCommand(() => this.vmRoot.NavigateToPage(this));

            // Sets the initial bar heights; without this call both lengths keep their default
            // struct value until the model first reports a Load change.
            this.RefreshLoad();
        }

        ////
        // Commands are anything that the user can invoke from the View.
        ////

        public DelegateCommand BackCommand
        {
            // Returns the manager's shared back command instead of owning one, so every page that
            // does the same runs the same command.
            get { return this.vmRoot.DefaultBackCommand; }
        }

        public DelegateCommand DisplayServerDetailsCommand { get; private set; }

        ////
        // Below are all the properties declared in the ViewModel
        ////

        public string ObrotroInstallDate
        {
            get
            {
                DateTime? obrotroInstallDate = model.ObrotroInstallDate;
                // A known date is formatted with DateTime's default current-culture format; a
                // missing date gives null.
                return obrotroInstallDate != null ? obrotroInstallDate.ToString() : null;
            }
        }

        public string ObrotroInstallPath
        {
            get { return model.ObrotroInstallPath; }
        }

        public string ObrotroProductEdition
        {
            get
            {
                ProductEdition? productEdition = model.ObrotroProductEdition;
                // A known edition shows its enum member name; a missing edition shows a localized
                // "unknown" label.
                return productEdition != null ? productEdition.Value.ToString() : Resources.ProductEditionUnknownLabel;
            }
        }

        public string ObrotroProductName
        {
            get { return model.ObrotroProductName; }
        }

        public string ObrotroServicePack
        {
            get { return model.ObrotroServicePack; }
        }
        public string ObrotroVersion
        {
            get
            {
                Version obrotroVersion = model.ObrotroVersion;
                return obrotroVersion != null ? obrotroVersion.ToString() : "0.0.0.0";
            }
        }

        public string LicenseServerName
        {
            get { return model.LicenseServerName; }
        }

        public string LicenseServerPort
        {
            get
            {
                int? licenseServerPort = model.LicenseServerPort;
                // A port of zero or less is treated like a missing port: for example, 0 gives null
                // and 8080 gives "8080".
                return (licenseServerPort != null && licenseServerPort.Value > 0) ? licenseServerPort.Value.ToString() : null;
            }
        }

        public GridLength LoadUnusedHeight
        {
            get { return this.loadUnusedHeight; }
        }

        public GridLength LoadUsedHeight
        {
            get { return this.loadUsedHeight; }
        }

        public uint Load
        {
            get { return model.Load; }
        }

        public string LogonsEnabled
        {
            get
            {
                bool? logonsEnabled = model.LogonsEnabled;
                // An unknown state shows "?"; otherwise bool.ToString gives "True" or "False".
                return (logonsEnabled != null) ? this.model.LogonsEnabled.Value.ToString() : "?";
            }
        }

        public LogOnMode LogonMode
        {
            get
            {
                return this.model.LogonMode;
            }
        }

        public string Name
        {
            get { return model.Name; }
        }

        public string OsBitness
        {
            get
            {
                bool? is64Bit = model.Is64Bit;
                // Null means the bitness is unknown. This value is raised as OsBitness when the
                // model reports an Is64Bit change.
                if (is64Bit == null)
                {
                    return Resources.OsBitnessUnknown;
                }

                return is64Bit.Value ? Resources.OsBitness64 : Resources.OsBitness32;
            }
        }

        public string OsServicePack
        {
            get { return model.OsServicePack; }
        }

        public string OsVersion
        {
            get
            {
                Version v = model.OsVersion;
                return (null != v) ? v.ToString() : "0.0.0.0";
            }
        }

        public string PowerCapManagementMode
        {
            get
            {
                // Any mode other than the three handled members, including ones added to the enum
                // later, falls through to the unknown label.
                switch (model.PowerCapManagementMode)
                {
                    case PcmMode.Drain:
                        return Resources.PcmDrain;
                    case PcmMode.DrainUntilRestart:
                        return Resources.PcmDrainUntilRestart;
                    case PcmMode.Normal:
                        return Resources.PcmNormal;
                    default:
                        return Resources.PcmUnknown;
                }
            }
        }

        public string SessionCount
        {
            get
            {
                int? sessionCount = model.SessionCount;
                // An unknown count shows "?" instead of an empty value.
                return (sessionCount != null) ? sessionCount.Value.ToString() : "?";
            }
        }

        public string ZoneName
        {
            get
            {
                return this.model.ZoneName;
            }
        }

        public ZoneElectionPreference ZoneElectionPreference
        {
            get
            {
                return this.model.ZoneElectionPreference;
            }
        }

        /// <summary>
        /// Turns Load into a fraction of MaxLoad, clamps it to the range 0 to 1, and splits 100
        /// star units between the used and unused rows. For example, a load of 2500 gives 0.25, so
        /// the rows get 25* and 75*; a load of 15000 clamps to 1, giving 100* and 0*.
        /// </summary>
        void RefreshLoad()
        {
            // Dividing by the double constant makes the division floating-point, so the unsigned
            // Load is not cut down by integer division.
            double used = this.model.Load / MaxLoad;

            if (used > 1)
            {
                used = 1;
            }

            if (used < 0)
            {
                used = 0;
            }

            this.loadUsedHeight = new GridLength(used * 100, GridUnitType.Star);
            this.loadUnusedHeight = new GridLength((1 - used) * 100, GridUnitType.Star);
        }

        /// <summary>
        /// Maps model property names to this view model's names inside a UiDispatch callback. Most
        /// names pass through unchanged, Is64Bit becomes OsBitness, and Load triggers three
        /// notifications. Any name not listed raises nothing, so a new model property needs its own
        /// branch here before bindings will see it.
        /// </summary>
        void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The event args are captured by the lambda, so the property name can be read later
            // when the dispatched callback runs.
            vmRoot.UiDispatch(() =>
                              {
                                  if (e.PropertyName == "ObrotroInstallPath")
                                  {
                                      OnPropertyChanged("ObrotroInstallPath");
                                  }
                                  else if (e.PropertyName == "ObrotroInstallDate")
                                  {
                                      OnPropertyChanged("ObrotroInstallDate");
                                  }
                                  else if (e.PropertyName == "ObrotroProductEdition")
                                  {
                                      OnPropertyChanged("ObrotroProductEdition");
                                  }
                                  else if (e.PropertyName == "ObrotroProductName")
                                  {
                                      OnPropertyChanged("ObrotroProductName");
                                  }
                                  else if (e.PropertyName == "ObrotroServicePack")
                                  {
                                      OnPropertyChanged("ObrotroServicePack");
                                  }
                                  else if (e.PropertyName == "ObrotroVersion")
                                  {
                                      OnPropertyChanged("ObrotroVersion");
                                  }
                                  else if (e.PropertyName == "Is64Bit")
                                  {
                                      // This class has no Is64Bit property; the formatted
                                      // OsBitness string is built from it, so that is the name
                                      // raised.
                                      OnPropertyChanged("OsBitness");
                                  }
                                  else if (e.PropertyName == "LicenseServerName")
                                  {
                                      OnPropertyChanged("LicenseServerName");
                                  }
                                  else if (e.PropertyName == "LicenseServerPort")
                                  {
                                      OnPropertyChanged("LicenseServerPort");
                                  }
                                  else if (e.PropertyName == "Load")
                                  {
                                      // The heights must be recomputed before the notifications
                                      // are raised; otherwise bindings would read the old lengths
                                      // when they refresh.
                                      this.RefreshLoad();
                                      OnPropertyChanged("Load");
                                      OnPropertyChanged("LoadUnusedHeight");
                                      OnPropertyChanged("LoadUsedHeight");
                                  }
                                  else if (e.PropertyName == "Name")
                                  {
                                      OnPropertyChanged("Name");
                                  }
                                  else if (e.PropertyName == "OsServicePack")
                                  {
                                      OnPropertyChanged("OsServicePack");
                                  }
                                  else if (e.PropertyName == "OsVersion")
                                  {
                                      OnPropertyChanged("OsVersion");
                                  }
                                  else if (e.PropertyName == "SessionCount")
                                  {
                                      OnPropertyChanged("SessionCount");
                                  }
                                  else if (e.PropertyName == "PowerCapManagementMode")
                                  {
                                      OnPropertyChanged("PowerCapManagementMode");
                                  }
                                  else if (e.PropertyName == "LogonsEnabled")
                                  {
                                      OnPropertyChanged("LogonsEnabled");
                                  }
                                  else if (e.PropertyName == "LogonMode")
                                  {
                                      this.OnPropertyChanged("LogonMode");
                                  }
                                  else if (e.PropertyName == "ZoneName")
                                  {
                                      OnPropertyChanged("ZoneName");
                                  }
                                  else if (e.PropertyName == "ZoneElectionPreference")
                                  {
                                      OnPropertyChanged("ZoneElectionPreference");
                                  }
                              });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checking for null means no event args are created when no handler is attached.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        ////
        // IPage member implementation
        ////

        public void NotifyActiveChanged(bool isActive)
        {
            // Only activation is handled, and deactivation does nothing. Activating this page
            // marks its server as selected in the servers list.
            if (isActive == true)
            {
                // Notify the ServersViewModel that this server is now active.
                vmRoot.ServersViewModel.NotifyServerSelected(this);
            }
        }

        public void NotifyBackButtonPressed()
        {
            // Pressing the back button on this page does the same as the shared default back
            // command.
            this.vmRoot.DefaultBackCommand.Execute();
        }

        /// <summary>
        /// Exposes the manager this page was created with, as the IPage contract asks.
        /// </summary>
        public ViewModelManager VmManager
        {
            get { return this.vmRoot; }
        }
    }
}
