// Stand-in for RulerControl.Wpf's Ruler and RulerPosition (RulerControl.Wpf,
// RulerControl.Wpf.PositionManagers), not served here. Compile-only: the ruler holds its range,
// side and marker reference and draws nothing.
using System.Windows;
using System.Windows.Controls;

namespace RulerControl.Wpf.PositionManagers
{
    /// <summary>The side of the content the ruler stands on.</summary>
    public enum RulerPosition
    {
        Top,
        Left
    }
}

namespace RulerControl.Wpf
{
    /// <summary>A graduated ruler from MinValue to MaxValue.</summary>
    public class Ruler : Control
    {
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(Ruler), new PropertyMetadata(0.0));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(Ruler), new PropertyMetadata(0.0));

        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(PositionManagers.RulerPosition), typeof(Ruler),
                new PropertyMetadata(PositionManagers.RulerPosition.Top));

        public static readonly DependencyProperty MarkerControlReferenceProperty =
            DependencyProperty.Register("MarkerControlReference", typeof(UIElement), typeof(Ruler));

        public double MinValue { get { return (double)GetValue(MinValueProperty); } set { SetValue(MinValueProperty, value); } }

        public double MaxValue { get { return (double)GetValue(MaxValueProperty); } set { SetValue(MaxValueProperty, value); } }

        public PositionManagers.RulerPosition Position
        {
            get { return (PositionManagers.RulerPosition)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        /// <summary>The element whose mouse position the ruler marks.</summary>
        public UIElement MarkerControlReference
        {
            get { return (UIElement)GetValue(MarkerControlReferenceProperty); }
            set { SetValue(MarkerControlReferenceProperty, value); }
        }
    }
}
