using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Singletons;

namespace Obnotec.TISIS.Common.Behaviors
{
    public class PreviewMouseWheelEventBubbleWithExceptionBehavior : PreviewMouseWheelEventBubbleBehavior
        {
            /// <summary>
            /// The default list instance is shared by every behavior that does not set its own
            /// list, so adding to it through the getter affects all of them.
            /// </summary>
            public static readonly DependencyProperty ExceptionTypesProperty = DependencyProperty.Register(StringTable.ReadString(21644), typeof(List<Type>), typeof(PreviewMouseWheelEventBubbleWithExceptionBehavior), new PropertyMetadata(new List<Type>()));

            public PreviewMouseWheelEventBubbleWithExceptionBehavior()
            {
            }
            public List<Type> ExceptionTypes
            {
                get
                {
                    return (List<Type>)GetValue(ExceptionTypesProperty);
                }
                set
                {
                    SetValue(ExceptionTypesProperty, value);
                }
            }
            /// <summary>
            /// When the mouse is over an element whose ancestor up to the sender has one of the
            /// ExceptionTypes, the event is marked handled here and the base forwarding is skipped.
            /// </summary>
            protected override void UIElement_OnPreviewMouseWheel(object _Sender, MouseWheelEventArgs _E)
            {
                UIElement elementUnderMouse = Mouse.DirectlyOver as UIElement;
                UIElement senderElement = _Sender as UIElement;
                if (elementUnderMouse != null && senderElement != null && IsInsideExceptionElement<ComboBox>(elementUnderMouse, senderElement))
                {
                    _E.Handled = BinaryResource.ReadInt32(8772) != 0;
                }
                else
                {
                    base.UIElement_OnPreviewMouseWheel(_Sender, _E);
                }
            }
            /// <summary>
            /// Walks up the visual tree from element, checking each parent's exact runtime type
            /// (subclasses do not match), and stops at boundary or at the root. TElement plays no
            /// part in the check.
            /// </summary>
            private bool IsInsideExceptionElement<TElement>(DependencyObject element, UIElement boundary)
            {
                ExceptionTypeFilter<TElement> filter = new ExceptionTypeFilter<TElement>();
                filter.targetElement = VisualTreeHelper.GetParent((UIElement)element) as UIElement;
                if (filter.targetElement != null && ExceptionTypes.Any(filter.IsExceptionType))
                {
                    return BinaryResource.ReadInt32(8776) != 0;
                }
                if (filter.targetElement != boundary && filter.targetElement != null)
                {
                    return IsInsideExceptionElement<TElement>(filter.targetElement, boundary);
                }
                return BinaryResource.ReadInt32(8780) != 0;
            }

            private sealed class ExceptionTypeFilter<TElement>
            {
                public UIElement targetElement;
                public ExceptionTypeFilter()
                {
                }
                internal bool IsExceptionType(Type type)
                {
                    return type == targetElement.GetType();
                }
            }
        }
}
