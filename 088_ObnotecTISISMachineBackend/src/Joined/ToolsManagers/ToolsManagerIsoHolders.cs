// Forwarding holders of ToolsManagerIso (ApplyCorrectorOffsets, AdjustCorrectorValues,
// WriteToolCorrectors): each forwards to the member its call site, argument and result types and
// the comments there point to. The six option checks and the six offset tables follow the order
// the machine model builds them in (X, Y, Z, E, R, T).
using System.Collections.Generic;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using TISIS.MachineBackend.Access.Data;
using Position = Obnotec.TISIS.Database.Position;

namespace Holders
{
    /// <summary>Text equality of a correction code and the code it is tested against.</summary>
    internal static class InstanceHolder0196
    {
        internal static bool AreEqual(string _Left, string _Right) => _Left == _Right;
        internal static bool c787f7b251899d585cad378cbbc13adb0(string _Left, string _Right) => _Left == _Right;
    }

    /// <summary>The CNC uses X tool offsets.</summary>
    internal static class SingletonHolder22
    {
        internal static bool Invoke(CncInfos _Cnc) => _Cnc.IsToolOffsetXUsed;
        internal static bool cf6634c085baac62efd032da7b280bcf7(CncInfos _Cnc) => _Cnc.IsToolOffsetXUsed;
    }

    /// <summary>The CNC uses Y tool offsets.</summary>
    internal static class InstanceHolder1048
    {
        internal static bool Invoke(CncInfos _Cnc) => _Cnc.IsToolOffsetYUsed;
        internal static bool cf6634c085baac62efd032da7b280bcf7(CncInfos _Cnc) => _Cnc.IsToolOffsetYUsed;
    }

    /// <summary>The CNC uses Z tool offsets.</summary>
    internal static class InstanceHolder1255
    {
        internal static bool Invoke(CncInfos _Cnc) => _Cnc.IsToolOffsetZUsed;
        internal static bool cf6634c085baac62efd032da7b280bcf7(CncInfos _Cnc) => _Cnc.IsToolOffsetZUsed;
    }

    /// <summary>The CNC uses E tool offsets.</summary>
    internal static class InstanceHolder114
    {
        internal static bool Invoke(CncInfos _Cnc) => _Cnc.IsToolOffsetEUsed;
        internal static bool cf6634c085baac62efd032da7b280bcf7(CncInfos _Cnc) => _Cnc.IsToolOffsetEUsed;
    }

    /// <summary>The CNC uses R tool offsets.</summary>
    internal static class SingletonHolder1185
    {
        internal static bool Invoke(CncInfos _Cnc) => _Cnc.IsToolOffsetRUsed;
        internal static bool cf6634c085baac62efd032da7b280bcf7(CncInfos _Cnc) => _Cnc.IsToolOffsetRUsed;
    }

    /// <summary>The CNC uses T tool offsets.</summary>
    internal static class InstanceHolder37
    {
        internal static bool Invoke(CncInfos _Cnc) => _Cnc.IsToolOffsetTUsed;
        internal static bool cf6634c085baac62efd032da7b280bcf7(CncInfos _Cnc) => _Cnc.IsToolOffsetTUsed;
    }

    /// <summary>X tool offsets of a path (same order as the option checks: X, Y, Z, E, R, T).</summary>
    internal static class InstanceHolder1333
    {
        internal static List<OffsetInfos> Invoke(PathInfos _Path) => _Path.CncPathToolOffsetX;
        internal static List<OffsetInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolOffsetX;
    }

    /// <summary>Y tool offsets of a path.</summary>
    internal static class InstanceHolder0332
    {
        internal static List<OffsetInfos> Invoke(PathInfos _Path) => _Path.CncPathToolOffsetY;
        internal static List<OffsetInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolOffsetY;
    }

    /// <summary>Z tool offsets of a path.</summary>
    internal static class ExpiryTracker
    {
        internal static List<OffsetInfos> Invoke(PathInfos _Path) => _Path.CncPathToolOffsetZ;
        internal static List<OffsetInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolOffsetZ;
    }

    /// <summary>E tool offsets of a path.</summary>
    internal static class SingletonHolder0564
    {
        internal static List<OffsetInfos> Invoke(PathInfos _Path) => _Path.CncPathToolOffsetE;
        internal static List<OffsetInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolOffsetE;
    }

    /// <summary>R tool offsets of a path.</summary>
    internal static class SingletonHolder009
    {
        internal static List<OffsetInfos> Invoke(PathInfos _Path) => _Path.CncPathToolOffsetR;
        internal static List<OffsetInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolOffsetR;
    }

