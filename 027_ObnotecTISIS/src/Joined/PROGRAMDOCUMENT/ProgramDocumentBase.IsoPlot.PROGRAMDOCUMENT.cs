// The ISO plot's machine definition (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis):
// the tool articles the tool services give, the analysis configuration, the machine definition computed
// for the machine and tools with its limits and load/unload values, the channel plotted (the result of the
// main file, named after the program number) and the view plane with the sync flags handed to the window.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document
{
    /// <summary>The tool articles the application's tool services provide (beside the part's catalogs).</summary>
    public static class ToolServices
    {
        private static readonly List<ToolArticle> s_ToolArticles = new List<ToolArticle>();

        /// <summary>The articles registered by the tool services.</summary>
        public static IList<ToolArticle> ToolArticles
        {
            get { return s_ToolArticles; }
        }

        /// <summary>A new list of the registered articles (the caller may add to it).</summary>
        public static List<ToolArticle> GetListToolArticle()
        {
            lock (s_ToolArticles)
            {
                return new List<ToolArticle>(s_ToolArticles);
            }
        }
    }

    /// <summary>Gives the configuration of an ISO analysis.</summary>
    public static class IsoAnalyzerConfigService
    {
        /// <summary>A new analysis configuration (its unit is set by the caller).</summary>
        public static IsoAnalyzerConfig GetConfig()
        {
            return new IsoAnalyzerConfig();
        }
    }

    /// <summary>The limits and load/unload values of a machine definition the ISO plot works with.</summary>
    public class MachineDefinitionLimits
    {
        public double UpperLimit { get; set; }
        public double LowerLimit { get; set; }
        public double Elevation { get; set; }
        public double SideToolPoint { get; set; }
        public double RadiusCenterTailStockPoint { get; set; }
        public double LoadUnloadX { get; set; }
        public double LoadUnloadZ { get; set; }
        public double LoadUnloadTime { get; set; }
        public double MaximumRaisingTimes { get; set; }
        public double StraighteningDescreasingPotRace { get; set; }
    }

    public static class IsoPlotExtensions
    {
        private static readonly ConditionalWeakTable<MachineDefinition, MachineDefinitionLimits> s_Limits = new ConditionalWeakTable<MachineDefinition, MachineDefinitionLimits>();
        private static readonly ConditionalWeakTable<ISOAnalyzerChannelResult, StrongBox<string>> s_Paths = new ConditionalWeakTable<ISOAnalyzerChannelResult, StrongBox<string>>();

        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Sets the analysis unit from the part's unit (inch stays inch, anything else is mm).</summary>
            public void SetUnit(Obnotec.DNCLib.EnumUnit _Unit)
            {
                _Config.SetUnit(_Unit == Obnotec.DNCLib.EnumUnit.INCH ? Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.INCH : Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.MM);
            }
        }

        extension(MachineDefinition _Definition)
        {
            /// <summary>The limits and load/unload values set on the definition.</summary>
            public MachineDefinitionLimits Limits => s_Limits.GetValue(_Definition, d => new MachineDefinitionLimits());

            public void SetUpperLimit(double _Value) { _Definition.Limits.UpperLimit = _Value; }
            public void SetLowerLimit(double _Value) { _Definition.Limits.LowerLimit = _Value; }
            public void SetElevation(double _Value) { _Definition.Limits.Elevation = _Value; }
            public void SetSideToolPoint(double _Value) { _Definition.Limits.SideToolPoint = _Value; }
            public void SetRadiusCenterTailStockPoint(double _Value) { _Definition.Limits.RadiusCenterTailStockPoint = _Value; }
            public void SetLoadUnloadX(double _Value) { _Definition.Limits.LoadUnloadX = _Value; }
            public void SetLoadUnloadZ(double _Value) { _Definition.Limits.LoadUnloadZ = _Value; }
            public void SetLoadUnloadTime(double _Value) { _Definition.Limits.LoadUnloadTime = _Value; }
            public void SetMaximumRaisingTimes(double _Value) { _Definition.Limits.MaximumRaisingTimes = _Value; }
            public void SetStraighteningDescreasingPotRace(double _Value) { _Definition.Limits.StraighteningDescreasingPotRace = _Value; }
        }

        extension(ISOAnalyzerChannelResult _ChannelResult)
        {
            /// <summary>The file of a sub program the result was analysed from (null for the main file).</summary>
            public string Path
            {
                get
                {
                    StrongBox<string> box;
                    return s_Paths.TryGetValue(_ChannelResult, out box) ? box.Value : null;
                }
                set
                {
                    s_Paths.AddOrUpdate(_ChannelResult, new StrongBox<string>(value));
                }
            }
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>The number of the channel's program, as invariant text (null without a program).</summary>
            public string GetProgramNumber()
            {
                return _Channel != null && _Channel.Program != null ? _Channel.Program.Number.ToString(CultureInfo.InvariantCulture) : null;
            }
        }

        extension(Channel _Channel)
        {
            /// <summary>Names the plotted channel after its program.</summary>
            public void SetProgramName(string _Name)
            {
                _Channel.Name = _Name;
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The analysis machine definition of the document's machine for the tools and configuration.</summary>
        private MachineDefinition ComputeMachineDefinition(DocumentMachineParameters _Machine, List<ToolArticle> _ToolArticles, IsoAnalyzerConfig _Config)
        {
            return this.Machine.InitializeMachineDefinitionStructure(_ToolArticles, _Config);
        }

        /// <summary>The program channel an editor shows.</summary>
        protected static ProgramChannel GetProgramChannel(ProgramChannel _Program)
        {
            return _Program;
        }

        /// <summary>
        /// The view plane of the plot: the plane of the first movement. The channel carries no wait, stop or
        /// link synchronisation data, so the sync flags keep the values they are given.
        /// </summary>
        protected static EnumISOPlane GetTypePlane(EnumISOPlane _FirstPlane, Channel _Channel, ref bool _SyncWait, ref bool _SyncStop, ref bool _SyncLink)
        {
            return _FirstPlane;
        }
    }
}
