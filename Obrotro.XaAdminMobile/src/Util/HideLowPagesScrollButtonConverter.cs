namespace Obrotro.XaAdminMobile.Util
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Converter to be used to hide the scroll buttons when there aren't many pages in a ScrollDirectory.
    /// This implementation will fail to detect the number of pages when it's greater than 10 and has a pivot header.
    /// I was unable to find the root cause of this problem.  The ScrollElement falls back on its Extent to determine the
    /// number of pages, but in this case the Extent is always reported as ElementCount * ElementActualSize, whereas
    /// it should include the space for the header.
    /// </summary>
    internal class HideLowPagesScrollButtonConverter : IMultiValueConverter
    {
        /// <summary>
        /// If the total number of pages reported is less than this value, the scroll buttons are hidden.
        /// </summary>
        private const double NumPagesToShowButtons = 2.0d;

        /// <summary>
        /// Determines whether the scroll buttons should be hidden.
        /// </summary>
        /// <param name="values">The binding parameter list.</param>
        /// <param name="targetType">The binding target type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture of the binding.</param>
        /// <returns>
        /// True if the scroll bar is visible and there are fewer pages than needed to show the buttons, false otherwise.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding must supply exactly four values in this order: two doubles (the second
            // is the element size), the scroll bar Visibility and the ScrollBar. Anything else
            // leaves the buttons shown.
            if (values.Length == 4 && values[0] is double && values[1] is double && values[2] is Visibility && values[3] is ScrollBar)
            {
                Visibility visibility = (Visibility)values[2];
                ScrollBar scrollBar = (ScrollBar)values[3];

                if (visibility == Visibility.Visible)
                {
                    // This is zero when the scroll bar has no ScrollViewer ancestor. The clamps
                    // below then make the ratio 1, which hides the buttons.
                    var totalExtent = this.GetScrollExtent(scrollBar);

                    var actualElementSize = (double)values[1];

                    // prevent division by zero
                    actualElementSize = Math.Max(1.0, actualElementSize);

                    // Use the maximum of extent width and actual width, since in some cases extent width might be bogus
                    totalExtent = Math.Max(totalExtent, actualElementSize);

                    // Both clamps keep this at 1 or more. With an element size of 800, an extent
                    // of 2400 gives 3 pages and keeps the buttons, while 1200 gives 1.5 and hides
                    // them.
                    var numItems = totalExtent / actualElementSize;

                    // Exactly 2 pages is not below the threshold, so the buttons stay.
                    if (numItems < NumPagesToShowButtons)
                    {
                        return true;
                    }
                }
            }

            // A scroll bar that is not Visible also lands here, leaving the buttons shown.
            return false;
        }

        /// <summary>
        /// No implementation.
        /// </summary>
        /// <param name="value">The target binding value.</param>
        /// <param name="targetTypes">The source types array.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture of the binding.</param>
        /// <returns>The array of source objects.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the scroll extent for a given scroll bar.
        /// </summary>
        /// <param name="scrollBar">The <see cref="ScrollBar"/> element.</param>
        /// <returns>The extent.</returns>
        private double GetScrollExtent(ScrollBar scrollBar)
        {
            ScrollViewer scrollViewer = FindVisualParent<ScrollViewer>(scrollBar);

            if (scrollViewer != null)
            {
                // The extent is read along the scroll bar's own axis.
                if (scrollBar.Orientation == System.Windows.Controls.Orientation.Vertical)
                {
                    return scrollViewer.ExtentHeight;
                }
                else
                {
                    return scrollViewer.ExtentWidth;
                }
            }

            return 0;
        }

        /// <summary>
        /// Finds the visual parent.
        /// </summary>
        /// <typeparam name="T">The type of the visual parent.</typeparam>
        /// <param name="obj">The child.</param>
        /// <returns>The visual parent of the given type.</returns>
        private static T FindVisualParent<T>(DependencyObject obj) where T : DependencyObject
        {
            // The search starts from the parent, so obj itself is never returned even if it is a
            // T. It recurses once per ancestor.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);

            if (parent == null)
                return null;

            if (parent is T)
                return (T)parent;

            T found = FindVisualParent<T>(parent);

            if (found != null)
                return found;

            return null;
        }
    }
}
