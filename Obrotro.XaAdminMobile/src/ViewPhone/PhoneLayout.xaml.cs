/*
 * Phone shell control that shows one view for the current page of the app's phone navigation. It
 * first fills a table that maps each page view model type to a view factory, then subscribes to
 * PageChanged and shows the initial page. On each change it gets a view for the page's runtime
 * type, sets the page as that view's DataContext and places the view in ContentTarget. The
 * sessions and servers views are cached and reused, while the other views are rebuilt on every
 * visit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Obrotro.XaAdminMobile.ViewCommon;
using Obrotro.XaAdminMobile.ViewModel;

namespace Obrotro.XaAdminMobile.ViewPhone
{
    public partial class PhoneLayout : UserControl
    {
        private Dictionary<Type, ViewNavContext> navContexts = new Dictionary<Type, ViewNavContext>();
        private ViewNavContext currentNavContext;
        private ViewModelManager vmRoot;
        private PhoneNavigation navigation;
        private EventHandler pageChangedHandler;

        public PhoneLayout()
        {
            // The table must be filled before ApplyView first runs further down in this
            // constructor.
            SetupNavContexts();
            InitializeComponent();            

            // listen for changes to the root view model
            vmRoot = App.TypedApp.ViewModel;
            navigation = vmRoot.ActiveNavigation as PhoneNavigation;
            // Any navigation other than a PhoneNavigation throws, because the page lookup below
            // depends on it.
            if (navigation != null)
            {
                pageChangedHandler = new EventHandler(Navigation_PageChanged);
                navigation.PageChanged += pageChangedHandler;
                ApplyView();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        void Navigation_PageChanged(object sender, EventArgs e)
        {
            ApplyView();
        }

        void ApplyView()
        {
            IPage currentPage = navigation.CurrentPage;
            // The lookup matches the exact runtime type, so a subclass of a registered view model
            // finds no entry and the content is cleared.
            Type viewModelType = currentPage.GetType();
            if (navContexts.ContainsKey(viewModelType))
            {
                currentNavContext = navContexts[viewModelType];
                // A cached view keeps its earlier state, so its DataContext is reset each time to
                // bind it to the current page.
                UserControl currentView = currentNavContext.Activate(currentPage, currentNavContext);
                currentView.DataContext = currentPage;
                ContentTarget.Content = currentView;
            }
            else
            {
                // unknown view model
                ContentTarget.Content = null;
            }
        }

        void SetupNavContexts()
        {
            // thisRef is this same context, which lets the factory cache its view in View on the
            // first activation.
            navContexts[typeof(SessionsViewModel)] = new ViewNavContext()
            {
                Activate = (IPage page, ViewNavContext thisRef) =>
                {
                    if (thisRef.View == null)
                    {
                        thisRef.View = new SessionsView();
                    }
                    return thisRef.View;
                }
            };

            navContexts[typeof(ServersViewModel)] = new ViewNavContext()
            {
                Activate = (IPage page, ViewNavContext thisRef) =>
                {
                    if (thisRef.View == null)
                    {
                        thisRef.View = new ServersView();
                    }
                    return thisRef.View;
                }
            };

            // The settings, add-server and details views are created new on each activation, so
            // none of their state carries over between visits.
            navContexts[typeof(SettingsViewModel)] = new ViewNavContext()
            {
                Activate = (IPage page, ViewNavContext thisRef) =>
                {
                    return new SettingsView();
                }
            };

            navContexts[typeof(AddServerViewModel)] = new ViewNavContext()
            {
                Activate = (IPage page, ViewNavContext thisRef) =>
                {
                    return new AddServerView();
                }
            };

            navContexts[typeof(SessionViewModel)] = new ViewNavContext()
            {
                Activate = (IPage page, ViewNavContext thisRef) =>
                {
                    return new SessionDetailsView();
                }
            };

            navContexts[typeof(ServerViewModel)] = new ViewNavContext()
            {
                Activate = (IPage page, ViewNavContext thisRef) =>
                {
                    return new ServerDetailsView();
                }
            };
        }

        /// <summary>
        /// Pairs a view factory with an optional cached view. The factory receives the page and its
        /// own context.
        /// </summary>
        class ViewNavContext
        {
            public Func<IPage, ViewNavContext, UserControl> Activate { get; set; }
            public UserControl View { get; set; }
        }
    }
}
