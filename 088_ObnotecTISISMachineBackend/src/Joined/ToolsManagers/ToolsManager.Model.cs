// Members of the tool model, of the machine model and of the part data model (050) that the CNC
// tool manager (ToolsManager) reads under other names. Each forwards to the member that holds the
// value; what nothing holds is plain data (the tool's catalog, identification and corrector codes,
// a geometry's per-direction flags, the second tool of the tool life, the correctors' signs).
global using EnumToolLifePhase = Obnotec.DNCLib.TIWX.Data.Enum.EnumToolLifePhase;
global using EnumLinearCorrectionPhase = Obnotec.DNCLib.TIWX.Data.Enum.EnumLinearCorrectionPhase;
global using LinearCorrection = Obnotec.DNCLib.TIWX.Data.LinearCorrection;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using TISIS.MachineBackend.Access.Data;
using PartData = Obnotec.DNCLib.Part.Data;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public partial class Tool
    {
        /// <summary>Name of the catalog the tool comes from (empty for a tool of no catalog).</summary>
        public string Catalog { get; set; } = string.Empty;

        /// <summary>Name of the tool in its catalog.</summary>
        public string ToolIdentification { get; set; } = string.Empty;

        /// <summary>Corrector number of the tool (position of its article times the stride, plus its own).</summary>
        public int CorrectorNumber { get; set; }

        /// <summary>Code of the tool written in the CNC's tool table.</summary>
        public int ToolCode { get; set; }

        /// <summary>Information value written with the tool code in the CNC's tool table.</summary>
        public double Info { get; set; }

        /// <summary>Length of the tool, written as the length wear of its correctors.</summary>
        public double ToolLength { get; set; }

        /// <summary>Radius wear of the tool.</summary>
        public double ToolWear { get; set; }

        /// <summary>The geometries of the tool.</summary>
        [XmlIgnore]
        public ObservableCollection<Geometry> Geometries => GeometryList;
    }

    public partial class Configuration
    {
        /// <summary>Virtual geometries (of no geometry id) are applied as local geometries only.</summary>
        public bool DisableVirtualGeometries { get; set; }
    }

    public partial class Geometry
    {
        private readonly Dictionary<string, bool> m_Modified = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> m_Editable = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> m_WarningActive = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> m_WarningRemovable = new Dictionary<string, bool>();
        private int m_UpdateCount;

        /// <summary>Kind of the geometry, taken from the catalog geometry.</summary>
        public string Kind { get; set; }

        /// <summary>True when the geometry has more than one corrector.</summary>
        public bool MultiCorrector { get; set; }

        /// <summary>The geometry's name: its number, as text.</summary>
        [XmlIgnore]
        public string Name => GeometryNumber.ToString();

        [XmlIgnore]
        public string Number => Name;

        [XmlIgnore]
        public List<Offset> Offsets => OffsetList;

        public List<Offset> GetOffsets() => OffsetList;

        /// <summary>Nominal values of the geometry, and the limits of its wear.</summary>
        [XmlIgnore]
        public Direction Nominal => Geometries;

        [XmlIgnore]
        public Direction Wear => UserWear;

        [XmlIgnore]
        public Direction LowerLimit => MinWearLimit;

        [XmlIgnore]
        public Direction UpperLimit => MaxWearLimit;

        /// <summary>The position reached by the linear correction, per axis.</summary>
        [XmlIgnore]
        public Direction Direction => LinearCorrection;

        /// <summary>The measured position of the geometry.</summary>
        [XmlIgnore]
        public Direction Position => ExternalCorrection;

        /// <summary>The three wear rows summed into the CNC wear.</summary>
        [XmlIgnore]
        public Direction VirginPositionWearRow => ExternalCorrection;

        [XmlIgnore]
        public Direction UserDefinedWearRow => UserWear;

        [XmlIgnore]
        public Direction CalculatedWearRow => LinearCorrection;

        /// <summary>Radius wear of the geometry: the X wear.</summary>
        [XmlIgnore]
        public double RadiusWear => UserWear.X;

        [XmlIgnore]
        public LinearCorrectionInfos LinearCorrections => LinearCorrectionInfos;

        [XmlIgnore]
        public ToolLife ToolLife => ToolLifeInfos;

        public void Initialize(Machine _Machine) => Initialise(_Machine);

        /// <summary>Saves the tools, with this geometry.</summary>
        public void Save() => ToolsManager.SaveToolGeometryFile();

        public void BeginUpdate() => m_UpdateCount++;

        /// <summary>Ends an update; the last one reports every property as changed.</summary>
        public void EndUpdate()
        {
            if (m_UpdateCount > 0) m_UpdateCount--;
            if (m_UpdateCount == 0) OnPropertyChanged(string.Empty);
        }

        public void SetModified(string _Direction, bool _Value) => m_Modified[_Direction] = _Value;
        public void SetEditable(string _Direction, bool _Value) => m_Editable[_Direction] = _Value;
        public void WarningActive(string _Direction, bool _Value) => m_WarningActive[_Direction] = _Value;
        public void WarningRemovable(string _Direction, bool _Value) => m_WarningRemovable[_Direction] = _Value;

        public bool IsModified(string _Direction) => m_Modified.TryGetValue(_Direction, out var value) && value;
        public bool IsEditable(string _Direction) => m_Editable.TryGetValue(_Direction, out var value) && value;
        public bool IsWarningActive(string _Direction) => m_WarningActive.TryGetValue(_Direction, out var value) && value;
        public bool IsWarningRemovable(string _Direction) => m_WarningRemovable.TryGetValue(_Direction, out var value) && value;

        /// <summary>Clears the warning flags of every direction.</summary>
        internal void ClearWarnings()
        {
            m_WarningActive.Clear();
            m_WarningRemovable.Clear();
        }
    }

    internal static class ToolModelNames
    {
        extension(Offset _Offset)
        {
            /// <summary>
            /// An offset names its path (channel, group, axis table) and its number in it. In the
            /// tool table an entry is a corrector number (the tool) whose correctors are indexed by
            /// path (the corrector of the tool).
            /// </summary>
            public int Channel { get => _Offset.PathNumber; set => _Offset.PathNumber = value; }
            public int Axis { get => _Offset.PathNumber; set => _Offset.PathNumber = value; }
            public int Group => _Offset.PathNumber;
            public int ToolGroup => _Offset.PathNumber;
            public int Number { get => _Offset.OffsetNumber; set => _Offset.OffsetNumber = value; }
            public int ToolNumber => _Offset.OffsetNumber;
            public int CorrectorNumber => _Offset.PathNumber;
        }

        extension(Direction _Direction)
        {
            /// <summary>The rotary axes A, B and C (alpha, beta) in the E, R and T values; Q is the T value.</summary>
            public double A { get => _Direction.E; set => _Direction.E = value; }
            public double B { get => _Direction.R; set => _Direction.R = value; }
            public double C { get => _Direction.T; set => _Direction.T = value; }
            public double Alpha => _Direction.E;
            public double Beta => _Direction.R;
            public double Q { get => _Direction.T; set => _Direction.T = value; }
        }

        extension(ToolLife _Life)
        {
            public EnumToolLifePhase Phase { get => _Life.CurrentToolLifePhase; set => _Life.CurrentToolLifePhase = value; }
            public int RealCounter { get => _Life.PartCounter; set => _Life.PartCounter = value; }
            public int TargetCounter { get => _Life.PartNumberBeforeAlarm; set => _Life.PartNumberBeforeAlarm = value; }
            public int Warning3 { get => _Life.PartNumberForWarning; set => _Life.PartNumberForWarning = value; }
        }

        extension(LinearCorrection _Correction)
        {
            /// <summary>The mode of a correction is its phase: Off (0) leaves it inactive.</summary>
            public EnumLinearCorrectionPhase Mode => _Correction.CurrentCorrectionPhase;
            public EnumLinearCorrectionPhase Phase { get => _Correction.CurrentCorrectionPhase; set => _Correction.CurrentCorrectionPhase = value; }
            public int CurrentCounterValue { get => _Correction.GlobalPartCounter; set => _Correction.GlobalPartCounter = value; }
            public int CurrentCounterShiftValue { get => _Correction.CorrectionPartCounter; set => _Correction.CorrectionPartCounter = value; }
            public int StartCount => _Correction.PartNumberBeforeStartRamp1;
            public int PhaseOneInterval => _Correction.PartNumberPerIncrementRamp1;
            public double PhaseOneStep => _Correction.WearIncrementPerPartNumberForRamp1;
            public int PhaseOneCount => _Correction.TotalPartNumberForRamp1;
            public int PhaseTwoInterval => _Correction.PartNumberPerIncrementRamp2;
            public double PhaseTwoStep => _Correction.WearIncrementPerPartNumberForRamp2;
            public int PhaseTwoCount => _Correction.TotalPartNumberForRamp2;
            public bool IsLimitReached { get => _Correction.IsOverflowed; set => _Correction.IsOverflowed = value; }

            /// <summary>The correction counts only parts made with material.</summary>
            public bool IsWithMaterialCount
            {
                get => LinearCorrectionCounting.WithMaterialCount.TryGetValue(_Correction, out var value) && value.Value;
                set => LinearCorrectionCounting.WithMaterialCount.AddOrUpdate(_Correction, new StrongBox<bool>(value));
            }
        }

        extension(AxisInfos _Axis)
        {
            public double Scale => _Axis.CorrectionFactor;
        }

        extension(Axis _Axis)
        {
            /// <summary>The path (channel) number of the axis.</summary>
            public int Number => _Axis.PathNumber;
        }

        extension(CorrectorNumberInformation _Information)
        {
            public int Number => _Information.CorrectorNumber;
        }

        extension(Position _Position)
        {
            /// <summary>The text of the position, that names its section.</summary>
            public string Type => _Position.Description;
            public int ElementOffset => _Position.Number;
            public double OffsetX => _Position.X;
            public double OffsetY => _Position.Y;
            public double OffsetZ => _Position.Z;
        }

        extension(Obnotec.TISIS.Database.IMachine _Machine)
        {
            public Obnotec.DNCLib.EnumMachineType MachineType => _Machine.DncLibMachineType;
        }

        extension(PartData.ToolCatalog _Catalog)
        {
            /// <summary>Name of the catalog: its number, as text.</summary>
            public string Name => _Catalog.NumeroDeCatalogue.ToString();
        }

        extension(PartData.ToolArticle _Article)
        {
            public Obnotec.DNCLib.Common.DefaultGeometry Dimensions => _Article.ReferenceGeometry;
            public int ToolNumber => _Article.Number;
        }

        extension(PartData.Tool _Tool)
        {
            public bool UsesGeometry => _Tool.Geometries.Count > 0;
            public int CorrectorNumber => _Tool.ToolPosition;
            public Obnotec.DNCLib.Common.DefaultGeometry Dimensions => _Tool.ToolGeometry;
        }

        extension(Obnotec.DNCLib.Common.DefaultGeometry _Geometry)
        {
            public double X => _Geometry.XGeometry;
            public double Y => _Geometry.YGeometry;
            public double Z => _Geometry.ZGeometry;
        }

        extension(PartData.Geometry _Geometry)
        {
            /// <summary>Name of the geometry: its number, as text; a geometry of number 0 is virtual.</summary>
            public string Name => _Geometry.GeometryNumber.ToString();
            public int IdGeometry => _Geometry.GeometryNumber;
            public int Number => _Geometry.GeometryNumber;
            public string Kind => _Geometry.Tipcode;
            public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<PartData.CorrectorValue> Correctors => _Geometry.CorrectorValues;

            /// <summary>The fourth to sixth values of a geometry: A (E table), R (nose radius), Q (tip, T table).</summary>
            public double A => _Geometry.FourthGeometry;
            public double R => _Geometry.Radius;
            public double Q => _Geometry.Quadrant;
        }

        extension(PartData.CorrectorValue _Corrector)
        {
            public int Axis => _Corrector.Channel;
            public int Number => _Corrector.CorrectorNumber;
        }
    }

    internal static class LinearCorrectionCounting
    {
        internal static readonly ConditionalWeakTable<LinearCorrection, StrongBox<bool>> WithMaterialCount = new ConditionalWeakTable<LinearCorrection, StrongBox<bool>>();
    }
}
