/*
 * Stands in for the live servers model with two fixed servers and no background work: it never
 * reports loading or an error, and Refresh does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obrotro.XaAdminMobile;

namespace Obrotro.XaAdminMobile.Model.Test
{
	internal class TestServersModel : IServersModel, INotifyPropertyChanged
	{
		private List<IServerModel> servers;

		internal TestServersModel()
		{
			servers = new List<IServerModel>();
			this.servers.Add(new TestServerModel() { Name = "XENAPPTEST1", SessionCount = 6, Load = 2689 });
			this.servers.Add(new TestServerModel() { Name = "XENAPPTEST2", SessionCount = 4, Load = 1349 });
		}

		#region IServersModel implementation

		public event EventHandler<ServersChangedArgs> ServersChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsLoading
		{
			get
			{
				return false;
			}
		}

		public string LastLoadError 
		{ 
			get
			{
				return null;
			}
		}

		public void Refresh()
		{
		}

		public List<IServerModel> Servers
		{
			get
			{
				// Returns the internal list itself rather than a copy, so a caller that modifies
				// it changes what later reads see.
				return this.servers;
			}
		}
		#endregion

		#region Private members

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
