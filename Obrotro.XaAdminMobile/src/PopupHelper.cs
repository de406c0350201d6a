/*
 * Builds and shows modal popup windows. Each method assembles a PopupViewModel from message and
 * button view models and sets it as the PopupWindow's data context. It then hides the on-screen
 * keyboard, makes the main window the owner when there is one, and blocks until the popup closes.
 * The OK/Cancel variant returns the dialog result; the acknowledge variant shows any number of
 * messages with a single OK button.
 */
namespace Obrotro.XaAdminMobile
{
    using System.Windows;

    using Obrotro.Cmp;
    using Obrotro.XaAdminMobile.Properties;
    using Obrotro.XaAdminMobile.ViewModel;

    internal static class PopupHelper
    {
        public static bool ShowOkCancelPopup(string message)
        {
            var viewModel = new PopupViewModel();
            var popup = new PopupWindow();
            popup.Title = Properties.Resources.PopupTitle;

            var okButtonViewModel = new PopupButtonViewModel(popup, PopupButtonType.OK);
            var cancelButtonViewModel = new PopupButtonViewModel(popup, PopupButtonType.Cancel);

            var messageViewModel = new PopupMessageViewModel(message);
            viewModel.AddMessage(messageViewModel);
            viewModel.AddButton(okButtonViewModel);
            viewModel.AddButton(cancelButtonViewModel);

            popup.DataContext = viewModel;

            ClientKeyboardController.HideKeyboard();

            var app = Application.Current as App;
            // The owner is set only when the running application is this App and already has a
            // main window; otherwise the popup opens without an owner.
            if (app != null && app.MainWindow != null)
            {
                popup.Owner = app.MainWindow;
            }

            // ShowDialog returns a nullable bool, and a close that sets no result gives null,
            // which counts as false. Only an explicit true result returns true.
            return popup.ShowDialog() ?? false;
        }

        public static void ShowAcknowledgePopup(params string[] args)
        {
            var viewModel = new PopupViewModel();
            var popup = new PopupWindow();
            popup.Title = Properties.Resources.PopupTitle;

            var okButtonViewModel = new PopupButtonViewModel(popup, PopupButtonType.OK);
            
            // An explicitly passed null array adds no messages, which leaves a popup with only the
            // OK button.
            if (args != null)
            {
                foreach (var message in args)
                {
                    var messageViewModel = new PopupMessageViewModel(message);
                    viewModel.AddMessage(messageViewModel);
                }
            }

            viewModel.AddButton(okButtonViewModel);

            popup.DataContext = viewModel;

            ClientKeyboardController.HideKeyboard();

            var app = Application.Current as App;
            if (app != null && app.MainWindow != null)
            {
                popup.Owner = app.MainWindow;
            }

            popup.ShowDialog();
        }
    }
}
