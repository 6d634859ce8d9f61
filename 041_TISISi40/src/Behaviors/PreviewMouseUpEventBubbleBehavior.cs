/*
 * Turns a tunnelling PreviewMouseUp on the attached element into a bubbling MouseUp raised on its
 * visual parent, so ancestors still see the release. StopPropagation instead swallows it here.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace TISIS.i40.Behaviors
{
    public class PreviewMouseUpEventBubbleBehavior : EventBubbleBehaviorBase
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseUp += AssociatedObjectOnPreviewMouseUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseUp -= AssociatedObjectOnPreviewMouseUp;
        }
        #endregion //Overrides

        #region Events

        private void AssociatedObjectOnPreviewMouseUp(object _Sender, MouseButtonEventArgs _E)
        {
            // StopPropagation wins over Handled: the event is marked handled and is not passed on.
            if (StopPropagation)
            {
                _E.Handled = true;

                return;
            }

            // Skips events already handled elsewhere, so a release is never raised upward twice.
            if (!_E.Handled)
            {
                _E.Handled = Handled;

                var eventArg = new MouseButtonEventArgs(_E.MouseDevice, _E.Timestamp, _E.ChangedButton) { RoutedEvent = UIElement.MouseUpEvent, Source = _Sender };
                // Raising from the parent leaves out this element's own MouseUp handlers. A null
                // parent means nothing is raised.
                var parent = VisualTreeHelper.GetParent(_Sender as UIElement) as UIElement;
                parent?.RaiseEvent(eventArg);
            }
        }
        #endregion //Events
    }
}
