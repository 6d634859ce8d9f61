/*
 * Code-behind for a user control that loads its XAML and exposes NCController as a dependency
 * property, so a parent can bind a controller to it; the default is null and no layout or
 * rendering flags are set.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Services.Focas;

namespace Obnotec.TISIS.Controls.WaitNC
{
    public partial class WaitNCControl : UserControl
    {
        public WaitNCControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty NCControllerProperty = DependencyProperty.Register(nameof(NCController), typeof(NCController),
            typeof(WaitNCControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        public NCController NCController
        {
            get { return (NCController)GetValue(NCControllerProperty); }
            set { SetValue(NCControllerProperty, value); }
        }
    }
}
