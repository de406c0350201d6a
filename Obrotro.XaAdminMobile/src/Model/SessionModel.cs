using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Threading;
using Obrotro.Management.Automation;
using Obrotro.XaAdminMobile.Util;
using Obrotro.XenApp.Commands;
using Obrotro.XenApp.Sdk;
using System.Management.Automation;

namespace Obrotro.XaAdminMobile.Model
{
	/// <summary>
	/// Represents the state of a single session and reports changes to it.
	/// </summary>
	internal class SessionModel : ISessionModel, INotifyPropertyChanged
	{
        // object used to lock the sessio properties ant state
        private object stateLock = new object();

        /// <summary>
        /// Replaced as a whole by Update and never modified in place here. It is never null.
        /// </summary>
        private XASession session;
        private readonly DefaultModel modelBase;
	    private readonly SessionsModel sessionContainer;
        private readonly SessionKey key;
        /// <summary>
        /// Goes from false to true once and is never reset in this class.
        /// </summary>
        private bool isFullStateLoaded = false;
	    private SessionActionStatus sessionActionStatus;
	    private bool isLoading = false;
        /// <summary>
        /// Written only by the static constructor and only read afterwards, so all instances share
        /// it without locking.
        /// </summary>
        private static HashSet<string> SupportedProperties;
	    
        // static constructor to initialize the static collection of properties considered
        // part of the data model and supported by the client
        static SessionModel()
	    {
            // initialize the collection of supported properties for change notifications
            SupportedProperties = new HashSet<string>();

            // use reflection to get the collection of properties defined in the ISessionModel
            // type which represents the set of properties that the client understands
            Type modelType = typeof(ISessionModel);

            // get all the public instance properties on the type
            PropertyInfo[] pi = modelType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // load them into the supported properties collection
            foreach (PropertyInfo propInfo in pi)
            {
                // Only names declared directly on ISessionModel are collected, because reflection
                // on an interface does not include members of interfaces it extends.
                // FindChangedProperties reports nothing for a property absent from this set.
                SessionModel.SupportedProperties.Add(propInfo.Name);
            }
	    }

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
        /// <param name="source">The PS Session object whose state is represented.</param>
        /// <param name="modelRoot">The DefaultModel parent of this model.</param>
        /// <param name="parent">The sessions container in which this model is registered.</param>
		public SessionModel(XASession source, DefaultModel modelRoot, SessionsModel parent)
		{
            // All checks come before any assignment, so a failed check leaves no partly built
            // instance.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
		    if (modelRoot == null)
		    {
                throw new ArgumentNullException("modelRoot");
		    }
		    if (parent == null)
		    {
                throw new ArgumentNullException("parent");
		    }

            session = source;
            // The key is taken from the first session object and is not updated by later calls to
            // Update.
            key = new SessionKey(source);
            sessionContainer = parent;
            modelBase = modelRoot;
		}

		#region ISessionModel members
        /// <summary>
        /// Gets a GUID that can be used to access the session remotely.
        /// </summary>
	    public string AccessSessionGuid
	    {
            get
            {
                // Reading under the lock means the value comes from whichever session object is
                // current at that moment, never from the middle of the swap in Update. The other
                // getters follow the same rule.
                lock (stateLock)
                {
                    return session.AccessSessionGuid;
                }
            }
	    }
        /// <summary>
        /// Gets the full user name of the account who logged on to the session
        /// </summary>
        public string AccountName
	    {
            get
            {
                lock (stateLock)
                {
                    return session.AccountName;
                }
            }
	    }
	 
