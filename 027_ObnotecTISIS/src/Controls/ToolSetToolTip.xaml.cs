/*
 * A UserControl defined wholly in XAML; its constructor only loads that markup through
 * InitializeComponent and adds no behaviour in code.
 */
using System.Windows.Controls;


namespace Obnotec.TISIS.Controls
{
    /// <summary>
    /// Logique d'interaction pour ToolSetToolTip.xaml
    /// </summary>
    public partial class ToolSetToolTip : UserControl
    {
        #region CONSTRUCTORS

        public ToolSetToolTip()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
