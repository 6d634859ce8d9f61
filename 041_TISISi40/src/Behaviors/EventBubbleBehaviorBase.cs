/*
 * Base for WPF behaviors that take over an input event on a FrameworkElement. Two flags, Handled
 * and StopPropagation, are dependency properties so XAML can set or bind them. Each derived
 * behavior reads both flags in its own handler.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace TISIS.i40.Behaviors
{
    public abstract class EventBubbleBehaviorBase : Behavior<FrameworkElement>
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to true, so by default the element's original event is marked handled once it
        /// has been passed on.
        /// </summary>
        public static readonly DependencyProperty HandledProperty = 
            DependencyProperty.Register("Handled", typeof (bool), typeof (EventBubbleBehaviorBase), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to false, so passing the event upward is the default path.
        /// </summary>
        public static readonly DependencyProperty StopPropagationProperty =
            DependencyProperty.Register("StopPropagation", typeof(bool), typeof(EventBubbleBehaviorBase), new FrameworkPropertyMetadata(false));

        #endregion //Dependency Properties

        #region Properties

        public bool Handled
        {
            get { return (bool) GetValue(HandledProperty); }
            set { SetValue(HandledProperty, value); }
        }

        public bool StopPropagation
        {
            get { return (bool) GetValue(StopPropagationProperty); }
            set { SetValue(StopPropagationProperty, value); }
        }
        #endregion //Properties
    }
}
