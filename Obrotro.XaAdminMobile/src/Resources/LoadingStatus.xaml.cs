using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.Resources
{
    /// <summary>
    /// Interaction logic for LoadingStatus.xaml
    /// </summary>
    public partial class LoadingStatus : UserControl
    {
        /// <summary>
        /// The constructor only loads the markup; all behaviour lives in the XAML.
        /// </summary>
        public LoadingStatus()
        {
            InitializeComponent();
        }
    }
}
