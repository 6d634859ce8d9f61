// What the ISO and movement exports of ProgramDocumentBase.NormalizeIsoCode.cs hand over:
// the language's keywords (its main functions) and editor properties (its auxiliary functions) that the
// exporter writes with, the cycles' colours of a channel result, the movement exporter and the document's
// working center, tool catalogs and tool depth measures; and the tool number the catalog sort uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Export;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.Document
{
    public static class ILanguageExportExtensions
    {
        extension(ILanguage _Language)
        {
            /// <summary>The language's keywords: its main functions by channel, code and name.</summary>
            public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> CustomKeywords => _Language.GetMainFunctions();

            /// <summary>The language's editor properties: its auxiliary functions by channel, code and name.</summary>
            public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> Properties => _Language.GetAuxFunctions();
        }
    }

    /// <summary>The cycles of a channel result and the colours they are shown with.</summary>
    public class ChannelCyclesDefinition
    {
        private readonly Dictionary<string, System.Windows.Media.Color> m_CyclesColorsOutput = new Dictionary<string, System.Windows.Media.Color>();

        /// <summary>The colour of each cycle (by cycle name) in the output.</summary>
        public IDictionary<string, System.Windows.Media.Color> CyclesColorsOutput
        {
            get { return m_CyclesColorsOutput; }
        }
    }

    public static class IsoExporterExportExtensions
    {
        private static readonly ConditionalWeakTable<ISOAnalyzerChannelResult, ChannelCyclesDefinition> s_CyclesDefinitions = new ConditionalWeakTable<ISOAnalyzerChannelResult, ChannelCyclesDefinition>();
        private static readonly ConditionalWeakTable<IsoExporter, IDictionary<string, System.Windows.Media.Color>> s_CyclesColors = new ConditionalWeakTable<IsoExporter, IDictionary<string, System.Windows.Media.Color>>();

        extension(ISOAnalyzerChannelResult _ChannelResult)
        {
            /// <summary>The cycles definition of the channel result.</summary>
            public ChannelCyclesDefinition CyclesDefinition => s_CyclesDefinitions.GetValue(_ChannelResult, r => new ChannelCyclesDefinition());
        }

        extension(IsoExporter _Exporter)
        {
            /// <summary>Gives the exporter the keywords (main functions) it writes with.</summary>
            public void SetCustomKeywords(IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> _Keywords)
            {
                _Exporter.MainFunctions = _Keywords;
            }

            /// <summary>Gives the exporter the editor properties (auxiliary functions) it writes with.</summary>
            public void SetEditorProperties(IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> _Properties)
            {
                _Exporter.AuxFunctions = _Properties;
            }

            /// <summary>Gives the exporter the colours of the cycles it writes.</summary>
            public void SetCyclesColors(IDictionary<string, System.Windows.Media.Color> _Colors)
            {
                s_CyclesColors.AddOrUpdate(_Exporter, _Colors);
            }

            /// <summary>The cycles' colours last given to the exporter (null before any).</summary>
            public IDictionary<string, System.Windows.Media.Color> CyclesColors
            {
                get
                {
                    IDictionary<string, System.Windows.Media.Color> colors;
                    return s_CyclesColors.TryGetValue(_Exporter, out colors) ? colors : null;
                }
            }
        }
    }

    /// <summary>Writes the movement information of an analysis to a file (its layout is not given).</summary>
    public sealed class MovementInformationExporter
    {
        private static readonly MovementInformationExporter s_Instance = new MovementInformationExporter();

        public static MovementInformationExporter Instance
        {
            get { return s_Instance; }
        }

        public void ExportInformation(ISOAnalyzerOutput _Output, Obnotec.DNCLib.EnumMachineType _LanguageKey, IList<Obnotec.TISIS.Database.Model.PresetterFormula> _PresetterFormulas, MachineBase _WorkingCenter, IList<ToolCatalog> _ToolsCatalog, IList<Tool> _ToolDepthMeasures, string _Path)
        {
            throw new NotSupportedException("The movement information file layout is not available.");
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The working center (machine) of the document.</summary>
        public MachineBase WorkingCenter
        {
            get { return this.Machine; }
        }

        /// <summary>The tool catalogs of the document's part.</summary>
        public IList<ToolCatalog> ToolsCatalog
        {
            get { return this.PartFile != null && this.PartFile.ToolCatalogs != null ? this.PartFile.ToolCatalogs.ToList() : new List<ToolCatalog>(); }
        }

        /// <summary>The tools whose depth is measured: every tool of the part's catalogs.</summary>
        public IList<Tool> ToolDepthMeasures
        {
            get { return this.PartFile != null ? GetListToolCatalog(this.PartFile) : new List<Tool>(); }
        }
    }

    public abstract partial class DocumentBase
    {
        /// <summary>
        /// The tool number (with its magazine digits) a tool code carries: the digits of the code read as one
        /// number (int.MaxValue for a code without digits, so such tools sort last).
        /// </summary>
        protected int GetToolNumberWithMagazine(object _Code)
        {
            string code = _Code != null ? Convert.ToString(_Code, CultureInfo.InvariantCulture) : null;
            string digits = code != null ? new string(code.Where(char.IsDigit).ToArray()) : string.Empty;
            int number;
            return digits.Length > 0 && int.TryParse(digits, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : int.MaxValue;
        }
    }
}
