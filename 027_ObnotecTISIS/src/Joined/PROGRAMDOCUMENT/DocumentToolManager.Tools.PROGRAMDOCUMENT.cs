// The machine parameters, the part's tool registration and the texts the document tool
// manager uses when it adds a tool or proposes new articles (DocumentToolManager.AddTool.cs).
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>The machine information the tool manager places tools with.</summary>
    public class DocumentToolMachineInformation
    {
        /// <summary>Distance between two D numbers (plateaus) of a catalog.</summary>
        public int PlateauDistanceD { get; set; }
    }

    /// <summary>The machine parameters of the tool manager.</summary>
    public class DocumentToolParameters
    {
        public DocumentToolMachineInformation MachineInformation { get; } = new DocumentToolMachineInformation();
    }

    /// <summary>Registers tools with the catalogs of a part.</summary>
    public static class ToolCatalog_TISISPart
    {
        /// <summary>Adds the tool to the part's catalog of the mounting unit (the catalog whose path is its number; the first one when none is).</summary>
        public static void AddTool(PartFile _Part, int _MountingUnit, Tool _Tool)
        {
            if (_Part == null || _Part.ToolCatalogs == null || _Tool == null)
                return;
            ToolCatalog catalog = _Part.ToolCatalogs.FirstOrDefault(c => c.Path == _MountingUnit) ?? _Part.ToolCatalogs.FirstOrDefault();
            if (catalog != null)
                catalog.AddTool(_Tool);
        }
    }

    public partial class DocumentToolManager
    {
        private readonly DocumentToolParameters m_Parameters = new DocumentToolParameters();

        /// <summary>The machine parameters of the tool manager.</summary>
        public DocumentToolParameters Parameters
        {
            get { return m_Parameters; }
        }

        /// <summary>Texts of the tool manager's messages.</summary>
        private static class Utility
        {
            public static class Helpers
            {
                public static class LocalizationHelper
                {
                    public static string GetString(string _Key, bool _AllowNotTranslated)
                    {
                        return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
                    }
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using System;
    using System.Collections.Generic;
    using Obnotec.TISIS.Database.Model;

    /// <summary>The presetter formulas the tool manager picks from (the document's formulas).</summary>
    public class DocumentToolFormulaSource
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentToolFormulaSource(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public IEnumerable<PresetterFormula> PresetterFormulas
        {
            get { return m_Document != null && m_Document.PresetterFormulas != null ? m_Document.PresetterFormulas : new List<PresetterFormula>(); }
        }
    }

    public partial class DocumentToolManager
    {
        /// <summary>The presetter formulas the tool manager picks from.</summary>
        private DocumentToolFormulaSource m_Database
        {
            get { return new DocumentToolFormulaSource(this.Document); }
        }

        /// <summary>The handlers of <see cref="ToolArticlesChanged"/>.</summary>
        private EventHandler toolArticlesChangedHandler
        {
            get { return this.ToolArticlesChanged; }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Obnotec.TISIS.Database.Model;

    public static class PresetterFormulaExtensions
    {
        extension(PresetterFormula _Formula)
        {
            /// <summary>The formula that computes the preset back from a geometry value (<see cref="PresetterFormula.InverseFormula"/>).</summary>
            public string RevertedFormula => _Formula.InverseFormula;
        }
    }
}