    /// <summary>T tool offsets of a path.</summary>
    internal static class SingletonHolder35
    {
        internal static List<OffsetInfos> Invoke(PathInfos _Path) => _Path.CncPathToolOffsetT;
        internal static List<OffsetInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolOffsetT;
    }

    /// <summary>One tool offset entry of a path.</summary>
    internal static class SingletonHolder0922
    {
        internal static OffsetInfos Invoke(List<OffsetInfos> _Offsets, int _Index) => _Offsets[_Index];
        internal static OffsetInfos cf6634c085baac62efd032da7b280bcf7(List<OffsetInfos> _Offsets, int _Index) => _Offsets[_Index];
    }

    /// <summary>Geometry value of a tool offset entry (written by ApplyCorrectorOffsets).</summary>
    internal static class InstanceHolder0523
    {
        internal static SingleValueData<double> Invoke(OffsetInfos _Offset) => _Offset.GeometryValue;
        internal static SingleValueData<double> cf6634c085baac62efd032da7b280bcf7(OffsetInfos _Offset) => _Offset.GeometryValue;
    }

    /// <summary>Wear value of a tool offset entry (written by AdjustCorrectorValues).</summary>
    internal static class Holder1122
    {
        internal static SingleValueData<double> Invoke(OffsetInfos _Offset) => _Offset.WearValue;
        internal static SingleValueData<double> cf6634c085baac62efd032da7b280bcf7(OffsetInfos _Offset) => _Offset.WearValue;
    }

    /// <summary>Correctors of a geometry.</summary>
    internal static class StoreLocator
    {
        internal static ObservableTrackableCollection<CorrectorValue> Invoke(Geometry _Geometry) => _Geometry.CorrectorValues;
        internal static ObservableTrackableCollection<CorrectorValue> cf6634c085baac62efd032da7b280bcf7(Geometry _Geometry) => _Geometry.CorrectorValues;
    }

    /// <summary>Enumerator over the correctors of a geometry.</summary>
    internal static class Sentinel10
    {
        internal static IEnumerator<T> Invoke<T>(IEnumerable<T> _Correctors) => _Correctors.GetEnumerator();
        internal static IEnumerator<CorrectorValue> cf6634c085baac62efd032da7b280bcf7(IEnumerable<CorrectorValue> _Correctors) => _Correctors.GetEnumerator();
    }

    /// <summary>Advances the corrector enumerator.</summary>
    internal static class InstanceHolder0476
    {
        internal static bool Invoke<T>(IEnumerator<T> _Enumerator) => _Enumerator.MoveNext();
        internal static bool cf6634c085baac62efd032da7b280bcf7(IEnumerator<CorrectorValue> _Enumerator) => _Enumerator.MoveNext();
    }

    /// <summary>Current corrector of the enumerator.</summary>
    internal static class SingletonHolder1375
    {
        internal static CorrectorValue Invoke(IEnumerator<CorrectorValue> _Enumerator) => _Enumerator.Current;
        internal static CorrectorValue cf6634c085baac62efd032da7b280bcf7(IEnumerator<CorrectorValue> _Enumerator) => _Enumerator.Current;
    }

    /// <summary>Number of a corrector.</summary>
    internal static class SingletonHolder0623
    {
        internal static int Invoke(CorrectorValue _Corrector) => _Corrector.CorrectorNumber;
        internal static int cf6634c085baac62efd032da7b280bcf7(CorrectorValue _Corrector) => _Corrector.CorrectorNumber;
    }

    /// <summary>Channel (path) of a corrector.</summary>
    internal static class InstanceHolder9
    {
        internal static int Invoke(CorrectorValue _Corrector) => _Corrector.Channel;
        internal static int cf6634c085baac62efd032da7b280bcf7(CorrectorValue _Corrector) => _Corrector.Channel;
    }

    /// <summary>Tool geometry table of a path.</summary>
    internal static class SingletonHolder0353
    {
        internal static List<ToolGeometryInfos> Invoke(PathInfos _Path) => _Path.CncPathToolGeometryList;
        internal static List<ToolGeometryInfos> cf6634c085baac62efd032da7b280bcf7(PathInfos _Path) => _Path.CncPathToolGeometryList;
    }

