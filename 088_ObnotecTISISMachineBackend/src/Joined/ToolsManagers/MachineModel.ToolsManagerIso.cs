using System;
using System.Collections.Generic;
using Obnotec.TISIS.MachineBackend.ToolsManagementIso;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Members of the machine model that ToolsManagerIso reads under these names: its tool life
    /// variables, the CNC's corrector tables (one offset table per axis of a path, in the order the
    /// model builds them: X, Y, Z, E, R, T; and the tool geometry table), the emulator settings and
    /// the time of the last record.
    /// </summary>
    public partial class Machine
    {
        private static ConfigurationIso s_IsoEmulator;
        private DateTime m_LastRecordTime;

        /// <summary>Tool life variables of the CNC (end of life and warning tool and geometry numbers).</summary>
        public CncInfos ToolLifeVariables => CncInfos;

        /// <summary>Corrector tables of the CNC, by path.</summary>
        public CncInfos Parameters => CncInfos;

        /// <summary>Corrector tables of the CNC, by kind of offset.</summary>
        public ToolMemoryMap MemoryMap => new ToolMemoryMap(CncInfos);

        /// <summary>Settings of the ISO emulator, loaded and saved by ToolsManagerIso.</summary>
        public static ConfigurationIso IsoEmulator
        {
            get => s_IsoEmulator;
            set => s_IsoEmulator = value;
        }

        /// <summary>Time of the last record of the machine.</summary>
        public DateTime LastRecordTime
        {
            get => m_LastRecordTime;
            set { m_LastRecordTime = value; OnPropertyChanged(); }
        }

        public partial class MachineSettingsInfo
        {
            /// <summary>The paths (channels) of the CNC; a channel number is one more than its index.</summary>
            public List<PathInfos> Channels => m_Machine.CncInfos.CncPathInfos;

            public bool HasXCorrectors => m_Machine.CncInfos.IsToolOffsetXUsed;
            public bool HasYCorrectors => m_Machine.CncInfos.IsToolOffsetYUsed;
            public bool HasZCorrectors => m_Machine.CncInfos.IsToolOffsetZUsed;
            public bool HasACorrectors => m_Machine.CncInfos.IsToolOffsetEUsed;
            public bool HasBCorrectors => m_Machine.CncInfos.IsToolOffsetRUsed;
            public bool HasCCorrectors => m_Machine.CncInfos.IsToolOffsetTUsed;

            /// <summary>Largest difference between a corrector and its expected value that is not marked.</summary>
            public double CorrectorTolerance => NotInSource.Value<double>(nameof(CorrectorTolerance));

            /// <summary>Largest correction the machine accepts.</summary>
            public double MaximumCorrection => NotInSource.Value<double>(nameof(MaximumCorrection));

            /// <summary>Smallest correction the machine accepts.</summary>
            public double MinimumCorrection => NotInSource.Value<double>(nameof(MinimumCorrection));
        }
    }

    public partial class CncInfos
    {
        /// <summary>The paths of the CNC under the name of the corrector tables.</summary>
        public List<PathInfos> Channels => CncPathInfos;

        /// <summary>Tool and geometry numbers of the tool at the end of its life, and of the tool in warning.</summary>
        public SingleValueData<int> EndOfLifeTool => ToolLifeAlarmNumberT;
        public SingleValueData<int> EndOfLifeGeometry => ToolLifeAlarmNumberD;
        public SingleValueData<int> WarningTool => ToolLifeWarningNumberT;
        public SingleValueData<int> WarningGeometry => ToolLifeWarningNumberD;
    }

    public partial class PathInfos
    {
        public List<AxisInfos> Axes => CncPathAxisInfos;

        public List<OffsetInfos> XCorrectors => CncPathToolOffsetX;
        public List<OffsetInfos> YCorrectors => CncPathToolOffsetY;
        public List<OffsetInfos> ZCorrectors => CncPathToolOffsetZ;
        public List<OffsetInfos> ACorrectors => CncPathToolOffsetE;
        public List<OffsetInfos> BCorrectors => CncPathToolOffsetR;
        public List<OffsetInfos> CCorrectors => CncPathToolOffsetT;

        /// <summary>The tool geometry table of the path.</summary>
        public List<ToolGeometryInfos> Correctors => CncPathToolGeometryList;
    }

    public partial class OffsetInfos
    {
        /// <summary>The corrector value of the entry.</summary>
        public SingleValueData<double> Data => GeometryValue;

        public CorrectorParameter Parameter => new CorrectorParameter(GeometryValue);
    }

    public partial class ToolGeometryInfos
    {
        /// <summary>The four values WriteToolCorrectors writes in a table entry, in its order.</summary>
        public SingleValueData<double> Ut1 => ToolGeometryNumber;
        public SingleValueData<double> Ut2 => ToolGeometryGear;
        public SingleValueData<double> Ut3 => ToolGeometryPosition;
        public SingleValueData<double> Ut4 => ToolGeometryToolType;
    }

    public partial class AxisInfos
    {
        public double LinearCompensationFactor => CorrectionFactor;
    }

    /// <summary>The CNC value of one corrector.</summary>
    public sealed class CorrectorParameter
    {
        public CorrectorParameter(SingleValueData<double> _Value)
        {
            Value = _Value;
        }

        public SingleValueData<double> Value { get; }
    }

    /// <summary>The corrector tables of the CNC by kind of offset (1 to 6: X, Y, Z, E, R, T).</summary>
    public sealed class ToolMemoryMap
    {
        private readonly CncInfos m_CncInfos;

        public ToolMemoryMap(CncInfos _CncInfos)
        {
            m_CncInfos = _CncInfos;
        }

        public bool SupportsOffset1 => m_CncInfos.IsToolOffsetXUsed;
        public bool SupportsOffset2 => m_CncInfos.IsToolOffsetYUsed;
        public bool SupportsOffset3 => m_CncInfos.IsToolOffsetZUsed;
        public bool SupportsOffset4 => m_CncInfos.IsToolOffsetEUsed;
        public bool SupportsOffset5 => m_CncInfos.IsToolOffsetRUsed;
        public bool SupportsOffset6 => m_CncInfos.IsToolOffsetTUsed;

        /// <summary>The corrector tables of one path.</summary>
        public ToolMemoryElement GetElement(int _Index) => new ToolMemoryElement(m_CncInfos.CncPathInfos[_Index]);
    }

    /// <summary>The corrector tables of one path.</summary>
    public sealed class ToolMemoryElement
    {
        private readonly PathInfos m_Path;

        public ToolMemoryElement(PathInfos _Path)
        {
            m_Path = _Path;
        }

        public ToolMemoryElement Correctors => this;

        public OffsetInfos GetCorrector1(int _Index) => m_Path.CncPathToolOffsetX[_Index];
        public OffsetInfos GetCorrector2(int _Index) => m_Path.CncPathToolOffsetY[_Index];
        public OffsetInfos GetCorrector3(int _Index) => m_Path.CncPathToolOffsetZ[_Index];
        public OffsetInfos GetCorrector4(int _Index) => m_Path.CncPathToolOffsetE[_Index];
        public OffsetInfos GetCorrector5(int _Index) => m_Path.CncPathToolOffsetR[_Index];
        public OffsetInfos GetCorrector6(int _Index) => m_Path.CncPathToolOffsetT[_Index];
    }

    public static class CorrectorValueWriting
    {
        extension(SingleValueData<double> _Data)
        {
            public void Set(double _Value) => _Data.Value = _Value;
        }
    }
}
