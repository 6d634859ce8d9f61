/*
 * Label subclass that makes itself its own DataContext before loading its markup, so bindings
 * there without an explicit source resolve against Number and TextWrapping.
 */
using System.Windows.Controls;

namespace ISOTracer.Controls
{
    /// <summary>
    /// Logique d'interaction pour StepTextBlock.xaml
    /// </summary>
    public partial class StepTextBlock : Label
    {
        #region Properties
        public string Number { get; set; }
        public System.Windows.TextWrapping TextWrapping { get; set; }
        #endregion

        public StepTextBlock()
        {
            DataContext = this;
            InitializeComponent();
        }
    }
}
