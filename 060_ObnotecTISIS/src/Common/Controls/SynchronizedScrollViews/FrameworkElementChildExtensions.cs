using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Common.Controls.SynchronizedScrollViews
{
    public static class FrameworkElementChildExtensions
    {
        /// <summary>
        /// Takes the child out of the parent that holds it: out of a panel's children, or off a
        /// decorator or content control whose child or content it is. Other parents are left as
        /// they are.
        /// </summary>
        public static void RemoveChildElement(this FrameworkElement _Parent, FrameworkElement _Child)
        {
            if (_Parent is Panel panel)
            {
                panel.Children.Remove(_Child);
            }
            else if (_Parent is Decorator decorator)
            {
                if (decorator.Child == _Child)
                    decorator.Child = null;
            }
            else if (_Parent is ContentPresenter contentPresenter)
            {
                if (contentPresenter.Content == _Child)
                    contentPresenter.Content = null;
            }
            else if (_Parent is ContentControl contentControl)
            {
                if (contentControl.Content == _Child)
                    contentControl.Content = null;
            }
        }
    }
}
