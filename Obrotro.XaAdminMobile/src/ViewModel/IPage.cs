namespace Obrotro.XaAdminMobile.ViewModel
{
    /// <summary>
    /// Specifies the behavior of a page view model, with the exception of the enter and exit animations.
    /// </summary>
    internal interface IPage
    {
        /// <summary>
        /// Gets the associated ViewModelManager.
        /// </summary>
        ViewModelManager VmManager { get; }

        /// <summary>
        /// Notifies whether the view model has become active or inactive.
        /// </summary>
        /// <param name="isActive">True if the view model has become active, false if it has become inactive.</param>
        /// <remarks>
        /// This may be called even if the specified state and existing state are the same.
        /// </remarks>
        void NotifyActiveChanged(bool isActive);

        /// <summary>
        /// Notifies the view model that the phone back button has been pressed, if it's active.
        /// </summary>
        void NotifyBackButtonPressed();
    }
}
