/*
 * Loads this user control's XAML-defined content through InitializeComponent in its constructor.
 */
using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.ViewTablet
{
    public partial class SessionDetailsView : UserControl
    {
        public SessionDetailsView()
        {
            InitializeComponent();
        }
    }
}
