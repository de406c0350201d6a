using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.ViewTablet
{
    /// <summary>
    /// Interaction logic for BlankPageView.xaml
    /// </summary>
    public partial class BlankPageView : UserControl
    {
        /// <summary>
        /// Only loads its markup; it has no state or commands of its own.
        /// </summary>
        public BlankPageView()
        {
            InitializeComponent();
        }
    }
}
