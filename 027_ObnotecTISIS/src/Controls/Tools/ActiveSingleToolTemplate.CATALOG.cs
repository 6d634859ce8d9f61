using System.Windows;

namespace Obnotec.TISIS.Controls.Tools
{
    public partial class ActiveSingleToolTemplate
    {
        /// <summary>
        /// A change of the shown catalog re-reads IsToolAngle, the value this template reports
        /// from its document and main view model.
        /// </summary>
        private static void OnDocumentPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            if (_Source is ActiveSingleToolTemplate l_Template)
            {
                l_Template.OnPropertyChanged(nameof(IsToolAngle));
            }
        }
    }
}
