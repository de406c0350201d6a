/*
 * A page viewmodel that carries only a settable message and the manager that created it; its
 * activation and back-button notifications do nothing.
 */
using System;
using System.Windows;

namespace Obrotro.XaAdminMobile.ViewModel
{
	internal class BlankPageViewModel : IPage
	{
		private ViewModelManager vmRoot;

		#region Constructors

		internal BlankPageViewModel(ViewModelManager vmManager)
		{
			// A null manager is rejected here, so VmManager never returns null.
			if (vmManager == null)
			{
				throw new ArgumentNullException("vmManager");
			}

			this.vmRoot = vmManager;
		}

		#endregion

		#region Public members

		public string Message
		{
			get;
			set;
		}

		#endregion

		#region IPage implementation

		public void NotifyActiveChanged(bool isActive)
		{
		}
		
		public void NotifyBackButtonPressed()
		{
		}

		public ViewModelManager VmManager
		{
			get
			{
				return this.vmRoot;
			}
		}

		#endregion
	}
}
