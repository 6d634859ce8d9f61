using System.Windows;

namespace ArticleEditor.DXHelpers
{
    /// <summary>
    /// Binding proxy: a Freezable placed in resources inherits the DataContext of the element that
    /// holds it, so bindings outside the visual tree can reach it through Data.
    /// </summary>
    public class Proxy : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(object), typeof(Proxy), new UIPropertyMetadata(null));

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new Proxy();
        }
    }

    /// <summary>
    /// Attaches a Proxy to an element of the visual tree (Proxy attached property); the proxy's
    /// Data follows the element's DataContext.
    /// </summary>
    public static class VisualTreeResourceDictionaryProxy
    {
        public static readonly DependencyProperty ProxyProperty =
            DependencyProperty.RegisterAttached("Proxy", typeof(Proxy), typeof(VisualTreeResourceDictionaryProxy), new PropertyMetadata(null, OnProxyChanged));

        public static Proxy GetProxy(DependencyObject _Element)
        {
            return (Proxy)_Element.GetValue(ProxyProperty);
        }

        public static void SetProxy(DependencyObject _Element, Proxy _Value)
        {
            _Element.SetValue(ProxyProperty, _Value);
        }

        private static void OnProxyChanged(DependencyObject _Element, DependencyPropertyChangedEventArgs _E)
        {
            FrameworkElement element = _Element as FrameworkElement;
            Proxy proxy = _E.NewValue as Proxy;
            if (element == null || proxy == null)
                return;
            proxy.Data = element.DataContext;
            element.DataContextChanged += (_Sender, _Args) => proxy.Data = _Args.NewValue;
        }
    }
}
