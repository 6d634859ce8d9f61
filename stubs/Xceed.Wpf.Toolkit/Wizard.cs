// Stand-in for Xceed.Wpf.Toolkit's Wizard, WizardPage and WizardPageType (Extended WPF Toolkit),
// not served here. Compile-only: the wizard holds its pages and shows no navigation.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>The layout of a wizard page.</summary>
    public enum WizardPageType
    {
        Exterior,
        Interior
    }

    /// <summary>A page of a wizard.</summary>
    public class WizardPage : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(WizardPage));

        public static readonly DependencyProperty PageTypeProperty =
            DependencyProperty.Register("PageType", typeof(WizardPageType), typeof(WizardPage), new PropertyMetadata(WizardPageType.Exterior));

        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        public WizardPageType PageType { get { return (WizardPageType)GetValue(PageTypeProperty); } set { SetValue(PageTypeProperty, value); } }
    }

    /// <summary>A sequence of pages ending with Finish.</summary>
    public class Wizard : ItemsControl
    {
        public static readonly RoutedEvent FinishEvent =
            EventManager.RegisterRoutedEvent("Finish", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

        public event RoutedEventHandler Finish
        {
            add { AddHandler(FinishEvent, value); }
            remove { RemoveHandler(FinishEvent, value); }
        }
    }
}
