/*
 * Forwards every unhandled mouse wheel on any UIElement to its visual parent as a fresh bubbling
 * MouseWheel. This lets an enclosing scroll host react. Unlike the EventBubbleBehaviorBase family,
 * it has no flags.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace TISIS.i40.Behaviors
{
    public class ScrollBubbleBehavior : Behavior<UIElement>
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
            if (!_E.Handled)
            {
                // Always marks the original wheel handled, so the element itself does not scroll.
                // Only the raised copy carries the Delta upward.
                _E.Handled = true;

                // Creating a RoutedEvent
                var eventArg = new MouseWheelEventArgs(_E.MouseDevice, _E.Timestamp, _E.Delta) { RoutedEvent = UIElement.MouseWheelEvent, Source = _Sender };
                var parent = VisualTreeHelper.GetParent(_Sender as UIElement) as UIElement;
                parent?.RaiseEvent(eventArg);
            }  
        }
        #endregion //Events
    }
}
