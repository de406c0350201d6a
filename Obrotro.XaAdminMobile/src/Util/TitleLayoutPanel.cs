/*
 * Lays out a row in which one child is marked through the IsTitle attached property. Children
 * before the title are stacked from the left edge, children after it from the right edge, and the
 * title goes in the gap left between them. Measuring gives each child unlimited width at the
 * panel's height and sums the widths; when the sum overflows, only the title is re-measured
 * narrower. Arranging reuses those DesiredSize values, so the title keeps its truncated width. It
 * is centered on the full panel width when it fits, and shifted left only as far as needed to
 * clear the right-hand group.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obrotro.XaAdminMobile.Util
{
    /// <summary>
    /// A panel used in the AppBar to properly horizontally align the title to the 
    /// center of the panel.
    /// </summary>
    internal class TitleLayoutPanel : Panel
    {
        #region Static Methods
        #region Other Implementation Details

        /// <summary>
        /// Attached Property getter
        /// </summary>
        /// <param name="d">Use this dependency object</param>
        /// <returns>Returns the indicator</returns>
        public static bool GetIsTitle(DependencyObject d)
        {
            // The attached property is registered with a default of false, so the unboxing cast
            // yields a bool even on elements that never set it.
            return (bool)d.GetValue(IsTitleProperty);
        }

        /// <summary>
        /// Attached Property setter
        /// </summary>
        /// <param name="d">Use this dependency object</param>
        /// <param name="value">The value to set</param>
        public static void SetIsTitle(DependencyObject d, bool value)
        {
            d.SetValue(IsTitleProperty, value);
        }

        #endregion // Other Implementation Details
        #endregion // Static Methods

        #region Public
        #region Other Members

        /// <summary>
        /// Indicates if a child is the title child
        /// </summary>
        public static readonly DependencyProperty IsTitleProperty = DependencyProperty.RegisterAttached(
            "IsTitle",
            typeof(bool),
            typeof(TitleLayoutPanel),
            new FrameworkPropertyMetadata(false));

        #endregion // Other Members

        #region Instance Methods
        #region Overrides

        /// <summary>
        /// See <see cref="System.Windows.Controls.Panel.MeasureOverride"/> for more information.
        /// </summary>
        /// <param name="availableSize">See <see cref="System.Windows.Controls.Panel.MeasureOverride"/> for more information.</param>
        /// <returns>
        /// See <see cref="System.Windows.Controls.Panel.MeasureOverride"/> for more information.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            UIElement titleChild = null;
            Size desiredSize = new Size(0, 0);
            // Infinite width lets each child report its natural width, while its height is capped
            // at the panel's available height.
            Size constraint = new Size(double.PositiveInfinity, availableSize.Height);

            foreach (UIElement child in this.Children)
            {
                if (GetIsTitle(child))
                {
                    titleChild = child;
                }

                child.Measure(constraint);
                desiredSize.Width += child.DesiredSize.Width;
                desiredSize.Height = System.Math.Max(desiredSize.Height, child.DesiredSize.Height);
            }

            // Example: with an available width of 300, children of 80, 200 (title) and 60 sum to
            // 340. The overflow of 40 is taken from the title, which is re-measured at 160, and
            // the panel asks for exactly 300.
            if (desiredSize.Width > availableSize.Width)
            {
                if (titleChild != null)
                {
                    double truncateAmount = desiredSize.Width - availableSize.Width;
                    // The cut cannot exceed the title's own width. If the overflow is larger, the
                    // desired width stays above the available width; with no title child, no
                    // shrinking happens at all.
                    truncateAmount = System.Math.Min(truncateAmount, titleChild.DesiredSize.Width);
                    desiredSize.Width -= truncateAmount;

                    titleChild.Measure(new Size(titleChild.DesiredSize.Width - truncateAmount, availableSize.Height));
                }
            }

            return desiredSize;
        }

        /// <summary>
        /// See <see cref="System.Windows.Controls.Panel.ArrangeOverride"/> for more information.
        /// </summary>
        /// <param name="finalSize">See <see cref="System.Windows.Controls.Panel.ArrangeOverride"/> for more information.</param>
        /// <returns>
        /// See <see cref="System.Windows.Controls.Panel.ArrangeOverride"/> for more information.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            UIElement titleChild = null;

            Size availableSize = finalSize;
            Point leftPos = new Point(0.0, 0.0);
            Point rightPos = new Point(finalSize.Width, 0.0);

            int index = 0;
            // index is declared outside the loop so that it ends at the title's position, or at
            // Children.Count when no child is a title. In that case every child is stacked from
            // the left and the right-hand loop does not run.
            for (; index < this.Children.Count; index++)
            {
                var child = this.Children[index];

                if (GetIsTitle(child))
                {
                    titleChild = child;
                    break;
                }

                var childDesiredSize = child.DesiredSize;
                var allocatedSize = new Size();

                allocatedSize.Width = System.Math.Min(availableSize.Width, childDesiredSize.Width);
                allocatedSize.Height = availableSize.Height;

                var childRect = new Rect(leftPos, allocatedSize);

                child.Arrange(childRect);
                availableSize.Width -= allocatedSize.Width;
                leftPos.X += allocatedSize.Width;
            }

            // Children after the title are placed from the right edge inward in reverse order, so
            // the last child sits at the far right. The loop condition stops before reaching the
            // title itself.
            for (int rightIndex = this.Children.Count - 1; rightIndex > index; rightIndex--)
            {
                var child = this.Children[rightIndex];
                var childDesiredSize = child.DesiredSize;
                var allocatedSize = new Size();

                allocatedSize.Width = System.Math.Min(availableSize.Width, childDesiredSize.Width);
                allocatedSize.Height = finalSize.Height;

                rightPos.X -= allocatedSize.Width;

                var childRect = new Rect(rightPos, allocatedSize);
                child.Arrange(childRect);
                availableSize.Width -= allocatedSize.Width;
            }

            if (titleChild != null)
            {
                Size actualSize = titleChild.DesiredSize;
                Rect arrangeRect;

                // A title that does not fit in the gap is given the whole remaining width,
                // starting at leftPos just after the left-hand children.
                if (actualSize.Width >= availableSize.Width)
                {
                    arrangeRect = new Rect(leftPos, availableSize);
                }
                else
                {
                    // Example: a panel width of 400 holds a 100-wide title, a left group of 50 and
                    // a right group of 200, so rightPos.X is 200. middle is 150 and the title
                    // would end at 250, so rightDif is 50 and the title moves to 100, still right
                    // of leftPos.X at 50.
                    double middle = (finalSize.Width - actualSize.Width) / 2.0;
                    double rightDif = System.Math.Max(0, (middle + actualSize.Width) - rightPos.X);

                    double middleAdj = middle - rightDif;
                    middleAdj = System.Math.Max(leftPos.X, middleAdj);
                    arrangeRect = new Rect(middleAdj, 0.0, actualSize.Width, finalSize.Height);
                }

                titleChild.Arrange(arrangeRect);
            }

            return finalSize; // Returns the final Arranged size
        }
        #endregion // Overrides
        #endregion // Instance Methods
        #endregion // Public
    }
}
