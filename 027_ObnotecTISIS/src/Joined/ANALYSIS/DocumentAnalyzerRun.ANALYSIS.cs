// What the synchronized analysis run (RunIsoSynchroAnalysis) calls: the alarm
// flag, the analyzer and machine-definition factory, the document's language and analysis options.
using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>True while a machine alarm is shown: no analysis is started meanwhile.</summary>
        public bool AlarmInProgress { get; set; }

        /// <summary>The ISO analyzer of an analysis (<see cref="CreateISOAnalyser"/>).</summary>
        protected Obnotec.TISIS.ISOAnalyzer.ISOAnalyzer CreateIsoAnalyzer(IsoAnalyzerConfig _Config, Program _Program)
        {
            return CreateISOAnalyser(_Config, _Program);
        }

        /// <summary>The analysis configuration and the machine definition of a synchronized analysis.</summary>
        private static class DocumentAnalyzerHelper
        {
            /// <summary>A new analysis configuration (its unit is set by the caller).</summary>
            internal static IsoAnalyzerConfig PrepareIsoAnalyzerConfig()
            {
                return new IsoAnalyzerConfig();
            }

            /// <summary>The machine definition the analyzer builds for the configuration.</summary>
            internal static MachineDefinition CreateMachineDefinition(DocumentAnalyzer _Analyzer, IsoAnalyzerConfig _Config)
            {
                return _Analyzer.CreateAnalysisMachineDefinition(_Config);
            }
        }
    }

    /// <summary>
    /// Packed constants of the document analysis (minimum ISO line count, virtual stop label key).
    /// Their values are not in the sources: every reader throws.
    /// </summary>
    internal static class EnumStatics
    {
        internal static int CodefaultMinIsoLinesForAnalyze { get { throw new NotSupportedException(); } }

        internal static string CdefaultVirtualLLStopObject { get { throw new NotSupportedException(); } }
    }

    internal static class MachineDefinitionNames
    {
        extension(MachineDefinition _Machine)
        {
            /// <summary>Sets the virtual stopper of the calculation (the declared StopCalculation).</summary>
            public void AddStopper(StopCalculationData _Stopper)
            {
                _Machine.StopCalculation = _Stopper;
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The editor language of a machine type (<see cref="GetLanguageForMachineType"/>).</summary>
        public ILanguage GetLanguage(EnumMachineType _MachineType)
        {
            return GetLanguageForMachineType(_MachineType);
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>Event-log categories of the server events. Their values are not in the sources: every reader throws.</summary>
    internal static class EnumServerEvents
    {
        internal static short TilulibError { get { throw new NotSupportedException(); } }
    }

    /// <summary>Event ids of the product's events. Their values are not in the sources: every reader throws.</summary>
    internal static class ProductEventId
    {
        internal static int ToolPathUnavailableInDocument { get { throw new NotSupportedException(); } }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private bool m_IncludeInAnalysis = true;
        private bool m_IsStopCalculationShown;

        /// <summary>True when head-on impacts of the tools are reported as errors by the analysis.</summary>
        public bool IncludeInAnalysis
        {
            get { return m_IncludeInAnalysis; }
            set { m_IncludeInAnalysis = value; OnPropertyChanged(nameof(IncludeInAnalysis)); }
        }

        /// <summary>True while the view tells the user that the calculation was stopped at the virtual stopper.</summary>
        public bool IsStopCalculationShown
        {
            get { return m_IsStopCalculationShown; }
        }

        /// <summary>Shows (or hides) the notice that the calculation was stopped at the virtual stopper.</summary>
        public void ShowStopCalculationException(bool _Show)
        {
            m_IsStopCalculationShown = _Show;
            OnPropertyChanged(nameof(IsStopCalculationShown));
        }
    }
}
