// The screen's options as its start sets them (App.OnStartup): the debug display, modification and
// add-ons options and the screen flag, by name.
using System.Collections.Generic;
using System.Windows;

namespace Obnotec.TISIS.Screen
{
    public enum EnumApplicationOption
    {
        Debug,
        Modify,
        Addons,
    }

    public sealed class ApplicationOptions
    {
        public static ApplicationOptions Instance { get; } = new ApplicationOptions();

        private readonly Dictionary<string, bool> m_Options = new Dictionary<string, bool>();

        public void SetOption(string _Option, bool _Value)
        {
            lock (m_Options)
            {
                m_Options[_Option] = _Value;
            }
        }

        public void SetOption(EnumApplicationOption _Option, bool _Value)
        {
            SetOption(_Option.ToString(), _Value);
        }
    }

    /// <summary>The display mode of the main window: debug display or not.</summary>
    public class DisplayModeViewModel
    {
        public DisplayModeViewModel(bool _IsDebug)
        {
            IsDebug = _IsDebug;
        }

        public bool IsDebug { get; set; }
    }

    /// <summary>The debug display of a window, as an attached property its XAML can read.</summary>
    public static class DisplayMode
    {
        public static readonly DependencyProperty IsDebugProperty = DependencyProperty.RegisterAttached("IsDebug", typeof(bool), typeof(DisplayMode), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static void Set(DependencyObject _Element, bool _IsDebug)
        {
            _Element.SetValue(IsDebugProperty, _IsDebug);
        }
    }
}
