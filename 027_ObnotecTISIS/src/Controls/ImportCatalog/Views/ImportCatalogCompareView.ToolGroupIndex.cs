using MindFusion.Diagramming;
using Obnotec.DNCLib.Part.Data;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Database.Model;
using ToolSystem = Obnotec.DNCLib.Part.Data.Tool;
using Obnotec.TISIS.Utilities.StaticTools;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    /// <summary>
    /// Interaction logic for ImportCatalogCompareView.xaml
    /// </summary>
    public partial class ImportCatalogCompareView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Comprueba si es un nuevo grupo de herramientas
        /// </summary>
        /// <param name="toolSystem"></param>
        /// <returns></returns>
        private bool IsRowAfterCurrent(ToolSystemDisplay toolSystem)
        {
            // Strictly greater, so rows in the shown group are excluded.
            return toolSystem.ToolSystem.GroupIndex > this.ToolGroupIndex;
        }

        /// <summary>
        /// Comprueba si es un grupo ya visto de herramientas
        /// </summary>
        /// <param name="toolSystem"></param>
        /// <returns></returns>
        private bool IsRowBeforeCurrent(ToolSystemDisplay toolSystem)
        {
            // Strictly less, so rows in the shown group are excluded.
            return toolSystem.ToolSystem.GroupIndex < this.ToolGroupIndex;
        }

        /// <summary>
        /// Comprueba si es parte del grupo actual de herramientas
        /// </summary>
        /// <param name="toolSystem"></param>
        /// <returns></returns>
        private bool IsRowAtCurrent(ToolSystemDisplay toolSystem)
        {
            // Exactly one of the before, at and after tests holds for any row, so together they
            // sort every row into one of three bands.
            return toolSystem.ToolSystem.GroupIndex == this.ToolGroupIndex;
        }

        /// <summary>
        /// Comprueba si es parte del grupo siguiente al actual
        /// </summary>
        /// <param name="toolSystem"></param>
        /// <returns></returns>
        private bool IsRowOneAfterCurrent(ToolSystemDisplay toolSystem)
        {
            // Adds one to the current index, so only the group directly after the shown one
            // matches. With ToolGroupIndex 3, a row in group 4 matches and a row in group 5 does
            // not.
            return toolSystem.ToolSystem.GroupIndex == this.ToolGroupIndex + 1;
        }

        /// <summary>
        /// Comprueba si es un grupo anterior al actual
        /// </summary>
        /// <param name="toolSystem"></param>
        /// <returns></returns>
        private bool IsRowPrecedingCurrent(ToolSystemDisplay toolSystem)
        {
            // Gives the same result as IsRowBeforeCurrent, and a row in the shown group is never
            // counted as preceding.
            return toolSystem.ToolSystem.GroupIndex < this.ToolGroupIndex;
        }

        /// <summary>
        /// Comprueba si es un grupo posterior al actual
        /// </summary>
        /// <param name="toolSystem"></param>
        /// <returns></returns>
        private bool IsRowFollowingCurrent(ToolSystemDisplay toolSystem)
        {
            // Gives the same result as IsRowAfterCurrent, and it also holds for rows that match
            // IsRowOneAfterCurrent.
            return toolSystem.ToolSystem.GroupIndex > this.ToolGroupIndex;
        }
    }
}
