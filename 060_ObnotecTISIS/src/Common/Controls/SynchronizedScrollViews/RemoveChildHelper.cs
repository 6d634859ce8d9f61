/*
 * Extension that passes a child to RemoveChildElement only when the parent is a FrameworkElement;
 * any other parent, or null, is ignored.
 */
using System.Windows;

namespace Obnotec.TISIS.Common.Controls.SynchronizedScrollViews
{
    public static class RemoveChildHelper
    {
        public static void RemoveChild(this DependencyObject parent, FrameworkElement child)
        {
            var element = parent as FrameworkElement;
            if (element == null)
                return;

            element.RemoveChildElement(child);
        }
    }
}
