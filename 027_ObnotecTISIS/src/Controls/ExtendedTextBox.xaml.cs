/*
 * Code-behind for a text box that finds the first ScrollViewer in its own visual tree. Once the
 * control has loaded, it pushes that viewer into a two-way-bindable dependency property so
 * bindings can get it. The CLR ScrollViewer property does not read that dependency property; it
 * searches the tree again on each read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Controls
{
    public partial class ExtendedTextBox
    {
        public ExtendedTextBox()
        {
            InitializeComponent();
            // Runs on Loaded, when the template's visual tree is in place. SetCurrentValue keeps
            // any binding on the property, so a two-way binding receives the viewer.
            Loaded += (s, e) => SetCurrentValue(ScrollViewerProperty, FindDescendant<ScrollViewer>(this));
        }

        public static readonly DependencyProperty ScrollViewerProperty = DependencyProperty.Register(
            nameof(ScrollViewer), typeof(ScrollViewer), typeof(ExtendedTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ScrollViewer ScrollViewer
        {
            // Each read walks the tree afresh, so it returns null whenever no ScrollViewer
            // descendant exists yet.
            get { return FindDescendant<ScrollViewer>(this); }
        }

        /// <summary>
        /// Checks every direct child before recursing into each child in order, so a match one
        /// level down wins over deeper ones.
        /// </summary>
        public static T FindDescendant<T>(DependencyObject obj) where T : DependencyObject
        {
            if (obj == null) return default(T);
            int count = VisualTreeHelper.GetChildrenCount(obj);
            if (count == 0)
                return default(T);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child is T)
                    return (T)child;
            }
            for (int i = 0; i < count; i++)
            {
                var child = FindDescendant<T>(VisualTreeHelper.GetChild(obj, i));
                if (child != null)
                    return child;
            }
            return null;
        }
    }
}
