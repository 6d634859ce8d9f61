/*
 * Passes a RequestBringIntoView event from the attached element on to its visual parent, or stops
 * it there when StopPropagation is set.
 */
using System.Windows;
using System.Windows.Media;

namespace TISIS.i40.Behaviors
{
    public class RequestBringIntoViewBubbleBehavior : EventBubbleBehaviorBase
    {
        #region Overrides

        protected override void OnAttached()
        {
            AssociatedObject.RequestBringIntoView += AssociatedObjectOnRequestBringIntoView;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RequestBringIntoView -= AssociatedObjectOnRequestBringIntoView;
        }
        #endregion //Overrides

        #region Events

        private void AssociatedObjectOnRequestBringIntoView(object _Sender, RequestBringIntoViewEventArgs _E)
        {
            // The request is marked handled and not forwarded, so no ancestor moves the element
            // into view.
            if (StopPropagation)
            {
                _E.Handled = true;

                return;
            }

            if (!_E.Handled)
            {
                 // Handled is written before the same args object is raised again, so the parent
                 // receives it with that Handled value already set.
                 _E.Handled = Handled;

                var currentElement = VisualTreeHelper.GetParent(_Sender as UIElement) as UIElement;
                // Source is set to the sender on the reused args, so the parent sees this element
                // as the origin; a null parent means nothing is raised.
                _E.Source = _Sender;
                currentElement?.RaiseEvent(_E);
            }  
        }
        #endregion //Events
    }
}