    /// <summary>One entry of the tool geometry table.</summary>
    internal static class SingletonHolder0124
    {
        internal static ToolGeometryInfos Invoke(List<ToolGeometryInfos> _Geometries, int _Index) => _Geometries[_Index];
        internal static ToolGeometryInfos cf6634c085baac62efd032da7b280bcf7(List<ToolGeometryInfos> _Geometries, int _Index) => _Geometries[_Index];
    }

    /// <summary>Tool and geometry number of a table entry.</summary>
    internal static class AuditTrail
    {
        internal static SingleValueData<double> Invoke(ToolGeometryInfos _Entry) => _Entry.ToolGeometryNumber;
        internal static SingleValueData<double> cf6634c085baac62efd032da7b280bcf7(ToolGeometryInfos _Entry) => _Entry.ToolGeometryNumber;
    }

    /// <summary>Gear (rotation ratio) of a table entry.</summary>
    internal static class InstanceHolder0754
    {
        internal static SingleValueData<double> Invoke(ToolGeometryInfos _Entry) => _Entry.ToolGeometryGear;
        internal static SingleValueData<double> cf6634c085baac62efd032da7b280bcf7(ToolGeometryInfos _Entry) => _Entry.ToolGeometryGear;
    }

    /// <summary>Position (pocket) of a table entry.</summary>
    internal static class InstanceHolder0366
    {
        internal static SingleValueData<double> Invoke(ToolGeometryInfos _Entry) => _Entry.ToolGeometryPosition;
        internal static SingleValueData<double> cf6634c085baac62efd032da7b280bcf7(ToolGeometryInfos _Entry) => _Entry.ToolGeometryPosition;
    }

    /// <summary>Tool type of a table entry.</summary>
    internal static class SingletonHolder024
    {
        internal static SingleValueData<double> Invoke(ToolGeometryInfos _Entry) => _Entry.ToolGeometryToolType;
        internal static SingleValueData<double> cf6634c085baac62efd032da7b280bcf7(ToolGeometryInfos _Entry) => _Entry.ToolGeometryToolType;
    }

    /// <summary>Number of a tool.</summary>
    internal static class InstanceHolder1084
    {
        internal static int Invoke(Tool _Tool) => _Tool.ToolNumber;
        internal static int cf6634c085baac62efd032da7b280bcf7(Tool _Tool) => _Tool.ToolNumber;
    }

    /// <summary>Number of a geometry.</summary>
    internal static class InstanceHolder1142
    {
        internal static int Invoke(Geometry _Geometry) => _Geometry.GeometryNumber;
        internal static int cf6634c085baac62efd032da7b280bcf7(Geometry _Geometry) => _Geometry.GeometryNumber;
    }

    /// <summary>Rotation ratio (gear) of a tool.</summary>
    internal static class SingletonHolder1222
    {
        internal static double Invoke(Tool _Tool) => _Tool.RotationRatio;
        internal static double cf6634c085baac62efd032da7b280bcf7(Tool _Tool) => _Tool.RotationRatio;
    }

    /// <summary>Number of a position.</summary>
    internal static class InstanceHolder1336
    {
        internal static int Invoke(Position _Position) => _Position.Number;
        internal static int cf6634c085baac62efd032da7b280bcf7(Position _Position) => _Position.Number;
    }

    /// <summary>Position of a tool in its article.</summary>
    internal static class InstanceHolder0106
    {
        internal static int Invoke(Tool _Tool) => _Tool.ToolPosition;
        internal static int cf6634c085baac62efd032da7b280bcf7(Tool _Tool) => _Tool.ToolPosition;
    }

    /// <summary>Type of a tool.</summary>
    internal static class Holder1162
    {
        internal static EnumToolType Invoke(Tool _Tool) => _Tool.ToolType;
        internal static EnumToolType cf6634c085baac62efd032da7b280bcf7(Tool _Tool) => _Tool.ToolType;
    }

    /// <summary>Writes a value into a CNC value of the machine model.</summary>
    internal static class InstanceHolder070
    {
        internal static void Invoke(SingleValueData<double> _Data, double _Value) => _Data.Value = _Value;
        internal static void cf6634c085baac62efd032da7b280bcf7(SingleValueData<double> _Data, double _Value) => _Data.Value = _Value;
    }

    /// <summary>Releases the corrector enumerator.</summary>
    internal static class Holder0802
    {
        internal static void Invoke<T>(IEnumerator<T> _Enumerator) => _Enumerator.Dispose();
        internal static void cf6634c085baac62efd032da7b280bcf7(IEnumerator<CorrectorValue> _Enumerator) => _Enumerator.Dispose();
    }
}
