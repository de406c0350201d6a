using System.Windows.Input;
using Obrotro.Cmp;

namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    /// Contains a command that is executed when the magnifying glass is clicked,
    /// so that we can programatically open the search field.
    /// </summary>
    internal class SearchTriggerViewModel
    {
        /// <summary>
        /// Stored as ICommand, so bindings can execute the command without depending on
        /// DelegateCommand.
        /// </summary>
        public SearchTriggerViewModel(DelegateCommand activateCommand)
        {
            ActivateCommand = activateCommand;
        }

        public ICommand ActivateCommand { get; private set; }
    }
}
