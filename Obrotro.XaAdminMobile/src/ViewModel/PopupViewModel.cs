namespace Obrotro.XaAdminMobile.ViewModel
{
    using System.Collections.Generic;

    /// <summary>
    /// The messages and buttons that a PopupWindow shows, in the order they were added.
    /// </summary>
    internal class PopupViewModel
    {
        public PopupViewModel()
        {
            this.Messages = new List<PopupMessageViewModel>();
            this.Buttons = new List<PopupButtonViewModel>();
        }

        public List<PopupMessageViewModel> Messages { get; private set; }

        public List<PopupButtonViewModel> Buttons { get; private set; }

        public void AddMessage(PopupMessageViewModel message)
        {
            this.Messages.Add(message);
        }

        public void AddButton(PopupButtonViewModel button)
        {
            this.Buttons.Add(button);
        }
    }
}
