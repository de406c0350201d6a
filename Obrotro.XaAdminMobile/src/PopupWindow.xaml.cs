namespace Obrotro.XaAdminMobile
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for PopupWindow.xaml
    /// </summary>
    public partial class PopupWindow : Window
    {
        /// <summary>
        /// Its content comes entirely from the DataContext set by PopupHelper.
        /// </summary>
        public PopupWindow()
        {
            this.InitializeComponent();
        }
    }
}
