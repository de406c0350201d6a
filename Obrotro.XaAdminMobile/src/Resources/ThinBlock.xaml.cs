/*
 * Code-behind that only loads the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.Resources
{
	public partial class ThinBlock : UserControl
	{
		public ThinBlock()
		{
			InitializeComponent();
		}
	}
}
