// Stand-in for MahApps.Metro.IconPacks (PackIconOcticons, PackIconOcticonsKind, OcticonsExtension),
// not served here. Compile-only: the icon control draws nothing.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/iconpacks", "MahApps.Metro.IconPacks")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/iconpacks", "iconPacks")]

namespace MahApps.Metro.IconPacks
{
    /// <summary>The Octicons icons that the parts show.</summary>
    public enum PackIconOcticonsKind
    {
        None,
        Cloud,
        Trashcan,
        UploadCloud
    }

    /// <summary>An Octicons icon.</summary>
    public class PackIconOcticons : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register("Kind", typeof(PackIconOcticonsKind), typeof(PackIconOcticons), new PropertyMetadata(PackIconOcticonsKind.None));

        public PackIconOcticonsKind Kind { get { return (PackIconOcticonsKind)GetValue(KindProperty); } set { SetValue(KindProperty, value); } }
    }

    /// <summary>{iconPacks:Octicons Kind}: an Octicons icon control of that kind.</summary>
    [MarkupExtensionReturnType(typeof(PackIconOcticons))]
    public class OcticonsExtension : MarkupExtension
    {
        public OcticonsExtension()
        {
        }

        public OcticonsExtension(PackIconOcticonsKind kind)
        {
            Kind = kind;
        }

        [ConstructorArgument("kind")]
        public PackIconOcticonsKind Kind { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new PackIconOcticons { Kind = Kind };
        }
    }
}
