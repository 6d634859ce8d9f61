/*
 * Turns a tunnelling PreviewMouseWheel on the attached element into a bubbling MouseWheel raised
 * on its visual parent, keeping the same Delta. An outer scroll host then still scrolls when this
 * element would swallow the wheel. StopPropagation blocks the wheel outright.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace TISIS.i40.Behaviors
{
    public class PreviewMouseWheelEventBubbleBehavior : EventBubbleBehaviorBase
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseWheel += UIElement_OnPreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= UIElement_OnPreviewMouseWheel;
        }
        #endregion //Overrides

        #region Events
        private void UIElement_OnPreviewMouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            // When set, the wheel is marked handled and is not passed on at all.
            if (StopPropagation)
            {
                _E.Handled = true;

                return;
            }

            // Only unhandled wheels are forwarded; Handled then controls whether this element's
            // original event counts as consumed.
            if (!_E.Handled)
            {
                _E.Handled = Handled;

                // Creating a RoutedEvent
                var eventArg = new MouseWheelEventArgs(_E.MouseDevice, _E.Timestamp, _E.Delta) { RoutedEvent = UIElement.MouseWheelEvent, Source = _Sender };
                // Delta is copied unchanged: for example, a notch of 120 reaches the parent as
                // 120. Without a UIElement parent nothing is raised.
                var parent = VisualTreeHelper.GetParent(_Sender as UIElement) as UIElement;
                parent?.RaiseEvent(eventArg);
            }  
        }
        #endregion //Events
    }
}
