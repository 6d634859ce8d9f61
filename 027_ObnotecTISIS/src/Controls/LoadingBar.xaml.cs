/*
 * Code-behind for a loading bar whose constructor only builds its XAML content.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Obnotec.TISIS.Controls
{
    public partial class LoadingBar
    {
        public LoadingBar()
        {
            InitializeComponent();
        }
    }
}
