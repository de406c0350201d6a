/*
 * Fills the two panes of a tablet layout with views chosen by the runtime type of the navigation's
 * current left and right page view models. A table built at construction maps each view model type
 * to a view factory; the sessions and servers views are made once and reused, while the others are
 * recreated on every call. On each page change both panes are rebuilt and each view's DataContext
 * is set to its page. An empty right pane gets a blank page whose message follows the left page's
 * type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Obrotro.XaAdminMobile.ViewModel;

namespace Obrotro.XaAdminMobile.ViewTablet
{
  public partial class TabletLayout : UserControl
  {
    /// <summary>
    /// Keyed by exact view model type, so a page of an unregistered type makes GetViewFromVm throw
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<Type, ViewNavContext> navContexts = new Dictionary<Type, ViewNavContext>();
    
    private ViewModelManager vmRoot;
    private TabletNavigation navigation;

    private EventHandler pageChangedHandler;

    public TabletLayout()
    {
      SetupNavContexts();

      InitializeComponent();

      vmRoot = App.TypedApp.ViewModel;

      // Throws when the active navigation isn't the tablet kind, since the layout reads its left
      // and right pages.
      navigation = vmRoot.ActiveNavigation as TabletNavigation;
      
      if (navigation == null)
        throw new InvalidOperationException();

      pageChangedHandler = Navigation_PageChanged;
      navigation.PageChanged += pageChangedHandler;
      // Populates both panes right away rather than waiting for the first PageChanged.
      ApplyView();
    }

    void Navigation_PageChanged(object sender, EventArgs e)
    {
      ApplyView();
    }

    void ApplyView()
    {
      IPage leftPage = navigation.LeftPage;
      var leftPageView = GetViewFromVm(leftPage);

      if (leftPageView != null)
      {
        leftPageView.DataContext = leftPage;
      }
      this.LeftPageTarget.Content = leftPageView;

      IPage rightPage = navigation.RightPage;
      UserControl rightPageView;
      // With no right page, a blank view and its view model fill the pane, and rightPage is
      // replaced so the DataContext below gets the blank view model.
      if (rightPage == null)
      {
        var blankPage = GetBlankPage(leftPage);
        rightPageView = blankPage.Item1;
         rightPage = blankPage.Item2;
      }
      else
      {
        rightPageView = GetViewFromVm(rightPage);       
      }


      if (rightPageView != null)
      {
        rightPageView.DataContext = rightPage;
      }

      this.RightPageTarget.Content = rightPageView;

    }

    private Tuple<UserControl, IPage> GetBlankPage(IPage leftPage)
    {
      UserControl view = new BlankPageView(); 

      // Stays null when the left page is none of the three types, leaving the blank view with a
      // null DataContext; the comparison is by exact type, so subclasses also fall through.
      IPage blankPageViewModel = null;
      var leftType = leftPage.GetType();
      if(typeof(SettingsViewModel) == leftType)
      {
        blankPageViewModel = new BlankPageViewModel(vmRoot) { Message = Properties.Resources.BlankPageSettingsMessage };
      }
      else if (typeof (SessionsViewModel) == leftType)
      {
        blankPageViewModel = new BlankPageViewModel(vmRoot) { Message = Properties.Resources.BlankPageSessionsMessage };
      }
      else if (typeof (ServersViewModel) == leftType )
      {
        blankPageViewModel = new BlankPageViewModel(vmRoot) { Message = Properties.Resources.BlankPageServersMessage};
      }

      return Tuple.Create(view, blankPageViewModel);
    }

    private class ViewNavContext
    {
      /// <summary>
      /// Receives its own context, so a factory can cache the view it creates in View and return it
      /// on later calls.
      /// </summary>
      public Func<IPage, ViewNavContext, UserControl> Activate { get; set; }
      public UserControl View { get; set; }
    }

    private UserControl GetViewFromVm(IPage page)
    {
      if (page != null)
      {
        var viewCtx = navContexts[page.GetType()];
        return viewCtx.Activate(page, viewCtx);
      }
      return null;
    }

    private void SetupNavContexts()
    {
      (navContexts[typeof(SessionsViewModel)] = new ViewNavContext()).Activate =
        (page, thisRef) =>
          {
            if (thisRef.View == null)
              thisRef.View = new ViewCommon.SessionsView();
            return thisRef.View;
          };

      (navContexts[typeof(ServersViewModel)] = new ViewNavContext()).Activate =
        (page, thisRef) =>
        {
          if (thisRef.View == null)
            thisRef.View = new ViewCommon.ServersView();
          return thisRef.View;
        };

      (navContexts[typeof(SettingsViewModel)] = new ViewNavContext()).Activate =
        (page, thisRef) => new ViewCommon.SettingsView();

      (navContexts[typeof(AddServerViewModel)] = new ViewNavContext()).Activate =
        (page, thisRef) => new ViewCommon.AddServerView();

      (navContexts[typeof(SessionViewModel)] = new ViewNavContext()).Activate =
        (page, thisRef) => new SessionDetailsView();

      (navContexts[typeof(ServerViewModel)] = new ViewNavContext()).Activate =
        (page, thisRef) => new ServerDetailsView();

    }
  }
}
