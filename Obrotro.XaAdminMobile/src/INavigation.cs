namespace Obrotro.XaAdminMobile
{
    using System;
    using Obrotro.Cmp;
    using Obrotro.XaAdminMobile.ViewModel;

    /// <summary>
    /// Enum for the choice of navigation layouts.
    /// </summary>
    internal enum NavigationLayout
    {
        /// <summary>
        /// Use the phone layout.
        /// </summary>
        Phone,

        /// <summary>
        /// Use the tablet layout.
        /// </summary>
        Tablet,
    }

    /// <summary>
    /// Provides interaction between the navigation state and the UI.
    /// </summary>
    internal interface INavigation
    {
        /// <summary>
        /// Notification of a change in the active page.
        /// </summary>
        /// <remarks>
        /// Called on the UI thread.
        /// </remarks>
        event EventHandler PageChanged;

        /// <summary>
        /// Gets the <see cref="ButtonTarget"/> for use when the phone back button is pressed on the current page.
        /// </summary>
        ButtonTarget BackButtonTarget { get; }
 
        /// <summary>
        /// Converts a navigation layout to one view model manager or another.
        /// </summary>
        /// <param name="layout">The target navigation layout.</param>
        /// <returns>The converted navigation layout or null if already of the target type.</returns>
        INavigation Convert(NavigationLayout layout);
        
        /// <summary>
        /// Returns true if the specified page is currently active, false if not.
        /// </summary>
        /// <param name="page">The target page.</param>
        /// <returns>True if the page is active, false if not.</returns>
        bool IsActive(IPage page);

        /// <summary>
        /// Performs the navigate back method.
        /// </summary>
        void NavigateBack();

        /// <summary>
        /// Navigates forward to the specified page.
        /// </summary>
        /// <param name="page">The page to navigate to.</param>
        void NavigateForward(IPage page);

        /// <summary>
        /// Notifies the navigation of a button being pressed on the active page.
        /// </summary>
        /// <param name="buttonId">The button id that was pressed.</param>
        void NotifyButtonPressed(ButtonId buttonId);
    }
}
