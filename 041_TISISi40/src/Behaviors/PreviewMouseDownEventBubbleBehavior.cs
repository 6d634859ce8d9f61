/*
 * Turns a tunnelling PreviewMouseDown on the attached element into a bubbling MouseDown raised on
 * the element's visual parent, so ancestors still see the press. StopPropagation instead ends the
 * event at this element.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace TISIS.i40.Behaviors
{
    public class PreviewMouseDownEventBubbleBehavior : EventBubbleBehaviorBase
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseDown += AssociatedObjectOnPreviewMouseDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= AssociatedObjectOnPreviewMouseDown;
        }
        #endregion //Overrides

        #region Events

        private void AssociatedObjectOnPreviewMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            // StopPropagation takes priority over Handled: the event is marked handled and nothing
            // is raised upward.
            if (StopPropagation)
            {
                _E.Handled = true;
                
                return;
            }

            // An event already handled further out is left alone, so nothing is re-raised twice.
            if (!_E.Handled)
            {
                _E.Handled = Handled;

                var eventArg = new MouseButtonEventArgs(_E.MouseDevice, _E.Timestamp, _E.ChangedButton) { RoutedEvent = UIElement.MouseDownEvent, Source = _Sender };
                // The new event starts at the parent, which skips the element's own MouseDown
                // handlers. An element with no UIElement parent yields null, and nothing is
                // raised.
                var parent = VisualTreeHelper.GetParent(_Sender as UIElement) as UIElement;
                parent?.RaiseEvent(eventArg);
            }
        }
        #endregion //Events
    }
}
