using System.Windows.Controls;

namespace Obnotec.TISIS.Common.Controls
{
    /// <summary>
    /// Wrap panel of the tool system view: lays its children out in wrapping rows.
    /// </summary>
    public class AlignableWrapPanel : WrapPanel
    {
    }
}
