/*
 * Code-behind for the sessions screen that moves keyboard focus in response to its viewmodel and
 * to the user. It subscribes to SetSearchFocus on whichever SessionsViewModel is the current
 * DataContext. When Return is pressed, it shifts focus to the visible result list before asking
 * the viewmodel to search.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Obrotro.XaAdminMobile.ViewModel;

namespace Obrotro.XaAdminMobile.ViewCommon
{
	public partial class SessionsView : UserControl
	{
		private SessionsViewModel vm = null;

		public SessionsView()
		{
			InitializeComponent();
			this.DataContextChanged += this.SessionsView_DataContextChanged;
		}

		private void SessionsView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Detaches from the previous viewmodel first, so a replaced DataContext no longer
			// steers focus here.
			if (this.vm != null)
			{
				this.vm.SetSearchFocus -= this.ViewModel_SetSearchFocus;
			}

			// A DataContext of any other type leaves vm null, and Return then does nothing.
			this.vm = e.NewValue as SessionsViewModel;

			if (this.vm != null)
			{
				this.vm.SetSearchFocus += this.ViewModel_SetSearchFocus;
			}
		}

		private void ViewModel_SetSearchFocus(object sender, EventArgs e)
		{
			if (!this.searchInput.IsKeyboardFocusWithin)
			{
				this.searchInput.Focus();
			}
		}
				

		private void SearchInputTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue is bool && (bool)e.NewValue == true)
			{
				if (!this.searchInput.IsKeyboardFocusWithin)
				{
					this.searchInput.Focus();
				}
			}	
		}

		private void SearchInput_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && this.vm != null)
			{
				// If neither list is visible, focus stays in the search box.
				if (this.SessionList.Visibility == System.Windows.Visibility.Visible)
				{
					this.SessionList.Focus();	
				}
				else if (this.SearchResults.Visibility == System.Windows.Visibility.Visible)
				{
					this.SearchResults.Focus();
				}

				this.vm.StartSearch();
			}
		}

		private void RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			this.searchInput.Focus();
		}
	}
}
