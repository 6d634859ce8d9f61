/*
 * Prepares the tools of a program document: it rescales tool wear, offset and geometry values when
 * a loaded part file has a particular header type, copies presetter formulas from the document's
 * machine, and links each tool back to its owning article. All three methods read and change the
 * document given to the constructor. InitializeGeometry divides values in place, so calling it
 * twice on the same tools divides them twice.
 */
namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using global::Obnotec.DNCLib.Common;
    using global::Obnotec.DNCLib.Part.Data;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Linq;
    using global::Obnotec.TISIS.Document;
    using global::System;
    using global::Jace;
    using global::System.Collections.ObjectModel;
    using global::Singletons;

    public partial class DocumentToolManager
    {
        /// <summary>
        /// The engine is shared by all instances, and the en-US culture means numbers in formulas
        /// are parsed with a period as decimal separator whatever the system culture is.
        /// </summary>
        protected static readonly CalculationEngine s_CalculationEngine = new CalculationEngine(CultureInfo.GetCultureInfo("en-US"));

        public event EventHandler ToolArticlesChanged;

        public DocumentToolManager(ProgramDocumentBase _Document) => this.Document = _Document;

        public ProgramDocumentBase Document { get; set; }

        public void InitializeGeometry(PartFile _File)
        {
            PartFile file = _File;
            // A null file leaves every tool untouched.
            if (file == null) return;
            // Scaling happens only when the header type equals the integer read from the resource
            // reader. Each divisor is read again for every tool and every axis.
            if ((int)file.Header.Type == ResourceReader.ReadInt32(22740))
                foreach (var tool in this.Document.ToolArticles.SelectMany(x => x.Tools))
                {
                    foreach (var wear in tool.Wears)
                    {
                        wear.X /= ResourceReader.ReadDouble(22744);
                        wear.Z /= ResourceReader.ReadDouble(22752);
                        wear.Y /= ResourceReader.ReadDouble(22760);
                        wear.B /= ResourceReader.ReadDouble(22768);
                        wear.C /= ResourceReader.ReadDouble(22776);
                    }
                    foreach (var offset in tool.TrueBaseOffsets)
                    {
                        offset.X /= ResourceReader.ReadDouble(22784);
                        offset.Z /= ResourceReader.ReadDouble(22792);
                        offset.Y /= ResourceReader.ReadDouble(22800);
                        offset.B /= ResourceReader.ReadDouble(22808);
                        offset.C /= ResourceReader.ReadDouble(22816);
                    }
                    // After the wear and TrueBaseOffsets lists, the geometry angles and then the
                    // tool's single BaseOffset are divided the same way.
                    tool.Geometry.BRotation /= ResourceReader.ReadDouble(22824);
                    tool.Geometry.CRotation /= ResourceReader.ReadDouble(22832);
                    tool.Geometry.Alpha /= ResourceReader.ReadDouble(22840);
                    tool.BaseOffset.X /= ResourceReader.ReadDouble(22848);
                    tool.BaseOffset.Z /= ResourceReader.ReadDouble(22856);
                    tool.BaseOffset.Y /= ResourceReader.ReadDouble(22864);
                    tool.BaseOffset.B /= ResourceReader.ReadDouble(22872);
                    tool.BaseOffset.C /= ResourceReader.ReadDouble(22880);
                }
        }

        public void LoadPresetterFormulas()
        {
            // Without a machine, the document keeps whatever formula set and formulas it already
            // had.
            if (this.Document.Machine != null)
            {
                this.Document.PresetterFormulaSet = this.Document.Machine.PresetterFormulaSet;
                // ToList gives the document a new list, so adding or removing formulas there does
                // not change the machine's collection.
                this.Document.PresetterFormulas = this.Document.Machine.PresetterFormulas.ToList();
            }
        }
        public void InitMachineArticleTool()
        {
            // Sets every tool's Parent to the article that contains it, so each tool can reach its
            // owning article.
            foreach (var ToolArticle in this.Document.ToolArticles)
            {
                foreach (var Tool in ToolArticle.Tools)
                    Tool.Parent = ToolArticle;
            }
        }
    }
}
