// The plot window's plane, help, colour and block-line helpers, written from the
// window's calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Controls.ISOPlot
{
    public partial class ISOPlotWindow
    {
        /// <summary>Shows the plot in the plane (<see cref="SetWorkingPlane"/>).</summary>
        private void SetPlane(EnumISOPlane _Plane)
        {
            SetWorkingPlane(_Plane);
        }

        /// <summary>Opens the help topic through the window's main view model.</summary>
        private void OpenHelp(Window _Owner, EnumHelpType _Type, string _Topic)
        {
            HelpManager.OpenHelp(MainViewModel, _Type, _Topic);
        }
    }

    public partial class ISOPlotTextEditor
    {
        /// <summary>Paints the lines the movements come from (without scrolling).</summary>
        public void SetMovementSelection(IList<Movement> _Movements)
        {
            List<int> lLines = _Movements == null
                ? new List<int>()
                : _Movements.Where(_M => _M != null).Select(_M => _M.NcLine).Distinct().OrderBy(_L => _L).ToList();
            ChangeBackgroundColor(lLines, false);
        }
    }

    /// <summary>Colours of the plot window.</summary>
    internal static class ISOPlotConstants
    {
        /// <summary>Background of the selected text in the plot's text editor (half-transparent blue).</summary>
        public static readonly Color TextEditorSelectBackgroundColor = Color.FromArgb(0x80, 0x33, 0x99, 0xFF);
    }

    /// <summary>Lines of the generated program a block spans.</summary>
    internal static class GeneratorHelper
    {
        /// <summary>The first line of the block on the line (the block starts on its own line).</summary>
        public static int GetLineFromFirstBlock(int _BlockLine)
        {
            return _BlockLine;
        }

        /// <summary>The last line of the block on the line (a block is one line).</summary>
        public static int GetLineFromLastBlock(int _BlockLine)
        {
            return _BlockLine;
        }
    }
}
