/*
 * Extension that detaches a child by forwarding to RemoveChildElement when the parent is a
 * FrameworkElement; any other or null parent is left unchanged.
 */
using System.Windows;
using Obnotec.TISIS.Common.Controls.SynchronizedScrollViews;

namespace TISIS.i40.Controls.SynchronizedScrollViews
{
    public static class RemoveChildHelper
    {
        public static void RemoveChild(this DependencyObject parent, FrameworkElement child)
        {
            var element = parent as FrameworkElement;
            if (element != null)
            {
                element.RemoveChildElement(child);
            }
        }
    }
}
