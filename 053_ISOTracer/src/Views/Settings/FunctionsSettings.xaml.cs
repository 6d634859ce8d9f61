/*
 * A user control whose code-behind only calls InitializeComponent, so all of its content and
 * behaviour come from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Utilities;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.Steps;

namespace ISOTracer.Views.Settings
{
    /// <summary>
    /// Interaction logic for FunctionsSettings.xaml
    /// </summary>
    partial class FunctionsSettings : UserControl
    {
        public FunctionsSettings()
        {
            InitializeComponent();
        }
    }
}
