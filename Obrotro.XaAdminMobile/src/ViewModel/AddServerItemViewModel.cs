namespace Obrotro.XaAdminMobile.ViewModel
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Special ViewModel used solely to show something in the ListBox in MasterColumnView
    /// where you can add new Servers
    /// </summary>
    internal class AddServerItemViewModel
    {
        /// <summary>
        /// The command is required because the list item exists only to invoke it.
        /// </summary>
        public AddServerItemViewModel(ICommand addServerCommand)
        {
            if (addServerCommand == null)
            {
                throw new ArgumentNullException("addServerCommand");
            }

            this.AddServerCommand = addServerCommand;
        }

        public ICommand AddServerCommand { get; private set; }
    }
}
