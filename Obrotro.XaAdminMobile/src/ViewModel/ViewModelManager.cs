/*
 * Builds and owns the viewmodels for the servers, sessions, settings and add-server screens,
 * giving each the matching part of the model. It also holds the navigation object that decides
 * which pages show. Navigation starts as phone navigation and is converted whenever the device
 * form factor changes, and the page-changed subscription moves to the new object. After each
 * navigation step or conversion, the hardware back-button target is copied to the app's
 * synchroniser. UiDispatch runs work on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Cmp;
using Obrotro.XaAdminMobile;
using Obrotro.XaAdminMobile.Model;
using Obrotro.XaAdminMobile.Util;
using Obrotro.XenApp.Sdk;

namespace Obrotro.XaAdminMobile.ViewModel
{
	/// <summary>
	/// Root object for all data bound OM.
	/// </summary>
	internal class ViewModelManager : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing event for the public PageChanged, which re-raises the active navigation's page
		/// changes.
		/// </summary>
		private event EventHandler pageChanged;
		private readonly App theApp;
		private readonly IModelBase modelBase;
		private readonly ServersViewModel serversVm;
		private readonly SessionsViewModel sessionsVm;
		private readonly SettingsViewModel settingsVm;
		private readonly AddServerViewModel addServerVm;
		private readonly NavToolbarViewModel masterNavigationVm;
		private INavigation activeNavigation;
		/// <summary>
		/// One delegate instance, detached from the old navigation and attached to the new one
		/// whenever the layout changes.
		/// </summary>
		private EventHandler pageChangedHandler;

		#region Constructors

		/// <summary>
		/// ViewModelManager constructor.
		/// </summary>
		/// <param name="app">Application root. Required.</param>
		/// <param name="modelSource">Model object source. Required.</param>
		public ViewModelManager(App app, IModelBase modelSource)
		{
			if (app == null)
			{
				throw new ArgumentNullException("app");
			}

			if (modelSource == null)
			{
				throw new ArgumentNullException("modelSource");
			}

			this.theApp = app;
			this.modelBase = modelSource;

			// Created before any navigation exists, so the first subscription below uses this same
			// instance.
			this.pageChangedHandler = new EventHandler(this.ActiveNavigation_PageChanged);

			#region Create viewmodels for content

			// The toolbar and page viewmodels are created before navigation, which is given the
			// sessions viewmodel when it is built.
			this.masterNavigationVm = new NavToolbarViewModel(this);

			#region Servers menu-page
			this.serversVm = new ServersViewModel(this, this.modelBase.Servers);
			#endregion

			#region Sessions menu-page
			this.sessionsVm = new SessionsViewModel(this, this.modelBase.Sessions);
			#endregion

			#region Settings menu-page
			this.settingsVm = new SettingsViewModel(this, this.modelBase);
			#endregion

			#region AddServer action-sheet
			this.addServerVm = new AddServerViewModel(this, this.modelBase.ServerConfig);
			#endregion

			#endregion

			//
			// Create the active navigation
			//

			this.activeNavigation = new PhoneNavigation(this, this.sessionsVm);
			this.activeNavigation.PageChanged += this.pageChangedHandler;

			//
			// Create global commands
			//

			Action backAction = () =>
			{
				// The back-button target is refreshed after navigating, so it matches the page now
				// shown.
				this.activeNavigation.NavigateBack();
				this.RefreshButtonRedirection();
			};

			this.DefaultBackCommand = new DelegateCommand(backAction);

			//
			// Listen for form factor changes
			//

			this.theApp.CmpWpfApi.Input.ButtonPressed += this.CmpInput_ButtonPressed;

			// Only FormFactor changes matter; other layout properties are ignored in the handler.
			this.theApp.CmpWpfApi.LayoutTracker.PropertyChanged += this.LayoutTracker_PropertyChanged;

			//
			// Complete initialization to start app processing
			//
			this.UpdateLayout();
		}

		#endregion

		#region Globally accessible viewmodels

		/// <summary>
		/// App root.
		/// </summary>
		public App App
		{
			get
			{
				return this.theApp;
			}
		}

		public DelegateCommand DefaultBackCommand
		{
			get;
			private set;
		}

		public INavigation ActiveNavigation
		{
			get
			{
				return this.activeNavigation;
			}
		}

		public event EventHandler PageChanged
		{
			add
			{
				this.pageChanged += value;
			}

			remove
			{
				this.pageChanged -= value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public NavToolbarViewModel NavToolbarViewModel
		{
			get
			{
				return this.masterNavigationVm;
			}
		}

		public void NavigateToPage(IPage target)
		{
			this.activeNavigation.NavigateForward(target);
			// Same refresh as in the back command, so forward and back navigation both keep the
			// hardware back button pointing at the current target.
			this.RefreshButtonRedirection();
		}

		public AddServerViewModel AddServerViewModel
		{
			get
			{
				return this.addServerVm;
			}
		}

		public ServersViewModel ServersViewModel
		{
			get
			{
				return this.serversVm;
			}
		}

		public SessionsViewModel SessionsViewModel
		{
			get
			{
				return this.sessionsVm;
			}
		}

		public SettingsViewModel SettingsViewModel
		{
			get
			{
				return this.settingsVm;
			}
		}

		#endregion

		#region Utility helpers

		/// <summary>
		/// Assert that main UI thread is causing this call.
		/// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
		public void AssertUiThread()
		{
			// This body runs only in DEBUG builds; elsewhere every call to the method is removed.
			Thread active = Thread.CurrentThread;
			Thread dispatch = this.theApp.Dispatcher.Thread;
		}

		/// <summary>
		/// UI-thread dispatch
		/// </summary>
		/// <param name="action">Action to pass to UI thread.</param>
		public void UiDispatch(Action action)
		{
			if (action != null)
			{
				// Check if we are already on right thread and force synchronous call if so
				if (Thread.CurrentThread == this.theApp.Dispatcher.Thread)
				{
					action();
				}
				else
				{
					// Off the UI thread the action is queued and this returns at once, so callers
					// cannot assume it has run.
					this.theApp.Dispatcher.BeginInvoke(action);
				}
			}
		}

		#endregion
		
		#region Private members

		private void CmpInput_ButtonPressed(object sender, ButtonPressedArgs e)
		{
			if (e.Button == ButtonId.Back)
			{
				// Only the Back button is forwarded to navigation; other buttons are ignored.
				this.activeNavigation.NotifyButtonPressed(e.Button);
			}
		}

		private void LayoutTracker_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// we only care about the FormFactor property
			if (e.PropertyName == "FormFactor")
			{
				this.UpdateLayout();
			}
		}

		private void UpdateLayout()
		{
			DeviceType formFactor = this.theApp.CmpWpfApi.LayoutTracker.FormFactor;

			// Any form factor other than Phone, including an unknown one, gets the tablet layout.
			NavigationLayout newLayout = NavigationLayout.Tablet;

			if (DeviceType.Phone == formFactor)
			{
				newLayout = NavigationLayout.Phone;
			}

			// Convert may return the current object when the layout already matches; the reference
			// check below then skips all rewiring and notifications.
			INavigation newNavigation = this.activeNavigation.Convert(newLayout);

			if (!object.ReferenceEquals(newNavigation, this.activeNavigation))
			{
				// Detached before the swap, so the old navigation no longer raises this manager's
				// PageChanged.
				this.activeNavigation.PageChanged -= this.pageChangedHandler;
				this.activeNavigation = newNavigation;
				this.activeNavigation.PageChanged += this.pageChangedHandler;

				this.OnPropertyChanged("ActiveNavigation");

				// Update back button wiring
				this.RefreshButtonRedirection();
			}
		}

		private void ActiveNavigation_PageChanged(object sender, EventArgs e)
		{
			// Raised with this manager as sender; the navigation's own sender is dropped.
			this.pageChanged.Raise(this, e);
		}

		private void RefreshButtonRedirection()
		{
			this.theApp.CmpSynchroniser.BackButtonTarget = this.activeNavigation.BackButtonTarget;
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
