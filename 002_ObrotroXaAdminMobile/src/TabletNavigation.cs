using System;
using System.Collections.Generic;

using Obrotro.Cmp;

using Obrotro.XaAdminMobile.ViewModel;

namespace Obrotro.XaAdminMobile
{
    /// <summary>
    /// Landscape (tablet) navigation implementation: a root page on the left and the detail page
    /// it owns, if any, on the right.
    /// </summary>
    internal class TabletNavigation : INavigation
    {
        /// <summary>
        /// The root page shown on the left.
        /// </summary>
        private IPage leftPage;

        /// <summary>
        /// The detail page shown on the right, or null.
        /// </summary>
        private IPage rightPage;

        /// <summary>
        /// The event handlers.
        /// </summary>
        private List<WeakReference> eventHandlers;

        /// <summary>
        /// The view model manager.
        /// </summary>
        private readonly ViewModelManager vmRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabletNavigation"/> class.
        /// </summary>
        /// <param name="vmManager">The view model manager.</param>
        /// <param name="startingPage">The starting page, shown beside the root page that owns it.</param>
        internal TabletNavigation(ViewModelManager vmManager, IPage startingPage)
        {
            if (vmManager == null)
            {
                throw new ArgumentNullException("vmManager");
            }

            if (startingPage == null)
            {
                throw new ArgumentNullException("startingPage");
            }

            this.vmRoot = vmManager;
            this.leftPage = this.GetRootPage(startingPage);
            this.rightPage = object.ReferenceEquals(this.leftPage, startingPage) ? null : startingPage;
        }

        /// <summary>
        /// Gets the root page shown on the left.
        /// </summary>
        public IPage LeftPage
        {
            get
            {
                return this.leftPage;
            }
        }

        /// <summary>
        /// Gets the detail page shown on the right, or null.
        /// </summary>
        public IPage RightPage
        {
            get
            {
                return this.rightPage;
            }
        }

        #region INavigation Members

        /// <summary>
        /// Gets the back button target: back closes the right page, so it shows only while there is
        /// one.
        /// </summary>
        public ButtonTarget BackButtonTarget
        {
            get
            {
                return this.rightPage != null ? ButtonTarget.Navigation : ButtonTarget.NotRendered;
            }
        }

        /// <summary>
        /// Converts the navigation to a new layout; the phone layout starts on the page shown on the
        /// right, else on the left.
        /// </summary>
        public INavigation Convert(NavigationLayout layout)
        {
            if (layout == NavigationLayout.Tablet)
            {
                return this;
            }

            return new PhoneNavigation(this.vmRoot, this.rightPage ?? this.leftPage);
        }

        /// <summary>
        /// Both the left and the right page are active.
        /// </summary>
        public bool IsActive(IPage page)
        {
            return object.ReferenceEquals(this.leftPage, page) || object.ReferenceEquals(this.rightPage, page);
        }

        /// <summary>
        /// Closes the right page; without one the call does nothing.
        /// </summary>
        public void NavigateBack()
        {
            if (this.rightPage != null)
            {
                IPage old = this.rightPage;
                this.rightPage = null;

                old.NotifyActiveChanged(false);

                WeakRefEventHelper.CallWeakReferenceHandlers(this.eventHandlers, this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A root page replaces the left page and closes the right one; a detail page opens on the
        /// right, beside the root page that owns it.
        /// </summary>
        public void NavigateForward(IPage page)
        {
            if (page == null || this.IsActive(page))
            {
                return;
            }

            IPage root = this.GetRootPage(page);
            IPage oldLeft = this.leftPage;
            IPage oldRight = this.rightPage;

            this.leftPage = root;
            this.rightPage = object.ReferenceEquals(root, page) ? null : page;

            if (oldRight != null)
            {
                oldRight.NotifyActiveChanged(false);
            }

            if (!object.ReferenceEquals(oldLeft, root))
            {
                oldLeft.NotifyActiveChanged(false);
                root.NotifyActiveChanged(true);
            }

            if (this.rightPage != null)
            {
                this.rightPage.NotifyActiveChanged(true);
            }

            WeakRefEventHelper.CallWeakReferenceHandlers(this.eventHandlers, this, EventArgs.Empty);
        }

        /// <summary>
        /// Tells the right page, else the left one, that the Back button has been pressed.
        /// </summary>
        public void NotifyButtonPressed(ButtonId buttonId)
        {
            if (buttonId == ButtonId.Back)
            {
                (this.rightPage ?? this.leftPage).NotifyBackButtonPressed();
            }
        }

        /// <summary>
        /// Occurs when the page changes; handlers are held through weak references.
        /// </summary>
        public event EventHandler PageChanged
        {
            add
            {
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
        /// A root page is its own root; add server belongs to settings, a server to servers, and a
        /// session or any other page to sessions.
        /// </summary>
        private IPage GetRootPage(IPage page)
        {
            Type pageType = page.GetType();

            if (pageType == typeof(SessionsViewModel) ||
                pageType == typeof(ServersViewModel) ||
                pageType == typeof(SettingsViewModel))
            {
                return page;
            }

            if (page is AddServerViewModel)
            {
                return this.vmRoot.SettingsViewModel;
            }

            if (page is ServerViewModel)
            {
                return this.vmRoot.ServersViewModel;
            }

            return this.vmRoot.SessionsViewModel;
        }

        #endregion
    }
}
