/*
 * Hosts the app's root view model and switches the window's content between a phone layout and a
 * tablet layout. On initialization it takes the view model from the running App, subscribes to its
 * change notifications and builds the first layout. After that, each change to ActiveNavigation
 * rebuilds the layout from scratch.
 */
namespace Obrotro.XaAdminMobile
{
    using Obrotro.XaAdminMobile.ViewModel;
    using System.Windows;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        ViewModelManager vmRoot;

        public MainWindow()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            this.vmRoot = App.TypedApp.ViewModel;
            this.vmRoot.PropertyChanged += this.ViewModel_PropertyChanged;
            this.ApplyLayout();
        }

        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveNavigation")
            {
                this.ApplyLayout();
            }
        }

        void ApplyLayout()
        {
            // Any navigation other than PhoneNavigation selects the tablet layout, and so does
            // null, because the is-check fails on null.
            if (this.vmRoot.ActiveNavigation is PhoneNavigation)
            {
                this.ContentTarget.Content = new ViewPhone.PhoneLayout();
            }
            else
            {
                this.ContentTarget.Content = new ViewTablet.TabletLayout();
            }
        }
    }
}
