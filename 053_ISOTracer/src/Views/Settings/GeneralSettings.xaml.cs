/*
 * A user control with no code beyond loading its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ISOTracer.Views.Settings
{
    /// <summary>
    /// Logique d'interaction pour GeneralSettings.xaml
    /// </summary>
    public partial class GeneralSettings : UserControl
    {

        public GeneralSettings()
        {
            InitializeComponent();
        }
    }
}
