using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Common.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Names under which the axes, spindles, offsets and tool geometries of a path read their
    /// path: its number, its machine (the CNC information) and its arrays of axis values.
    /// </summary>
    public partial class PathInfos
    {
        public int PathNumber => Number;

        public CncInfos ParentMachine => CncInfos;

        public CncInfos ProcessUnit => CncInfos;

        public MachiningInfos Machining => MachiningInfos;

        public List<AxisInfos> AxisInformation => CncPathAxisInfos;

        public List<SpindleInfos> Spindles => CncPathSpindleInfos;

        /// <summary>Linear axes of the path, counted while its axes are built.</summary>
        public int LinearAxisCount { get; set; }

        public StatInfos StatValue => StatInfos;

        public double[] AllAxisMachinePositionInPath => AllAxisMachinePositions.Value;
        public double[] AllAxisAbsolutePositionInPath => AllAxisAbsolutePositions.Value;
        public double[] AllAxisDistanceToGoInPath => AllAxisDistancesToGo.Value;
        public double[] AllAxisReferencePositionInPath => AllAxisRefPositionInPath.Value;
        public double[] AllAxisReferenceSecondPositionInPath => AllAxisRefSecondPositionInPath.Value;
        public double[] AllAxisMinValueInPath => AllAxisMinLimitInPath.Value;
        public double[] AllAxisMaxValueInPath => AllAxisMaxLimitInPath.Value;
        public byte[] AllAxisMotorTemperatureInPath => AllAxisMotorTemperatures.Value;
        public byte[] AllAxisCoderTemperatureInPath => AllAxisCoderTemperatures.Value;
        public int[] AllAxisLoadInPath => AllAxisLoads.Value;
        /// <summary>Two status bytes per axis (reference position, torque limit, error check...).</summary>
        public byte[] AllAxisStatusInPath => AllAxisInfosRelays.Value;
        /// <summary>Display order of the axes on ISO machines, two bytes per axis.</summary>
        public byte[] DisplayOrderIso => AllAxisDispOrder.Value;
    }

    public partial class CncInfos
    {
        public bool IsToolOffsetXUsed => OffsetsEnabledX;
        public bool IsToolOffsetYUsed => OffsetsEnabledY;
        public bool IsToolOffsetZUsed => OffsetsEnabledZ;
        public bool IsToolOffsetEUsed => OffsetsEnabledE;
        public bool IsToolOffsetRUsed => OffsetsEnabledR;
        public bool IsToolOffsetTUsed => OffsetsEnabledT;

        /// <summary>The machine the M codes of a path belong to.</summary>
        public Machine ComputeMaxAxisNumberOfCnc() => Machine;

        public bool IsoMachineFlag => IsoMachine;
    }

    public partial class AxisInfos
    {
        /// <summary>Index of the axis in the CNC's data dictionary (the axis number in the CNC).</summary>
        public int ExtAndIntIndex => DriveNumber;

        /// <summary>Offset of the axis' tool offsets (the relative position offset).</summary>
        public double Offset => RelativePositionOffset;

        /// <summary>The CNC name of the axis and the prefix before its identifier.</summary>
        public string StraightIde => CncName ?? string.Empty;

        public string IdePrefix => Letter ?? string.Empty;

        public Utils.OrthogonalPositionConverter MachinePositionConverter
        {
            get => OrthogonalPositionConverter;
            set => OrthogonalPositionConverter = value;
        }
    }

    public partial class OffsetInfos
    {
        public double Offset { get; set; }
    }

    public partial class ToolGeometryInfos
    {
        /// <summary>The T code: tool number and geometry number (see Constants.ToolCodeDivider).</summary>
        public SingleValueData<double> ToolCode => ToolGeometryNumber;

        public SingleValueData<double> ToolSpindle => ToolGeometryGear;

        public SingleValueData<double> ToolSlide => ToolGeometryPosition;
    }

    public partial class CncInfos
    {
        public List<PathInfos> PathAxisStructures => CncPathInfos;

        public int MachineNumber => MachineInfos.MachineNumber.Value;

        /// <summary>Increments per unit of the drive error limit.</summary>
        public double SpaceDevelopment => NotInSource.Value<double>(nameof(SpaceDevelopment));
    }

    public partial class SpindleInfos
    {
        public AxisInfos Axis
        {
            get => AxisAssociated;
            set => AxisAssociated = value;
        }

        public bool IsInvalid => IsDisconnected;
    }

    /// <summary>Path assignment and offset management of one spindle.</summary>
    public class SpindlePathInformation
    {
        public int Param982 { get; set; }

        public bool OffsetManagement { get; set; }
    }

    /// <summary>Spindle axes of a path.</summary>
    public static class EnumSpaxCount
    {
        public static int Count => NotInSource.Value<int>(nameof(Count));
    }

    /// <summary>Linear axes, in CNC order.</summary>
    public enum EnumAxis
    {
        XAxis,
        YAxis,
        ZAxis
    }

    public static class FloatHelper
    {
        public static double floorFloat(double _Value) => Math.Floor(_Value);
    }

    /// <summary>Axis loop bounds of the FOCAS axis numbering used by the paths (0-based here).</summary>
    public static class FocasConstants
    {
        public const short Focas_DataType_Axis_First = 0;
    }

    /// <summary>Tool offset counts of a CNC.</summary>
    public static class CncTools
    {
        public static int GetToolOffsetPairsNumber(CncInfos _CncInfos) => _CncInfos.MaxOffset;
    }

    /// <summary>Linear unit of the tool geometry values.</summary>
    public static class DefaultValueCacheHelper
    {
        public static int GetLinearUnit(CncInfos _CncInfos) => NotInSource.Value<int>(nameof(GetLinearUnit));
    }

    /// <summary>Access types of the offset variables.</summary>
    public enum EnumAccessTypePath : ushort
    {
        Spindle = 0,
        Mca3 = 3
    }

    /// <summary>Offset arrays: wear and geometry.</summary>
    public enum EnumCncArrayValueOffset : short
    {
        Wear = global::TISIS.MachineBackend.Access.Data.Enum.EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte,
        Geo = global::TISIS.MachineBackend.Access.Data.Enum.EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte
    }

    public static class MachineDataValueNames
    {
        extension<T>(CncSingleDataBase<T> _Data) where T : IConvertible
        {
            /// <summary>The access information of the value.</summary>
            public CncData DataAccess => _Data.CncDataAccessInfos;

            /// <summary>Writes the first value to the CNC.</summary>
            public void InitValue(IConvertible _Value) => _Data.CncDataValue = (T)Convert.ChangeType(_Value, typeof(T));
        }

        extension(CncSingleDataBase<double> _Data)
        {
            public CncData Variable => _Data.CncDataAccessInfos;
        }

        extension(Utils.OrthogonalPositionConverter _Converter)
        {
            public double ConvertPosition(AxisInfos _Axis) => _Converter.ConvertMachinePosition(_Axis);
        }

        extension(IMachine _Machine)
        {
            public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis> MachineStructureData => _Machine.Axes;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
        {
            public bool UseDiameter => _Axis.IsDiameterAxis;
            public string AxisName => _Axis.TableName;
        }

        extension(CncData _Data)
        {
            /// <summary>Path the value is read on.</summary>
            public EnumAccessTypePath AccessType => (EnumAccessTypePath)_Data.Path;

            public void SetAccessType(ushort _Path) => _Data.Path = (short)_Path;
        }

        extension(StaticsMachineInformations _Informations)
        {
            public bool IsSingleSlide => NotInSource.Value<bool>("IsSingleSlide");

            /// <summary>Path assignment (parameter 982) and offset management of each spindle.</summary>
            public List<SpindlePathInformation> PathInformations => NotInSource.Value<List<SpindlePathInformation>>("PathInformations");
        }
    }

    public partial class MachiningInfos
    {
        /// <summary>Path of the machining values.</summary>
        public ushort AccessType => (ushort)_CoordinateSystemPath;
    }

    public partial class Machine
    {
        /// <summary>Refresh interval of the offset values.</summary>
        public static TimeSpan BackendVersion => global::TISIS.MachineBackend.Access.Data.Machine.MachineConstants.GetAlways;
    }
}
