namespace Obnotec.TISIS.AttachedProperties
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;



    /// <summary>
    /// Helpers to associate Touch events with a button
    /// </summary>
    public static class TouchButtonHelper
    {
        /// <summary>
        /// DependencyProperty backing bool flag which indicates if the button
        /// is capable of handling pressed events.
        /// </summary>
        public static readonly DependencyProperty IsTouchProperty =
            DependencyProperty.RegisterAttached("IsTouch", typeof(bool), typeof(TouchButtonHelper),
                new UIPropertyMetadata(false));




        /// <summary>
        /// DependencyProperty backing bool flag which indicates if the button
        /// is capable of handling pressed events. The setter registers handlers for Touch events
        /// </summary>
        public static readonly DependencyProperty IsTouchActivateProperty =
            DependencyProperty.RegisterAttached("IsTouchActivate", typeof(bool), typeof(TouchButtonHelper),
                new UIPropertyMetadata(false, IsTouchActivate_Changed));

        /// <summary>
        /// Handles changes to the IsTouchActivate DependencyProperty and hooks
        /// up handlers for Touch events.
        /// </summary>
        private static void IsTouchActivate_Changed(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs args_)
        {
            // Retrieve the button that was changed
            if (_DependencyObject is UIElement)
            {
                if (args_.NewValue is bool)
                {
                    // Detach any handlers already registered before they are attached again below
                    (_DependencyObject as UIElement).TouchDown -= OnTouchDown;
                    (_DependencyObject as UIElement).TouchUp -= OnTouchUp;
                    (_DependencyObject as UIElement).TouchLeave -= OnTouchLeave;
                }

                if (args_.OldValue is bool)
                {
                    if ((bool)args_.OldValue)
                    {
                        (_DependencyObject as UIElement).TouchDown -= OnTouchDown;
                        (_DependencyObject as UIElement).TouchUp -= OnTouchUp;
                        (_DependencyObject as UIElement).TouchLeave -= OnTouchLeave;
                        return;
                    }

                    (_DependencyObject as UIElement).TouchDown += OnTouchDown;
                    (_DependencyObject as UIElement).TouchUp += OnTouchUp;
                    (_DependencyObject as UIElement).TouchLeave += OnTouchLeave;
                }
            }
        }

        /// <summary>
        /// Event raised when the touch leaves the button
        /// </summary>
        private static void OnTouchLeave(object _Sender, TouchEventArgs args_)
        {
            // Touch leave clears the flag as well as touch up, so a finger that slides off the
            // element does not leave it shown as pressed.
            if (_Sender is UIElement)
            {
                (_Sender as UIElement).SetValue(IsTouchProperty, false);
            }
        }

        /// <summary>
        /// Event raised when the button is touch up
        /// </summary>
        private static void OnTouchUp(object _Sender, TouchEventArgs args_)
        {
            if (_Sender is UIElement)
            {
                (_Sender as UIElement).SetValue(IsTouchProperty, false);
            }
        }

        /// <summary>
        /// Event raised when the button is touch down
        /// </summary>
        private static void OnTouchDown(object _Sender, TouchEventArgs args_)
        {
            // Styles and triggers can bind to IsTouch, so this is the value they react to while
            // the finger is down.
            if (_Sender is UIElement)
            {
                (_Sender as UIElement).SetValue(IsTouchProperty, true);
            }
        }

        /// <summary>
        /// Retrieves the IsTouch DependencyProperty value
        /// </summary>
        /// <param name="_Element">Element to retrieve the IsTouch property from</param>
        /// <returns>Current flag indicating whether the button is being touched</returns>
        public static bool IsTouch(UIElement _Element)
        {
            // The cast cannot meet null: the property is registered as bool with a default of
            // false, so an element that was never touched reads false.
            return (bool)_Element.GetValue(IsTouchProperty);
        }
        

        /// <summary>
        /// Sets the IsTouch DependencyProperty value
        /// </summary>
        public static void SetIsTouch(UIElement _Element, bool _Value)
        {
            // A value set here stays only until the next touch down, up or leave on an activated
            // element overwrites it.
            _Element.SetValue(IsTouchProperty, _Value);
        }

        /// <summary>
        /// Retrieves the IsTouchActivate DependencyProperty value
        /// </summary>
        /// <param name="_Element">Element to retrieve the IsTouchActivate property from</param>
        /// <returns>Current flag indicating whether the button should respond to Touch events</returns>
        public static bool IsTouchActivate(UIElement _Element)
        {
            // An element that never had IsTouchActivate set returns the registered default of
            // false.
            return (bool)_Element.GetValue(IsTouchActivateProperty);
        }

        /// <summary>
        /// Sets the IsTouchActivate DependencyProperty value
        /// </summary>
        public static void SetIsTouchActivate(UIElement _Element, bool _Value)
        {
            // WPF calls IsTouchActivate_Changed only when the effective value actually changes, so
            // setting the current value again does not touch the handlers.
            _Element.SetValue(IsTouchActivateProperty, _Value);
        }
    }
}
