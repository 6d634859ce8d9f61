// Stand-in for MindFusion.Keyboard.Wpf's on-screen keyboard (MindFusion.UI.Wpf: VirtualKeyboard,
// Key, SpecialKey, KeyboardLayout, VirtualKeyEventArgs) and its component licensing
// (MindFusion.Licensing), not served here. Compile-only: the keyboard has no keys and shows nothing.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MindFusion.Licensing
{
    /// <summary>Registers the component licence keys of the library.</summary>
    public static class LicenseManager
    {
        private static readonly List<string> s_Licenses = new List<string>();

        public static void AddLicense(string license)
        {
            lock (s_Licenses) s_Licenses.Add(license);
        }
    }
}

namespace MindFusion.UI.Wpf
{
    /// <summary>A key of the on-screen keyboard.</summary>
    public class Key : Control
    {
        /// <summary>Whether the key is drawn wrapped (latched).</summary>
        public bool IsWrapped { get; set; }
    }

    /// <summary>A key that sends a virtual-key code.</summary>
    public class SpecialKey : Key
    {
        /// <summary>The identifier given to the key in its layout.</summary>
        public string Id { get; set; }

        /// <summary>The virtual-key code sent, if any.</summary>
        public int? Value { get; set; }

        private object m_Label;

        /// <summary>The WPF key of the virtual-key code sent (None without a code).</summary>
        public static explicit operator System.Windows.Input.Key(SpecialKey key)
        {
            return key.Value.HasValue ? System.Windows.Input.KeyInterop.KeyFromVirtualKey(key.Value.Value) : System.Windows.Input.Key.None;
        }

        /// <summary>The text shown on the key.</summary>
        public object GetLabel()
        {
            return m_Label;
        }
    }

    /// <summary>The arrangement of the keys, as read from a layout file.</summary>
    public class KeyboardLayout
    {
        private readonly List<Key> m_Keys = new List<Key>();

        /// <summary>The keys of the layout.</summary>
        public IList<Key> Keys { get { return m_Keys; } }

        public static KeyboardLayout Load(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            return new KeyboardLayout();
        }

        public static KeyboardLayout Create(System.IO.Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            return new KeyboardLayout();
        }
    }

    /// <summary>The key that was pressed.</summary>
    public class VirtualKeyEventArgs : RoutedEventArgs
    {
        public VirtualKeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; private set; }
    }

    /// <summary>The on-screen keyboard. Compile-only: it has no keys.</summary>
    public class VirtualKeyboard : Control
    {
        public event EventHandler<VirtualKeyEventArgs> KeyPressed;

        public KeyboardLayout Layout { get; set; }

        /// <summary>The layout shown (the same as Layout).</summary>
        public KeyboardLayout Keyboard
        {
            get { return Layout; }
            set { Layout = value; }
        }

        /// <summary>The key of the layout that sends this key; null, as there are no keys.</summary>
        public Key GetKey(System.Windows.Input.Key key)
        {
            return null;
        }

        /// <summary>Whether the key is shown pressed (a latched modifier or lock); none is.</summary>
        public bool GetKeyState(System.Windows.Input.Key key)
        {
            return false;
        }

        public void Press(Key key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            KeyPressed?.Invoke(this, new VirtualKeyEventArgs(key));
        }
    }
}
