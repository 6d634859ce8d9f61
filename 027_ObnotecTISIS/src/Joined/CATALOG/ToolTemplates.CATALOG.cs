// What the tool templates and the tools helper ask of the document and the main view model:
// the measure of a geometry (ToolGeometryHelper.StartMeasure), the machine's torque axes and its
// highest tool corrector (both machine constants that are not in the program: they throw).
using System;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.Tools
{
    /// <summary>Starts the measure of a tool geometry.</summary>
    public static class ToolGeometryHelper
    {
        /// <summary>Opens the measure dialog for the geometry and the document's tool that holds it.</summary>
        public static void StartMeasure(MainViewModel _MainViewModel, Geometry _Geometry, ProgramDocumentBase _Document)
        {
            if (_MainViewModel == null || _Geometry == null)
            {
                return;
            }
            Tool l_Tool = null;
            if (_Document != null && _Document.Part != null && _Document.Part.ToolCatalogs != null)
            {
                l_Tool = _Document.Part.ToolCatalogs
                    .SelectMany(_Catalog => _Catalog.ToolArticles)
                    .SelectMany(_Article => _Article.Tools)
                    .FirstOrDefault(_T => _T.Geometries != null && _T.Geometries.Contains(_Geometry));
            }
            _MainViewModel.ShowMeasureToolDialog(_Geometry, l_Tool);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The machining limits of the document's machine.</summary>
    public sealed class MachiningConfiguration
    {
        /// <summary>The highest tool corrector number of the machine (a machine constant not in the program).</summary>
        public int MaximalToolMachineCorrector
        {
            get { throw new NotSupportedException("The machine's highest tool corrector number is not available."); }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private readonly MachiningConfiguration m_MachiningConfig = new MachiningConfiguration();

        /// <summary>The machining limits of the document's machine.</summary>
        public MachiningConfiguration MachiningConfig => m_MachiningConfig;

        /// <summary>The number of axes of the machine with torque management (a machine constant not in the program).</summary>
        public int AxesTorque
        {
            get { throw new NotSupportedException("The machine's number of torque axes is not available."); }
        }
    }
}
