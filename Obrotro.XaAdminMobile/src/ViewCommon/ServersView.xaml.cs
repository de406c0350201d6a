using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.ViewCommon
{
    /// <summary>
    /// Interaction logic for ServersView.xaml
    /// </summary>
    public partial class ServersView : UserControl
    {
        /// <summary>
        /// The phone layout reuses one instance and replaces its DataContext on each visit.
        /// </summary>
        public ServersView()
        {
            InitializeComponent();
        }
    }
}
