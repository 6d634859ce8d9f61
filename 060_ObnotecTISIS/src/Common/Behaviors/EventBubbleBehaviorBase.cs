/*
 * Abstract base for behaviors attached to a FrameworkElement that carries two bool dependency
 * properties, Handled and StopPropagation. Each has a CLR wrapper over GetValue and SetValue, so
 * the flags can be bound or styled in XAML. The class holds no event logic of its own; derived
 * behaviors read the flags.
 */
using System.Windows;
using System.Windows.Interactivity;
using Singletons;

namespace Obnotec.TISIS.Common.Behaviors
{
    public abstract class EventBubbleBehaviorBase : Behavior<FrameworkElement>
        {
            /// <summary>
            /// The default value is read from BinaryResource when the type initializes, so it is
            /// fixed for the life of the process and shared by every instance.
            /// </summary>
            public static readonly DependencyProperty HandledProperty = DependencyProperty.Register(StringTable.ReadString(21598), typeof(bool), typeof(EventBubbleBehaviorBase), new PropertyMetadata(BinaryResource.ReadInt32(8764) != 0));

            public static readonly DependencyProperty StopPropagationProperty = DependencyProperty.Register(StringTable.ReadString(21613), typeof(bool), typeof(EventBubbleBehaviorBase), new PropertyMetadata(BinaryResource.ReadInt32(8768) != 0));

            protected EventBubbleBehaviorBase() : base()
            {
            }
            public bool Handled
            {
                get
                {
                    return (bool)GetValue(HandledProperty);
                }
                set
                {
                    SetValue(HandledProperty, value);
                }
            }
            public bool StopPropagation
            {
                get
                {
                    return (bool)GetValue(StopPropagationProperty);
                }
                set
                {
                    SetValue(StopPropagationProperty, value);
                }
            }
        }
}
