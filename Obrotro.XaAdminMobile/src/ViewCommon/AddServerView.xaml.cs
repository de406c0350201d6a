/*
 * Code-behind whose only work is loading the control's XAML content.
 */
using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.ViewCommon
{
    public partial class AddServerView : UserControl
    {
        public AddServerView()
        {
            InitializeComponent();
        }
    }
}
