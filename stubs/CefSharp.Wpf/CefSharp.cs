// Stand-in for CefSharp (CefSharp: Cef, CefSettings, IBrowserProcessHandler; CefSharp.Wpf:
// ChromiumWebBrowser), not served here. There is no browser engine: Initialize reports that
// nothing was started, and the browser control holds its address and zoom level and shows nothing.
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp
{
    /// <summary>Handles browser process events.</summary>
    public interface IBrowserProcessHandler : IDisposable
    {
    }

    /// <summary>Settings of the browser engine.</summary>
    public class CefSettings
    {
        public string BrowserSubprocessPath { get; set; }
        public string CachePath { get; set; }
    }

    /// <summary>The browser engine.</summary>
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>Starts the browser engine; there is none here, so it returns false.</summary>
        public static bool Initialize(CefSettings settings, bool performDependencyCheck, IBrowserProcessHandler browserProcessHandler)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));
            IsInitialized = false;
            return false;
        }
    }
}

namespace CefSharp.Wpf
{
    /// <summary>The browser control. Compile-only: no page is loaded or shown.</summary>
    public class ChromiumWebBrowser : Control, IDisposable
    {
        public static readonly DependencyProperty AddressProperty =
            DependencyProperty.Register("Address", typeof(string), typeof(ChromiumWebBrowser));

        public static readonly DependencyProperty ZoomLevelProperty =
            DependencyProperty.Register("ZoomLevel", typeof(double), typeof(ChromiumWebBrowser), new PropertyMetadata(0.0));

        public string Address { get { return (string)GetValue(AddressProperty); } set { SetValue(AddressProperty, value); } }

        public double ZoomLevel { get { return (double)GetValue(ZoomLevelProperty); } set { SetValue(ZoomLevelProperty, value); } }

        /// <summary>Releases the browser; there is none here.</summary>
        public void Dispose()
        {
        }
    }
}
