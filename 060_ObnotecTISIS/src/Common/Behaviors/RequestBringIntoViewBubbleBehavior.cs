/*
 * Hands a bring-into-view request from the attached element to its logical parent, or swallows it
 * when the inherited Handled flag is set.
 */
namespace Obnotec.TISIS.Common.Behaviors
{
    using System.Windows;

    public class RequestBringIntoViewBubbleBehavior : EventBubbleBehaviorBase
    {
        protected override void OnAttached()
        {
            AssociatedObject.RequestBringIntoView += AssociatedObjectOnRequestBringIntoView;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RequestBringIntoView -= AssociatedObjectOnRequestBringIntoView;
        }

        private void AssociatedObjectOnRequestBringIntoView(object _Sender, RequestBringIntoViewEventArgs _E)
        {
            if (Handled)
            {
                _E.Handled = true;
            }
            else if (!_E.Handled)
            {
                _E.Handled = Handled;

                UIElement _Parent = LogicalTreeHelper.GetParent((UIElement)_Sender) as UIElement;

                // The same args object is raised again on the parent, so its Source is set to the
                // original element first.
                _E.Source = _Sender;

                if (_Parent == null)
                    return;

                _Parent.RaiseEvent(_E);
            }
        }
    }
}
