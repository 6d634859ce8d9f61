/*
 * A user control whose markup is loaded by InitializeComponent. It exposes one Fill brush as a
 * dependency property, so styles, bindings and XAML can set it.
 */
using MahApps.Metro;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Common.Controls
{
    public partial class ProgressGear : UserControl
    {
        public ProgressGear()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instances that never set Fill share one default solid brush of RGB 14, 147, 204.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
           DependencyProperty.Register(nameof(Fill), typeof(Brush), typeof(ProgressGear), new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(14, 147, 204)),
               FrameworkPropertyMetadataOptions.None));

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
    }
}
