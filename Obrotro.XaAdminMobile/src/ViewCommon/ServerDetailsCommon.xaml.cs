/*
 * Code-behind for a user control that only loads its XAML-defined layout on construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Obrotro.XaAdminMobile.ViewCommon
{
  public partial class ServerDetailsCommon : UserControl
  {
    public ServerDetailsCommon()
    {
      InitializeComponent();
    }
  }
}
