// The edition view's 2D plot shows the lines of a channel editor in the ISO plot
// window (ZX plane, the lathe's working plane), with the edition's text editor settings.
using System.Windows;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Controls.ISOPlot;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class PostProcessingOperatorConfigurationControl2DPlot2
    {
        /// <summary>
        /// Opens the plot window on the editor's lines from the start line to the end line (both
        /// -1: the whole channel).
        /// </summary>
        public static void Show(ProgramDocumentBase _Document, ProgramEditor _Editor, int _StartLine, int _EndLine)
        {
            if (_Editor == null)
                return;
            var lWindow = new ISOPlotWindow(EnumISOPlane.ZX)
            {
                Owner = Application.Current?.MainWindow,
                MainViewModel = _Document?.MainViewModel
            };
            lWindow.Initialize(_Editor, _Document?.MainViewModel?.Settings?.EditionSettings?.TextEditorSettings, _StartLine, _EndLine);
            lWindow.Show();
        }
    }
}
