/*
 * User control that plays the "LoadingAnimation" storyboard only while the control is visible. The
 * storyboard is looked up once from resources; it starts when the control turns visible and stops
 * when it is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Obrotro.XaAdminMobile.Resources
{
    public partial class SmallLoadingAnimation : UserControl
    {
        Storyboard storyboard;

        public SmallLoadingAnimation()
        {
            InitializeComponent();
            storyboard = TryFindResource("LoadingAnimation") as Storyboard;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The storyboard is null when the resource is missing or is not a Storyboard, and then
            // both branches do nothing.
            if ((bool)e.NewValue == true && (bool)e.OldValue == false && storyboard != null)
            {
                storyboard.Begin();
            }

            if ((bool)e.NewValue == false && (bool)e.OldValue == true && storyboard != null)
            {
                storyboard.Stop();
            }
        }
    }
}
