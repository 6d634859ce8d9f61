// Stand-in for Awesomium's WPF web control (Awesomium.Windows.Controls.WebControl; 041's HelpWindow
// shows its Url in one) and the Awesomium.Core namespace, not served here. Compile-only: no page is
// loaded or shown.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.awesomium.com/winfx", "Awesomium.Windows.Controls")]

namespace Awesomium.Core
{
    // the parts import the namespace and use none of its types
    internal static class NamespaceMarker
    {
    }
}

namespace Awesomium.Windows.Controls
{
    /// <summary>Shows the page at Source. Compile-only: nothing is loaded.</summary>
    public class WebControl : Control
    {
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(Uri), typeof(WebControl));

        public Uri Source { get { return (Uri)GetValue(SourceProperty); } set { SetValue(SourceProperty, value); } }
    }
}
