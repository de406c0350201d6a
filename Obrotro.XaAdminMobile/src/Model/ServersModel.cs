/*
 * Keeps a set of XenApp server models, keyed by name without regard to case, in step with a remote
 * farm. It does this by running two PowerShell queries on thread-pool threads through the runspace
 * pool that DefaultModel shares. The core-state query adds, updates and removes servers and
 * records any load error, while the load query only adds or updates. Both queries share stateLock
 * for the dictionary and the error text, and a lock-free counter drives IsLoading. ServersChanged
 * and PropertyChanged fire on the worker thread that made the change, not on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Threading;
using Obrotro.Management.Automation;
using Obrotro.XaAdminMobile;
using Obrotro.XaAdminMobile.Util;
using Obrotro.XenApp.Commands;
using Obrotro.XenApp.Sdk;

namespace Obrotro.XaAdminMobile.Model
{
	internal class ServersModel : IServersModel, INotifyPropertyChanged
	{
		private readonly DefaultModel modelBase;
		/// <summary>
		/// Keys compare ordinally and ignore case, so "SRV1" and "srv1" map to one ServerModel; the
		/// removal set below reuses this comparer.
		/// </summary>
		private Dictionary<string, ServerModel> servers = new Dictionary<string, ServerModel>(StringComparer.OrdinalIgnoreCase);
		private object stateLock = new object();
		/// <summary>
		/// Number of refresh work items currently running; it is read and changed only through
		/// Interlocked.
		/// </summary>
		private long loadingCount;
		private string lastLoadError;

		#region Constructors

		internal ServersModel(DefaultModel modelRoot)
		{
			if (modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}

			this.modelBase = modelRoot;

			// Loading starts as soon as the model is built; both queries are queued before the
			// constructor returns.
			this.Refresh();
		}

		#endregion

		#region Public members

		public event EventHandler<ServersChangedArgs> ServersChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsLoading
		{
			get
			{
				// True while at least one queued query has not yet finished.
				return 0 < Interlocked.Read(ref this.loadingCount);
			}
		}

		public string LastLoadError
		{
			get
			{
				lock (this.stateLock)
				{
					return this.lastLoadError;
				}
			}

			private set
			{
				// The comparison runs under the lock, but the notification is raised after the
				// lock is released, so handlers never run while stateLock is held.
				bool changed = false;
				lock (this.stateLock)
				{
					if (!object.Equals(value, this.lastLoadError))
					{
						changed = true;
						this.lastLoadError = value;
					}
				}

                if (changed)
                {
                    this.OnPropertyChanged("LastLoadError");
                }
			}
		}

		public void Refresh()
		{
			// The two queries run independently and either may finish first; if load data arrives
			// first it creates the ServerModel, and the later core-state result updates that same
			// entry.
			this.RefreshCoreServerState();
			this.RefreshServerLoad();
		}

		public List<IServerModel> Servers
		{
			get
			{
				lock (this.stateLock)
				{
					// Returns a copy taken under the lock, so callers can enumerate it while
					// workers change the dictionary.
					return new List<IServerModel>(servers.Values);
				}
			}
		}
		#endregion

		#region Private members

		private void IncrementLoading()
		{
			// Fires IsLoading only on the 0-to-1 transition; with both queries queued the count
			// goes 1 (event), 2, then back to 1 and 0 (event).
			if (1 == Interlocked.Increment(ref this.loadingCount))
			{
				this.OnPropertyChanged("IsLoading");
			}
		}

		private void DecrementLoading()
		{
			if (0 == Interlocked.Decrement(ref this.loadingCount))
			{
				this.OnPropertyChanged("IsLoading");
			}
		}

		private void RefreshCoreServerState()
		{
			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					this.IncrementLoading();

					// Cleared at the start of each core refresh, so an old error disappears once a
					// new attempt begins; the load query never sets or clears it.
					this.LastLoadError = null;

					var getXaServer = new GetXAServerByName()
					{
						ComputerName = this.modelBase.ConnectionTarget,
						Full = true,
					};

					var serverViews = this.modelBase.RunspacePool.ExecuteCommand(getXaServer);
					this.UpdateCoreStateForServers(serverViews);
				}
				catch (InvalidRunspacePoolStateException e)
				{
					FTrace.Except(System.Reflection.MethodBase.GetCurrentMethod(), e);
					// Runspace-pool and cmdlet failures are logged and shown through
					// LastLoadError; any other exception is logged and rethrown on the worker
					// thread.
					this.LastLoadError = e.Message;
				}
				catch (CmdletInvocationException e)
				{
					FTrace.Except(System.Reflection.MethodBase.GetCurrentMethod(), e);
					this.LastLoadError = e.Message;
				}
				catch (Exception e)
				{
					FTrace.Except(System.Reflection.MethodBase.GetCurrentMethod(), e);
					throw;
				}
				finally
				{
					// Runs on every path, including the rethrow, so each increment is matched by a
					// decrement.
					this.DecrementLoading();
				}
			});
		}

		private void RefreshServerLoad()
		{
			ThreadPool.QueueUserWorkItem((o) =>
			{
				try
				{
					this.IncrementLoading();

					var getXaLoad = new GetXAServerLoadByName()
					{
						ComputerName = this.modelBase.ConnectionTarget,
					};

					var serverLoads = this.modelBase.RunspacePool.ExecuteCommand(getXaLoad);
					this.UpdateLoadForServers(serverLoads);
				}
				catch (InvalidRunspacePoolStateException e)
				{
					// Load failures are only logged and leave LastLoadError unchanged.
					FTrace.Except(System.Reflection.MethodBase.GetCurrentMethod(), e);
				}
				catch (CmdletInvocationException e)
				{
					FTrace.Except(System.Reflection.MethodBase.GetCurrentMethod(), e);
				}
				catch (Exception e)
				{
					FTrace.Except(System.Reflection.MethodBase.GetCurrentMethod(), e);
					throw;
				}
				finally
				{
					this.DecrementLoading();
				}
			});
		}

		private void UpdateCoreStateForServers(IEnumerable<XAServer> source)
		{
			if (source == null)
			{
				return;
			}

			var added = new List<IServerModel>();
			var removed = new List<IServerModel>();

			var toUpdate = new List<Tuple<ServerModel, XAServer>>();

			lock (this.stateLock)
			{
				// Starts with every known name and strikes off each name seen in the result;
				// whatever remains was not reported and is removed.
				var removeSet = new HashSet<string>(this.servers.Keys, this.servers.Comparer);

				foreach (var server in source)
				{
					removeSet.Remove(server.ServerName);

					// A name repeated in the source is added on first sight and queued for Update
					// on the second.
					if (this.servers.ContainsKey(server.ServerName))
					{
						var known = this.servers[server.ServerName];
						toUpdate.Add(new Tuple<ServerModel, XAServer>(known, server));
					}
					else
					{
						var newServer = new ServerModel(server);
						this.servers[server.ServerName] = newServer;
						added.Add(newServer);
					}
				}

				foreach (string unknown in removeSet)
				{
					var serverToRemove = this.servers[unknown];
					removed.Add(serverToRemove);
					this.servers.Remove(unknown);
				}
			}

			// Existing entries are updated after the lock is released, so stateLock is held only
			// while the dictionary changes.
			foreach (var updateItem in toUpdate)
			{
				updateItem.Item1.Update(updateItem.Item2);
			}


			// No event is raised when the set of names is unchanged, even if existing servers were
			// updated.
			if ((0 < added.Count) || (0 < removed.Count))
			{
				var args = new ServersChangedArgs(added, removed);
				this.ServersChanged.Raise(this, args);
			}
		}

		private void UpdateLoadForServers(IEnumerable<XAServerLoad> source)
		{
			// A null result leaves the dictionary untouched.
			if (source == null)
			{
				return;
			}

			var added = new List<IServerModel>();

			var toUpdate = new List<Tuple<ServerModel, XAServerLoad>>();

			lock (this.stateLock)
			{
				// Unlike the core-state path, servers missing from the load result are kept.
				foreach (var server in source)
				{
					if (this.servers.ContainsKey(server.ServerName))
					{
						toUpdate.Add(new Tuple<ServerModel, XAServerLoad>(this.servers[server.ServerName], server));
					}
					else
					{
						var newServer = new ServerModel(server);
						this.servers[server.ServerName] = newServer;
						added.Add(newServer);
					}
				}
			}

			foreach (var updateItem in toUpdate)
			{
				updateItem.Item1.UpdateLoad(updateItem.Item2);
			}


			if (0 < added.Count)
			{
				// The removed list is null here because this path never removes servers.
				var args = new ServersChangedArgs(added, null);
				this.ServersChanged.Raise(this, args);
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
