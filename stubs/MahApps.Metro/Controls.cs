// Stand-in for MahApps.Metro's controls (MahApps.Metro.Controls), not served here. Compile-only:
// each control is its plain WPF base with the properties and events that the parts set.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls.Dialogs")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/controls", "mah")]

namespace MahApps.Metro.Controls
{
    /// <summary>Where a flyout comes in from.</summary>
    public enum Position
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>The window with window commands and flyouts in its title bar.</summary>
    public class MetroWindow : Window
    {
        public static readonly DependencyProperty ShowMinButtonProperty = Register("ShowMinButton", typeof(bool), true);
        public static readonly DependencyProperty ShowCloseButtonProperty = Register("ShowCloseButton", typeof(bool), true);
        public static readonly DependencyProperty IgnoreTaskbarOnMaximizeProperty = Register("IgnoreTaskbarOnMaximize", typeof(bool), false);
        public static readonly DependencyProperty UseNoneWindowStyleProperty = Register("UseNoneWindowStyle", typeof(bool), false);

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(MetroWindow), new PropertyMetadata(defaultValue));
        }

        public bool ShowMinButton { get { return (bool)GetValue(ShowMinButtonProperty); } set { SetValue(ShowMinButtonProperty, value); } }
        public bool ShowCloseButton { get { return (bool)GetValue(ShowCloseButtonProperty); } set { SetValue(ShowCloseButtonProperty, value); } }
        public bool IgnoreTaskbarOnMaximize { get { return (bool)GetValue(IgnoreTaskbarOnMaximizeProperty); } set { SetValue(IgnoreTaskbarOnMaximizeProperty, value); } }
        public bool UseNoneWindowStyle { get { return (bool)GetValue(UseNoneWindowStyleProperty); } set { SetValue(UseNoneWindowStyleProperty, value); } }
    }

    /// <summary>Buttons shown in a window's title bar.</summary>
    public class WindowCommands : ToolBar
    {
    }

    /// <summary>A panel that slides in from a side of the window.</summary>
    public class Flyout : HeaderedContentControl
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(Flyout),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(Position), typeof(Flyout), new PropertyMetadata(Position.Left));

        public event RoutedEventHandler IsOpenChanged;

        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }
        public Position Position { get { return (Position)GetValue(PositionProperty); } set { SetValue(PositionProperty, value); } }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var flyout = (Flyout)d;
            flyout.IsOpenChanged?.Invoke(flyout, new RoutedEventArgs());
        }
    }

    /// <summary>An on/off switch.</summary>
    public class ToggleSwitch : Control
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ToggleSwitch),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

        public event RoutedEventHandler Toggled;

        public bool? IsChecked { get { return (bool?)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toggleSwitch = (ToggleSwitch)d;
            toggleSwitch.Toggled?.Invoke(toggleSwitch, new RoutedEventArgs());
        }
    }

    /// <summary>A button with a drop-down list of items to choose from.</summary>
    public class SplitButton : ComboBox
    {
        public static readonly RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SplitButton));

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }
    }

    /// <summary>A numeric text box with up/down buttons.</summary>
    public class NumericUpDown : Control
    {
        public static readonly DependencyProperty InterceptManualEnterProperty =
            DependencyProperty.Register("InterceptManualEnter", typeof(bool), typeof(NumericUpDown), new PropertyMetadata(true));

        public bool InterceptManualEnter { get { return (bool)GetValue(InterceptManualEnterProperty); } set { SetValue(InterceptManualEnterProperty, value); } }
    }

    /// <summary>The flyouts of a window.</summary>
    public class FlyoutsControl : ItemsControl
    {
    }
}