        /// <summary>
        /// Gets the current state of the applications running in the session.
        /// </summary>
        public SessionApplicationState? ApplicationState
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ApplicationState;
                }
            }
	    }
        /// <summary>
        /// Gets the session browser name. Can be either the assigned browser name, or the cluster master browser name.
        /// </summary>
	   public string BrowserName
	    {
            get
            {
                lock (stateLock)
                {
                    return session.BrowserName;
                }
            }
	    }

        /// <summary>
        /// Gets a string identifying the client's address as a network address.
        /// </summary>
        public string ClientAddress
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientAddress;
                }
            }
	    }
        /// <summary>
        /// Gets the client buffers, typically reported in the format "1x30480 3x4260 5x1950 6x1590 7x510 9x390 11x300 Nx230."
        /// </summary>
        public string ClientBuffers
        {
            get
            {
                lock (stateLock)
                {
                    return session.ClientBuffers;
                }
            }
        }

	    /// <summary>
        /// Gets the client build number; nullable if not available
	    /// </summary>
        public int? ClientBuildNumber
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientBuildNumber;
                }
            }
	    }
	    /// <summary>
        /// Gets the size, in megabytes, of the client cache file on local disk; nullable if not available
	    /// </summary>
        public uint? ClientCacheDisk
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientCacheDisk;
                }
            }
	    }
        /// <summary>
        /// Gets the low level client cache; nullable if not available
        /// </summary>
        public uint? ClientCacheLow
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientCacheLow;
                }
            }
	    }
        /// <summary>
        /// Gets the minimum acceptable bitmap size, in pixels, for the client cache; nullable if not available
        /// </summary>
        public uint? ClientCacheMinBitmapSize                                                 
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientCacheMinBitmapSize;
                }
            }
	    }

        /// <summary>
        /// Gets the cache size, in megabytes, of the client cache; nullable if not available
        /// </summary>
        public uint? ClientCacheSize
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientCacheSize;
                }
            }
	    }
        /// <summary>
        /// Gets the client cache, measured in the number of tiny-size bitmap entries.; nullable if not available
        /// </summary>
        public uint? ClientCacheTiny
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientCacheTiny;
                }
            }
	    }
        /// <summary>
        /// Gets the client cache, measured in the number of extra-large-size bitmap entries.; nullable if not available
        /// </summary>
        public uint? ClientCacheXms
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientCacheXms;
                }
            }
	    }
	    /// <summary>
        /// Gets the working directory from which the client was started.
	    /// </summary>
        public string ClientDirectory
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientDirectory;
                }
            }
	    }

        /// <summary>
        /// Gets the identification number assigned to the client; nullable if not available
        /// </summary>
        public uint? ClientId
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientId;
                }
            }
	    }
        /// <summary>
        /// Gets the IPv4 address of the client device.
        /// </summary>
        public string ClientIPV4
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientIPV4;
                }
            }
	    }
        /// <summary>
        /// Gets the Client name from the Winstation information.
        /// </summary>
	    public string ClientName
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientName;
                }
            }
	    }
	    /// <summary>
        /// Gets the product identification number of the client; nullable if not available
	    /// </summary>
        public int? ClientProductId
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientProductId;
                }
            }
	    }
        /// <summary>
        /// Gets the type of client.
        /// </summary>
        public string ClientType
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ClientType;
                }
            }
	    }

	    /// <summary>
        /// Gets the color depth of the session.
	    /// </summary>
        public ColorDepth ColorDepth
	    {
            get
            {
                lock (stateLock)
                {
                    // Unlike most getters, this one does not pass on null: a missing depth becomes
                    // the enum's zero value.
                    return session.ColorDepth.GetValueOrDefault();
                }
            }
	    }
        /// <summary>
        /// Gets the date and time at which the client started the connection; nullable if not available
        /// </summary>
        public DateTime? ConnectTime
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ConnectTime;
                }
            }
	    }
	    /// <summary>
        /// Gets the current Date & Time in the timezone where the farm (zone) is located; nullable if not available
	    /// </summary>
	    public DateTime? CurrentTime
        {
	        get
            {
                lock (stateLock)
                {
                    return session.CurrentTime;
                }
	        }
	    }
	    
	    /// <summary>
        /// Gets a value indicating whether DirectX is enabled for the session; nullable if not available
	    /// </summary>
        public bool? DirectXEnabled
	    {
            get
            {
                lock (stateLock)
                {
                    return session.DirectXEnabled;
                }
            }
	    }
	    /// <summary>
        /// Gets the date and time at which the client terminated the connection; nullable if not available.
	    /// </summary>
	    public DateTime? DisconnectTime
	    {
		    get
		    {
                lock (stateLock)
                {
                    return session.DisconnectTime;
                }
		    }
	    }
	    /// <summary>
        /// Gets the level of encryption, in bits, defined for the session.
	    /// </summary>
        public EncryptionLevel EncryptionLevel
        {
	        get
            {
                lock (stateLock)
                {
                    return session.EncryptionLevel;
                }
	        }
	    }
        /// <summary>
        /// Gets a value indicating whether Adobe Flash support is enabled for the session; nullable if not available
        /// </summary>
        public bool? FlashEnabled
	    {
            get
            {
                lock (stateLock)
                {
                    return session.FlashEnabled;
                }
            }
	    }
        /// <summary>
        /// Gets the horizontal dimension, in pixels, of the resolution of a client device connecting to the session; nullable if not available
        /// </summary>
        public int? HorizontalResolution
	    {
            get
            {
                lock (stateLock)
                {
                    return session.HorizontalResolution;
                }
            }
	    }
        /// <summary>
        /// Gets a value indicating whether the session data is being loaded.
        /// </summary>
	    public bool IsLoading
	    {
            get
            {
                lock (stateLock)
                {
                    return isLoading;
                }
            }
	        // The event is raised outside the lock and only when the value actually changes, so
	        // repeated sets of the same value are silent.
	        private set
	        {
	            bool isChanged = false;
                lock (stateLock)
                {
                    if (isLoading != value)
                    {
                        isLoading = value;
                        isChanged = true;
                    }
                }
	            if (isChanged)
	            {
	                OnPropertyChanged("IsLoading");
	            }
	        }
	    }
        /// <summary>
        /// Tests whether this object has currently loaded its full state.
        /// </summary>
        public bool IsFullStateLoaded
	    {
            get
            {
                lock (stateLock)
                {
                    return isFullStateLoaded;
                }
            }
	    }
        /// <summary>
        /// Gets the date and time at which the user last provided input to the session (the last time the user pressed a key or moved the mouse; nullable if not available
        /// </summary>
        public DateTime? LastInputTime
	    {
            get
            {
                lock (stateLock)
                {
                    return session.LastInputTime;
                }
            }
	    }

        /// <summary>
        /// Gets the date and time at which the user logged onto the session; nullable if not available
        /// </summary>
        public DateTime? LogOnTime
	    {
            get
            {
                lock (stateLock)
                {
                    return session.LogOnTime;
                }
            }
	    }

        /// <summary>
        /// Returns the model container for the session enumeration in which this model is registered.
        /// </summary>
	    public ISessionsModel Parent
	    {
	        // Takes no lock; it reads the sessions container from the root model.
	        get { return modelBase.Sessions; }
	    }

	    /// <summary>
        /// Gets the protocol type used to connect the session.
	    /// </summary>
        public SessionProtocolType? Protocol
	    {
            get
            {
                lock (stateLock)
                {
                    return session.Protocol;
                }
            }
	    }

	    /// <summary>
        /// Queues work on the thread pool to refresh the state of the session.
	    /// </summary>
        /// <param name="loadFullState">Indicates whether the full set of properties representing the state of the session should be
        /// refreshed. If false, then only the minimal properties such as session ID, user name and session name will be loaded.</param>
        public void Refresh(bool loadFullState)
	    {
	        // The work runs on a thread-pool thread and the method returns at once. Results arrive
	        // later through PropertyChanged raised from Update.
	        ThreadPool.QueueUserWorkItem(wi =>
	            {
	                try
	                {
                        // Both the flag and the container's load count are set before any work.
                        // This lets the finally block always undo them, whether the refresh
                        // succeeds, returns nothing or fails.
                        IsLoading = true;
                        sessionContainer.IncrementSessionLoadCount();

                        // get the PS session object
                        XASession psSession = PSSession;
                        // get the pool reference from the model container
                        RunspacePool pool = modelBase.RunspacePool;

	                    // create the session refresher
                        GetXASessionByObject refresher = new GetXASessionByObject(new XASession[] { psSession });
	                    // Targets the computer named by the root model's connection target.
	                    refresher.ComputerName = modelBase.ConnectionTarget;
                        // The same flag is passed to Update, so only a full query can mark the
                        // model as fully loaded.
                        refresher.Full = loadFullState;

	                    // execute the refresh call
                        IEnumerable<XASession> results = pool.ExecuteCommand<XASession>(refresher);

	                    // update the returned set, pulling the first object and updating it with the
	                    // new state
	                    if (results != null && results.Count() > 0)
	                    {
	                        // Only the first returned object is used. An empty or null result
	                        // leaves the current state in place and raises no events.
	                        XASession returned = results.First();
                            if (returned != null)
                            {
                                Update(returned, loadFullState);
                            }
	                    }
	                }
	                catch (InvalidRunspacePoolStateException exception)
	                {
	                    // Only these two exception kinds are traced and swallowed, and the
	                    // previous state stays in place.
	                    FTrace.Except(MethodBase.GetCurrentMethod(), exception);
	                }
	                catch (CmdletInvocationException exception)
	                {
	                    FTrace.Except(MethodBase.GetCurrentMethod(), exception);
	                }
	                finally
	                {
	                    // Counterpart of the two calls at the start. These must stay paired so the
	                    // container's count returns to its earlier value.
	                    IsLoading = false;
                        sessionContainer.DecrementSessionLoadCount();
	                }
	            });
	    }

	    /// <summary>
        /// Gets the name of the server to which the client is connected.
	    /// </summary>
        public string ServerName
	    {
            get
            {
                lock (stateLock)
                {
                    return session.ServerName;
                }
            }
	    }

        /// <summary>
        /// Gets the server buffers, typically reported in the format "1x30480 3x4260 5x1950 6x1590 7x510 9x390 11x300 Nx230."
        /// </summary>
        public string ServerBuffers
        {
            get
            {
                lock (stateLock)
                {
                    return session.ServerBuffers;
                }
            }
        }

	    /// <summary>
        /// Gets the session ID of the session; nullable if not available
	    /// </summary>
        public int? SessionId
	    {
            get
            {
                lock (stateLock)
                {
                    return session.SessionId;
                }
            }
	    }
        /// <summary>
        /// Gets or sets the last action performed on the session.
        /// </summary>
        public SessionActionStatus SessionActionStatus
        {
	        get
            {
                lock (stateLock)
                {
                    return sessionActionStatus;
                }
            }
            // Same pattern as IsLoading. This status is held apart from the session object, so it
            // survives Update replacing the session.
            set
            {
                bool bChanged = false;

                lock (stateLock)
                {
                    if (sessionActionStatus != value)
                    {
                        bChanged = true;
                        sessionActionStatus = value;
                    }
                }
                if (bChanged)
                {
                    OnPropertyChanged("SessionActionStatus");
                }
            }
        }
	    /// <summary>
        /// Gets the name of the session.
	    /// </summary>
	    public string SessionName
	    {
            get
            {
                lock (stateLock)
                {
                    return session.SessionName;
                }
            }
	    }

	    /// <summary>
        /// Gets the state of the session connection; the default state if not available
	    /// </summary>
        public SessionConnectionState State
	    {
            get
            {
                lock (stateLock)
                {
                    // As with ColorDepth, a missing state becomes the enum's zero value rather
                    // than null.
                    return session.State.GetValueOrDefault();
                }
            }
	    }

        /// <summary>
        /// Gets a value indicating whether the client device supports USB devices; nullable if not available
        /// </summary>
        public bool? UsbEnabled
	    {
            get
            {
                lock (stateLock)
                {
                    return session.UsbEnabled;
                }
            }
	    }
	    /// <summary>
        /// Gets the vertical dimension, in pixels, of the resolution of a client device connecting to the session; nullable if not available
	    /// </summary>
        public int? VerticalResolution
	    {
            get
            {
                lock (stateLock)
                {
                    return session.VerticalResolution;
                }
            }
	    }
	    /// <summary>
        /// Gets the Virtual IP of the session.
	    /// </summary>
        public string VirtualIP
	    {
            get
            {
                lock (stateLock)
                {
                    return session.VirtualIP;
                }
            }
	    }
        /// <summary>
        /// Gets whether Windows Media Player support is enabled; nullable if not available
        /// </summary>
        public bool? WmpEnabled
	    {
            get
            {
                lock (stateLock)
                {
                    return session.WmpEnabled;
                }
            }
	    }
		#endregion ISessionModel members

        /// <summary>
        /// Gets the key that uniquely identifies this session within the farm.
        /// </summary>
        internal SessionKey Key
        {
            // No lock is needed because the key is set once in the constructor.
            get { return key; }
        }

        /// <summary>
        /// Gets the underlying PowerShell XASession object.
        /// </summary>
        internal XASession PSSession
        {
            // Returns the current object itself rather than a copy. Refresh uses it to build its
            // query.
            get
            {
                lock (stateLock)
                {
                    return session;
                }
            }
        }

	    /// <summary>
	    /// Swaps in a freshly fetched session object and raises PropertyChanged for each model
	    /// property whose value differs from the previous object. A null source is ignored and
	    /// raises nothing. Once fullState has been true, IsFullStateLoaded stays true even if later
	    /// updates are partial.
	    /// </summary>
	    internal void Update(XASession source, bool fullState = false)
        {
            if (source != null)
            {
                HashSet<string> changedPropertyNames = new HashSet<string>();
                XASession oldSession;

                lock (stateLock)
                {
                    // The old object is kept only for comparison. It is never null, because the
                    // constructor rejects a null source and this method assigns only non-null
                    // ones.
                    oldSession = session;

                    // update the session
                    session = source;

                    // set a flag indicating that the session's full set of properties have been loaded
                    // but don't overwrite if it's already been set
                    if (!isFullStateLoaded)
                    {
                        if (fullState)
                        {
                            isFullStateLoaded = fullState;
                            // IsFullStateLoaded is not a property of XASession, so it has to be
                            // added here by hand. The set keeps each name only once.
                            changedPropertyNames.Add("IsFullStateLoaded");
                        }
                    }
                }

                // figure out which properties have changed
                FindChangedProperties(changedPropertyNames, oldSession, source);

                // raise the property change events
                foreach (string propName in changedPropertyNames)
                {
                    // A HashSet gives no order, so listeners must not rely on the order of these
                    // notifications.
                    OnPropertyChanged(propName);
                }
            }
        }

        /// <summary>
        /// Finds the properties that are different between the two objects. Changed properties that are not
        /// defined by the data model are ignored.
        /// </summary>
        /// <param name="changedPropertyNames">The collection that will contains the names of all changed properties.</param>
        /// <param name="old">The old target object.</param>
        /// <param name="source">The source object.</param>
        private static void FindChangedProperties(HashSet<string> changedPropertyNames, XASession old, XASession source)
        {
            // reflect on the properties found on the source type
            Type valType = source.GetType();
            PropertyInfo[] pi = valType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // Walks the source object's runtime properties, but only names also declared on
            // ISessionModel are reported. Other properties are read and then dropped.
            foreach (PropertyInfo prop in pi)
            {
                // get the property over the objects
                object oldVal = GetPropValue(old, prop.Name);
                object newVal = GetPropValue(source, prop.Name);

                // get the type of property
                Type propType = prop.PropertyType;

                // see if this is a supported model property
                if (SessionModel.SupportedProperties.Contains(prop.Name))
                {
                    // compare the values
                    if (typeof(System.String) == propType)
                    {
                        // Plain strings ignore case, so "PC1" replaced by "pc1" raises no event.
                        // Argument order does not matter because the comparison is symmetric.
                        if (!StringCompare(newVal, oldVal))
                        {
                            changedPropertyNames.Add(prop.Name);
                        }
                    }
                    else if (typeof(System.String[]) == propType)
                    {
                        // Array elements are compared ordinally and with case, unlike single
                        // strings. {"a","b"} against {"a","B"} counts as a change, a different
                        // length always does, and two null arrays count as equal.
                        if (!StringArrayCompare(oldVal, newVal))
                        {
                            changedPropertyNames.Add(prop.Name);
                        }
                    }
                    else
                    {
                        // For boxed value types and nullables this compares values. For a
                        // reference type that does not override Equals it compares identity, so a
                        // new instance from each refresh is reported as changed even when its
                        // contents match.
                        if (!DefaultCompare(oldVal, newVal))
                        {
                            changedPropertyNames.Add(prop.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The name must exist on src's runtime type; otherwise GetProperty returns null and this
        /// call throws. It also runs the property getter, including for properties outside the
        /// model.
        /// </summary>
        private static object GetPropValue(object src, string propName)
        {
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }

        private static bool StringCompare(object lhs, object rhs)
        {
            // Both arguments must be strings or null. Two nulls are equal and one null is unequal.
            return String.Equals((string)lhs, (string)rhs, StringComparison.OrdinalIgnoreCase); 
        }

        private static bool StringArrayCompare(object lhs, object rhs)
        {
            if (lhs != null && rhs != null)
            {
                string[] lString = (string[]) lhs;
                string[] rString = (string[]) rhs;

                if (lString.Length != rString.Length)
                {
                    return false;
                }
                for (int i = 0 ; i < lString.Length; i++)
                {
                    if (!String.Equals(lString[i], rString[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            else if (lhs == null && rhs == null)
            {
                return true;
            }
            return false;
        }
        private static bool DefaultCompare(object lhs, object rhs)
        {
            if (lhs != null && rhs != null)
            {
                // Equals is taken from the type of the first argument, which is the old value.
                return lhs.Equals(rhs);
            }
            else if (lhs == null && rhs == null)
            {
                return true;
            }
            return false;
        }

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Runs on whichever thread changed the state, including the thread-pool thread used by
            // Refresh.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
