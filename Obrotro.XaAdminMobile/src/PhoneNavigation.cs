using System;
using System.Collections.Generic;

using Obrotro.Cmp;

using Obrotro.XaAdminMobile.ViewModel;

namespace Obrotro.XaAdminMobile
{
    /// <summary>
    /// Portrait (phone) navigation implementation.
    /// </summary>
    internal class PhoneNavigation : INavigation
    {
        /// <summary>
        /// The current page.
        /// </summary>
        private IPage currentPage;

        /// <summary>
        /// The navigation history.
        /// </summary>
        private List<IPage> navigationHistory;

        /// <summary>
        /// The event handlers.
        /// </summary>
        private List<WeakReference> eventHandlers;

        /// <summary>
        /// The view model manager.
        /// </summary>
        private readonly ViewModelManager vmRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNavigation"/> class.
        /// </summary>
        /// <param name="vmManager">The view model manager.</param>
        /// <param name="startingPage">The starting page.</param>
        internal PhoneNavigation(ViewModelManager vmManager, IPage startingPage)
        {
            if (vmManager == null)
            {
                throw new ArgumentNullException("vmManager");
            }

            if (startingPage == null)
            {
                throw new ArgumentNullException("startingPage");
            }

            vmRoot = vmManager;
            this.currentPage = startingPage;
            // History starts with a root page under any non-root starting page, so Back works
            // right after startup or after a layout switch.
            this.navigationHistory = BuildHistory(vmRoot, startingPage);
        }

        #region INavigation Members

        /// <summary>
        /// Gets the current page.
        /// </summary>
        /// <value>The current page.</value>
        public IPage CurrentPage
        {
            get
            {
                return this.currentPage;
            }
        }

        /// <summary>
        /// Gets the back button target.
        /// </summary>
        /// <value>The back button target.</value>
        public ButtonTarget BackButtonTarget
        {
            get
            {
                // History always holds at least the current page, so a count above one means there
                // is an earlier page to return to; with only the current page the back button is
                // hidden.
                return this.navigationHistory.Count > 1 ?
                    ButtonTarget.Navigation : ButtonTarget.NotRendered;
            }
        }

        /// <summary>
        /// Converts the navigation to a new layout.
        /// </summary>
        /// <param name="layout">The new layout.</param>
        /// <returns>
        /// The converted navigation.
        /// </returns>
        public INavigation Convert(NavigationLayout layout)
        {
            if (layout == NavigationLayout.Phone)
            {
                return this;
            }

            // Switching to the tablet layout carries over only the current page; the phone back
            // history is dropped and a new one is built there.
            return new TabletNavigation(vmRoot, this.currentPage);
        }

        /// <summary>
        /// Gets a value indicating whether the specified page is active.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns><c>true</c> if the specified page is active; otherwise, <c>false</c>.</returns>
        public bool IsActive(IPage page)
        {
            return object.ReferenceEquals(this.currentPage, page);
        }

        /// <summary>
        /// Navigates back.
        /// </summary>
        public void NavigateBack()
        {
            // The last entry is always the current page, so with one entry there is nothing to go
            // back to and the call does nothing.
            if (this.navigationHistory.Count > 1)
            {
                IPage old = this.currentPage;

                // Pop removes the current page first, so the new last entry is the page to show.
                this.navigationHistory.Pop();
                this.currentPage = this.navigationHistory.Last();

                // Pages are told they went inactive before the new page is told it is active, and
                // listeners are told only after both pages know.
                old.NotifyActiveChanged(false);
                this.currentPage.NotifyActiveChanged(true);

                WeakRefEventHelper.CallWeakReferenceHandlers(this.eventHandlers, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Navigates forward.
        /// </summary>
        /// <param name="page">The new page.</param>
        public void NavigateForward(IPage page)
        {
            // A null page or the page already showing is ignored, so history never holds the same
            // page twice in a row.
            if (page != null && !object.ReferenceEquals(page, this.currentPage))
            {
                IPage old = this.currentPage;
                this.currentPage = page;

                // A root page starts a new history, so Back never leads from one root page into
                // another root's trail.
                if (IsRootPage(page))
                {
                    this.navigationHistory.Clear();
                }

                this.navigationHistory.Add(page);

                old.NotifyActiveChanged(false);
                this.currentPage.NotifyActiveChanged(true);

                WeakRefEventHelper.CallWeakReferenceHandlers(this.eventHandlers, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Notifies the current page that the Back button has been pressed.
        /// </summary>
        /// <param name="buttonId">The button id.</param>
        public void NotifyButtonPressed(ButtonId buttonId)
        {
            if (buttonId == ButtonId.Back && this.currentPage != null)
            {
                this.currentPage.NotifyBackButtonPressed();
            }
        }

        /// <summary>
        /// Occurs when the page changes.
        /// </summary>
        public event EventHandler PageChanged
        {
            add
            {
                // Handlers are held through weak references, so a subscriber that is never removed
                // can still be collected and is then skipped when the event fires.
                WeakRefEventHelper.AddWeakReferenceHandler(ref this.eventHandlers, value);
            }

            remove
            {
                WeakRefEventHelper.RemoveWeakReferenceHandler(this.eventHandlers, value);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Builds the navigation history.
        /// </summary>
        /// <param name="vmRoot">The view model manager.</param>
        /// <param name="startingPage">The starting page.</param>
        /// <returns>The navigation history.</returns>
        internal static List<IPage> BuildHistory(ViewModelManager vmRoot, IPage startingPage)
        {
            var history = new List<IPage>();

            // A non-root page gets its owning root page below it: add server under settings, a
            // session under sessions, a server under servers, and any other page under sessions.
            if (!IsRootPage(startingPage))
            {
                if (startingPage is AddServerViewModel)
                {
                    history.Add(vmRoot.SettingsViewModel);
                }
                else if (startingPage is SessionViewModel)
                {
                    history.Add(vmRoot.SessionsViewModel);
                }
                else if (startingPage is ServerViewModel)
                {
                    history.Add(vmRoot.ServersViewModel);
                }
                else
                {
                    history.Add(vmRoot.SessionsViewModel);
                }
            }

            history.Add(startingPage);

            return history;
        }

        /// <summary>
        /// Determines whether the specified page is a root page.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns>
        ///   <c>true</c> if page is a root page; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsRootPage(IPage page)
        {
            // The exact runtime type is compared, so a subclass of a root view model does not
            // count as a root page.
            Type pageType = page.GetType();

            return
                pageType == typeof(SessionsViewModel) ||
                pageType == typeof(ServersViewModel) ||
                pageType == typeof(SettingsViewModel);
        }

        #endregion
    }
}
