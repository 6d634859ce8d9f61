/*
 * A user control whose code only loads its XAML-defined content through InitializeComponent; it
 * has no state or handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.Steps;
using ISOTracer.Utilities;

namespace ISOTracer.Views.Settings
{
    /// <summary>
    /// Logique d'interaction pour DrawingSettings.xaml
    /// </summary>
    public partial class DrawingSettings : UserControl
    {
        public DrawingSettings()
        {
            InitializeComponent();
        }
    }
}
