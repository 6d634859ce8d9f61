/*
 * Forwards a wheel event caught in its preview phase to the element's logical parent as a bubbling
 * MouseWheel event, or just marks it handled when the inherited Handled flag is set. OnAttached
 * and OnDetaching add and remove the one handler.
 */
namespace Obnotec.TISIS.Common.Behaviors
{
    using System.Windows;
    using System.Windows.Input;

    public class PreviewMouseWheelEventBubbleBehavior : EventBubbleBehaviorBase
    {
        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseWheel += UIElement_OnPreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= UIElement_OnPreviewMouseWheel;
        }

        protected virtual void UIElement_OnPreviewMouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            if (Handled)
            {
                _E.Handled = true;
            }
            else if (!_E.Handled)
            {
                _E.Handled = Handled;

                // New args are built because the incoming ones carry the preview routed event;
                // device, timestamp and delta are copied.
                MouseWheelEventArgs _Args = new MouseWheelEventArgs(_E.MouseDevice, _E.Timestamp, _E.Delta)
                                            {
                                                RoutedEvent = UIElement.MouseWheelEvent,
                                                Source = _Sender
                                            };
                UIElement _Parent = LogicalTreeHelper.GetParent((UIElement)_Sender) as UIElement;

                // Elements with no logical parent stop here.
                if (_Parent == null)
                    return;

                _Parent.RaiseEvent(_Args);
            }
        }
    }
}
