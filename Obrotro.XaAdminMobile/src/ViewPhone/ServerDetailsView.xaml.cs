/*
 * Loads this user control's XAML-defined content through InitializeComponent in its constructor.
 */
using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.ViewPhone
{
    public partial class ServerDetailsView : UserControl
    {
        public ServerDetailsView()
        {
            InitializeComponent();
        }
    }
}
