using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.ViewPhone
{
    public partial class SessionDetailsView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the markup-defined layout; the control is empty without it.
        /// </summary>
        public SessionDetailsView() {
            InitializeComponent();
        }
    }
}
