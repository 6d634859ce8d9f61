/*
 * Describes a machine as the database layer exposes it: read-only collections of its axes,
 * spindles, channels, tool systems, positions and locations, a per-functionality on/off map,
 * motion and tolerance limits, and identifiers for its template, family, subtype and
 * post-processor. Beyond these getters, the only members that act are
 * InitializeMachineDefinitionStructure, which builds a MachineDefinition from the given tool
 * articles and analyzer configuration, SetFeatureManagement, which replaces the object
 * FeatureManagement returns, and the MachineGeometryChanged event for listeners.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Database.MachinePower;
using Obnotec.TISIS.Database.Model;
using ISOTextEditor.Data;
using TISIS.MachineBackend.Common.Enums;
using DataModelMachineInfos = SolroTro.ServiceInterface.DataModel.MachineInfos;


namespace Obnotec.TISIS.Database
{
    public interface IMachine
    {
        ArticleRulesBase ArticleRules { get; }
        IList<Axis> Axes { get; }
        FeaturesManagementBase FeatureManagement { get; }
        bool IsExistingMachine { get; }
        Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage Language { get; }
        Obnotec.TISIS.Common.License.EnumLicenseOptions LicenseOption { get; }
        IList<Obnotec.TISIS.Database.Model.Location> Locations { get; }
        /// <summary>
        /// Maps a functionality to whether this machine has it switched on; reading with the
        /// indexer throws KeyNotFoundException for a functionality that has no entry, so
        /// TryGetValue or ContainsKey suits flags a machine may not list.
        /// </summary>
        IDictionary<Obnotec.TISIS.Database.EnumFunctionalitiesType, bool> MachineFunctionalities { get; }
        IList<MachineParameter> MachineParameters { get; }
        IList<Position> Positions { get; }
        IList<Obnotec.TISIS.Database.Model.PresetterFormula> PresetterFormulas { get; }
        IList<Spindle> Spindles { get; }
        IList<SynchronizedGroup> SynchronizedGroups { get; }
        IList<ToolSystem> ToolSystems { get; }
        EnumMachineType DncLibMachineType { get; }
        bool DefaultMachine { get; }
        EnumMachineTemplates EnumMachineTemplate { get; }     
        DataModelMachineInfos.EnumMachineType TRIMachineType { get; }
        EnumMachineSubtype ParentMachineSubtype { get; }
        EnumMachineSubtype MachineSubtype { get; }
        Obnotec.TISIS.Common.Model.EnumMachineFamily MachineFamily { get; }
        Obnotec.TISIS.Common.Model.EnumIsoType IsoType { get; }
        int MastercamId { get;}
        int MastercamBusinessFamilyLicense { get;}
        double TableSamplingTime { get; }
        double Acceleration { get; }
        double SuperExactStopAcceleration { get; }
        double MaxAngularAcceleration { get; }
        double MaxAngularSpeed { get; }
        double ChordToleranceContinuousMode { get; }
        double ToleranceContinuousMode { get; }
        double MaximalAngleContinuousMode { get; }
        EnumPostProcessor PostProcessor { get; }
        IList<Channel> Channels { get; }
        IList<string> ACBPlusFunctionPossibleAxes { get; }
        /// <summary>
        /// M codes keyed by a long number, each key holding a list, so one code can carry several
        /// MCodeChannel records.
        /// </summary>
        IDictionary<long, List<Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture.MCodeChannel>> MCodes { get; }
        IDictionary<int, double> MachineVariables { get; }
        /// <summary>
        /// Takes the tool articles and the analyzer configuration as inputs, so the returned
        /// MachineDefinition is built for those articles and that configuration.
        /// </summary>
        Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition InitializeMachineDefinitionStructure(IEnumerable<Obnotec.DNCLib.Part.Data.ToolArticle> _ToolArticles, Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig _Config);
        double DefaultWorkingDiameterCAxis { get; }
        bool IsRightToLeftMaterial { get; }
        bool WithoutToolArticle { get; }
        /// <summary>
        /// FeatureManagement has no setter, so this method is the interface's one way to replace
        /// the features-management object.
        /// </summary>
        void SetFeatureManagement(FeaturesManagementBase _FeaturesManagement);
        List<CollisionCheck> CollisionChecks { get; }
        IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries { get; }
        MachinePowers MachinePowers { get; }
        double PilotPointFirstCoordinate { get; }
        double PilotPointSecondCoordinate { get; }
        /// <summary>
        /// Holds one of EnumBAxisType's values, where None is 0 and so the enum's default value.
        /// </summary>
        EnumBAxisType BAxisType { get; }
        bool HasMachx { get; }
        event EventHandler MachineGeometryChanged;
    }
}
