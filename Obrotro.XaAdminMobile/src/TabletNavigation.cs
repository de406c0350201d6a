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
            this.ShowPages(startingPage);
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

            IPage oldLeft = this.leftPage;
            IPage oldRight = this.rightPage;

            this.ShowPages(page);

            if (oldRight != null)
            {
                oldRight.NotifyActiveChanged(false);
            }

            if (!object.ReferenceEquals(oldLeft, this.leftPage))
            {
                oldLeft.NotifyActiveChanged(false);
                this.leftPage.NotifyActiveChanged(true);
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
        /// Shows the page beside the root page that owns it, as the phone history would hold them.
        /// </summary>
        private void ShowPages(IPage page)
        {
            List<IPage> history = PhoneNavigation.BuildHistory(this.vmRoot, page);
            this.leftPage = history[0];
            this.rightPage = history.Count > 1 ? history[1] : null;
        }

        #endregion
    }
}
