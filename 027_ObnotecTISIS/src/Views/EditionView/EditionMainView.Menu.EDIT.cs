// The edition menu bar calls the view's find dialog, 2D plot and error plot
// under these names.
using System.Linq;
using System.Windows;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>Opens the find-and-replace dialog (<see cref="ShowFindDialog"/>).</summary>
        public void ReplaceNumberAndText(Window _Owner)
        {
            ShowFindDialog(_Owner);
        }

        /// <summary>Shows the 2D plot of the selection (<see cref="Show2DPlotWindow"/>).</summary>
        public void ShowiSeriePlotIn2D()
        {
            Show2DPlotWindow();
        }

        /// <summary>Closes the plot windows open on the document's programs.</summary>
        public void CloseErrorPlot(ProgramDocumentBase _Document)
        {
            if (Application.Current == null)
                return;
            foreach (Window lWindow in Application.Current.Windows.OfType<Obnotec.TISIS.Controls.ISOPlot.ISOPlotWindow>().ToList())
                lWindow.Close();
        }
    }
}
