// Forwarding holders of the CNC tool manager (ToolsManager.UpdateToolCorrectorsFromCatalog UpdateToolCorrectors, ToolsManager.CheckOffsetsAndLoadTools
// CheckToolOffsets): each forwards to the member its call site, argument and result types and the
// comments there point to. The CNC tables follow the order of the machine model (X, Y, Z, E, R, T);
// a catalog geometry's fourth to sixth values are its FourthGeometry (E), Radius (R) and Quadrant
// (T, the tip). The holders shared with ToolsManagerIso stand in ToolsManagerIsoHolders.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.ToolsManagement;
using TISIS.MachineBackend.Access.Data;
using CncGeometry = Obnotec.TISIS.MachineBackend.ToolsManagement.Geometry;
using CncTool = Obnotec.TISIS.MachineBackend.ToolsManagement.Tool;
using PartData = Obnotec.DNCLib.Part.Data;
using Position = Obnotec.TISIS.Database.Position;

namespace Holders
{
    /// <summary>Channel (path) of a catalog.</summary>
    internal static class Holder136
    {
        internal static int Invoke(PartData.ToolCatalog _Catalog) => _Catalog.Channel;
    }

    /// <summary>Number of paths of the CNC.</summary>
    internal static class InstanceHolder1248
    {
        internal static int Invoke(CncInfos _Cnc) => _Cnc.CncPathInfos.Count;
    }

    /// <summary>Number of correctors in a path's offset table.</summary>
    internal static class SingletonHolder116
    {
        internal static int Invoke(CncInfos _Cnc) => _Cnc.MaxOffset;
    }

    /// <summary>Largest wear the CNC accepts.</summary>
    internal static class InstanceHolder051
    {
        internal static double Invoke(CncInfos _Cnc) => _Cnc.MaxWearValue;
    }

    /// <summary>Smallest wear the CNC accepts.</summary>
    internal static class InstanceHolder0182
    {
        internal static double Invoke(CncInfos _Cnc) => _Cnc.MinWearValue;
    }

    /// <summary>The running application (null without one).</summary>
    internal static class InstanceHolder0925
    {
        internal static Application Call() => Application.Current;
    }

    /// <summary>Dispatcher of the application.</summary>
    internal static class SingletonHolder1373
    {
        internal static Dispatcher Invoke(Application _Application) => _Application.Dispatcher;
    }

    /// <summary>A new tool.</summary>
    internal static class SingletonHolder025
    {
        internal static CncTool Call() => new CncTool();
    }

    /// <summary>Initializes a tool for the machine.</summary>
    internal static class SingletonHolder1014
    {
        internal static void Invoke(CncTool _Tool, Machine _Machine) => _Tool.Initialise(_Machine);
    }

    /// <summary>Sets the path of a tool.</summary>
    internal static class InstanceHolder1396
    {
        internal static void Invoke(CncTool _Tool, int _Value) => _Tool.PathNumber = _Value;
    }

    /// <summary>Sets the number of a tool.</summary>
    internal static class InstanceHolder0844
    {
        internal static void Invoke(CncTool _Tool, int _Value) => _Tool.ToolNumber = _Value;
    }

    /// <summary>Sets the rotation ratio (gear) of a tool.</summary>
    internal static class Holder126
    {
        internal static void Invoke(CncTool _Tool, double _Value) => _Tool.RotationRatio = _Value;
    }

    /// <summary>Sets the position of a tool.</summary>
    internal static class InstanceHolder3
    {
        internal static void Invoke(CncTool _Tool, int _Value) => _Tool.Position = _Value;
    }

    /// <summary>Sets the mounting position of a tool.</summary>
    internal static class SingletonHolder0584
    {
        internal static void Invoke(CncTool _Tool, int _Value) => _Tool.ToolMountPosition = _Value;
    }

    /// <summary>Sets the type of a tool.</summary>
    internal static class SingletonHolder39
    {
        internal static void Invoke(CncTool _Tool, EnumToolType _Value) => _Tool.ToolType = _Value;
    }

    /// <summary>Position of a tool (the order of the tool list).</summary>
    internal static class Holder0162
    {
        internal static int Invoke(CncTool _Tool) => _Tool.Position;
    }

    /// <summary>Position of an article.</summary>
    internal static class Holder0302
    {
        internal static int Invoke(PartData.ToolArticle _Article) => _Article.Position;
    }

    /// <summary>Tool positions of the machine.</summary>
    internal static class LocationMap
    {
        internal static ToolPackages Invoke(Machine _Machine) => _Machine.TOOLPackages;
    }

    /// <summary>Tool positions of the machine (package C).</summary>
    internal static class SingletonHolder0914
    {
        internal static ToolPackages Invoke(ToolPackages _Packages) => _Packages.C;
    }

    /// <summary>The positions of the tool positions.</summary>
    internal static class SupplierPortal
    {
        internal static IList<Position> Invoke(ToolPackages _Packages) => _Packages.ToolPositions;
    }

    /// <summary>Number of a position.</summary>
    internal static class SingletonHolder1392
    {
        internal static int Invoke(Position _Position) => _Position.Number;
    }

    /// <summary>The tool list.</summary>
    internal static class InstanceHolder0114
    {
        internal static ObservableCollection<CncTool> Call() => ToolsManager.ToolList;
    }

    /// <summary>The positions of the tool manager.</summary>
    internal static class SingletonHolder1353
    {
        internal static IList<Position> Call() => ToolsManager.Positions;
    }

    /// <summary>Enumerator over the tools.</summary>
    internal static class SingletonHolder79
    {
        internal static IEnumerator<CncTool> Invoke(IEnumerable<CncTool> _Tools) => _Tools.GetEnumerator();
    }

    /// <summary>Current tool of the enumerator.</summary>
    internal static class SingletonHolder38
    {
        internal static CncTool Invoke(IEnumerator<CncTool> _Enumerator) => _Enumerator.Current;
    }

    /// <summary>Queues an action on the UI thread.</summary>
    internal static class InstanceHolder0756
    {
        internal static DispatcherOperation Invoke(Dispatcher _Dispatcher, DispatcherPriority _Priority, Action _Action) => _Dispatcher.BeginInvoke(_Priority, _Action);
    }

    /// <summary>A new geometry.</summary>
    internal static class WaybillPrinter
    {
        internal static CncGeometry Call() => new CncGeometry();
    }

    /// <summary>Initializes a geometry for the machine.</summary>
    internal static class InstanceHolder1267
    {
        internal static void Invoke(CncGeometry _Geometry, Machine _Machine) => _Geometry.Initialise(_Machine);
    }

    /// <summary>Sets the number of a geometry.</summary>
    internal static class InstanceHolder1417
    {
        internal static void Invoke(CncGeometry _Geometry, int _Value) => _Geometry.GeometryNumber = _Value;
    }

    /// <summary>Comment of a catalog geometry.</summary>
    internal static class InstanceHolder1004
    {
        internal static string Invoke(PartData.Geometry _Geometry) => _Geometry.Comment;
    }

    /// <summary>Sets the comment of a geometry.</summary>
    internal static class Holder0922
    {
        internal static void Invoke(CncGeometry _Geometry, string _Value) => _Geometry.Comment = _Value;
    }

    /// <summary>Tip (quadrant) of a catalog geometry: its T value.</summary>
    internal static class SingletonHolder0854
    {
        internal static double Invoke(PartData.Geometry _Geometry) => _Geometry.Quadrant;
    }

    /// <summary>Sets the tip (quadrant) of a geometry.</summary>
    internal static class OffsetValueSetter
    {
        internal static void Invoke(CncGeometry _Geometry, double _Value) => _Geometry.Quadrant = (int)_Value;
    }

    /// <summary>Number of correctors of a catalog geometry.</summary>
    internal static class ConsumerConsents
    {
        internal static int Invoke(ICollection<PartData.CorrectorValue> _Correctors) => _Correctors.Count;
    }

    /// <summary>Sets whether a geometry has more than one corrector.</summary>
    internal static class InstanceHolder0536
    {
        internal static void Invoke(CncGeometry _Geometry, bool _Value) => _Geometry.MultiCorrector = _Value;
    }

    /// <summary>A new offset.</summary>
    internal static class Holder120
    {
        internal static Offset Call() => new Offset();
    }

    /// <summary>Sets the path (channel) of an offset.</summary>
    internal static class InstanceHolder66
    {
        internal static void Invoke(Offset _Offset, int _Value) => _Offset.PathNumber = _Value;
    }

    /// <summary>Sets the number of an offset.</summary>
    internal static class ConstantsHolder62
    {
        internal static void Invoke(Offset _Offset, int _Value) => _Offset.OffsetNumber = _Value;
    }

    /// <summary>Number of an offset.</summary>
    internal static class InstanceHolder0334
    {
        internal static int Invoke(Offset _Offset) => _Offset.OffsetNumber;
    }

    /// <summary>Path (channel) of an offset.</summary>
    internal static class SingletonHolder1285
    {
        internal static int Invoke(Offset _Offset) => _Offset.PathNumber;
    }

    /// <summary>Offsets of a geometry.</summary>
    internal static class InstanceHolder1057
    {
        internal static List<Offset> Invoke(CncGeometry _Geometry) => _Geometry.OffsetList;
    }

    /// <summary>Enumerator over the offsets.</summary>
    internal static class InstanceHolder09
    {
        internal static List<Offset>.Enumerator Invoke(List<Offset> _Offsets) => _Offsets.GetEnumerator();
    }

    /// <summary>Advances the offset enumerator.</summary>
    internal static class InstanceHolder0686
    {
        internal static bool Call(ref List<Offset>.Enumerator _Enumerator) => _Enumerator.MoveNext();
    }

    /// <summary>Current offset of the enumerator.</summary>
    internal static class InstanceHolder0102
    {
        internal static Offset Call(ref List<Offset>.Enumerator _Enumerator) => _Enumerator.Current;
    }

    /// <summary>Inserts an offset in the offsets.</summary>
    internal static class Holder1142
    {
        internal static void Invoke(List<Offset> _Offsets, int _Index, Offset _Offset) => _Offsets.Insert(_Index, _Offset);
    }

    /// <summary>Enumerator over the correctors by axis.</summary>
    internal static class InstanceHolder0742
    {
        internal static Dictionary<Axis, List<CorrectorNumberInformation>>.Enumerator Invoke(Dictionary<Axis, List<CorrectorNumberInformation>> _Correctors) => _Correctors.GetEnumerator();
    }

    /// <summary>Advances the enumerator of the correctors by axis.</summary>
    internal static class InstanceHolder942
    {
        internal static bool Call(ref Dictionary<Axis, List<CorrectorNumberInformation>>.Enumerator _Enumerator) => _Enumerator.MoveNext();
    }

    /// <summary>Current axis and correctors of the enumerator.</summary>
    internal static class SingletonHolder60
    {
        internal static KeyValuePair<Axis, List<CorrectorNumberInformation>> Call(ref Dictionary<Axis, List<CorrectorNumberInformation>>.Enumerator _Enumerator) => _Enumerator.Current;
    }

    /// <summary>The correctors of an axis.</summary>
    internal static class InstanceHolder1423
    {
        internal static List<CorrectorNumberInformation> Call(ref KeyValuePair<Axis, List<CorrectorNumberInformation>> _Entry) => _Entry.Value;
    }

    /// <summary>The axis of an entry.</summary>
    internal static class InstanceHolder1254
    {
        internal static Axis Call(ref KeyValuePair<Axis, List<CorrectorNumberInformation>> _Entry) => _Entry.Key;
    }

    /// <summary>Path (channel) of an axis.</summary>
    internal static class InstanceHolder552
    {
        internal static int Invoke(Axis _Axis) => _Axis.PathNumber;
    }

    /// <summary>Direction of an axis.</summary>
    internal static class AxisDirectionReader
    {
        internal static EnumAxisDirection Invoke(Axis _Axis) => _Axis.Direction;
    }

    /// <summary>Correction factor (scale) of a CNC axis.</summary>
    internal static class SingletonHolder1414
    {
        internal static double Invoke(AxisInfos _Axis) => _Axis.CorrectionFactor;
    }

    /// <summary>Corrector number of a corrector information.</summary>
    internal static class CorrectorNumberReader
    {
        internal static int Invoke(CorrectorNumberInformation _Information) => _Information.CorrectorNumber;
    }

    /// <summary>X of a position.</summary>
    internal static class InstanceHolder0335
    {
        internal static double Invoke(Position _Position) => _Position.X;
    }

    /// <summary>Y of a position.</summary>
    internal static class InstanceHolder0385
    {
        internal static double Invoke(Position _Position) => _Position.Y;
    }

    /// <summary>Z of a position.</summary>
    internal static class InstanceHolder53
    {
        internal static double Invoke(Position _Position) => _Position.Z;
    }

    /// <summary>Nominal values of a geometry.</summary>
    internal static class SingletonHolder084
    {
        internal static Direction Invoke(CncGeometry _Geometry) => _Geometry.Geometries;
    }

    /// <summary>Upper wear limits of a geometry.</summary>
    internal static class SecondaryOffsetReader
    {
        internal static Direction Invoke(CncGeometry _Geometry) => _Geometry.MaxWearLimit;
    }

    /// <summary>Lower wear limits of a geometry.</summary>
    internal static class SingletonHolder1232
    {
        internal static Direction Invoke(CncGeometry _Geometry) => _Geometry.MinWearLimit;
    }

    /// <summary>Wear of a geometry.</summary>
    internal static class InstanceHolder1125
    {
        internal static Direction Invoke(CncGeometry _Geometry) => _Geometry.UserWear;
    }

    /// <summary>Sets the X value.</summary>
    internal static class SingletonHolder050
    {
        internal static void Invoke(Direction _Direction, double _Value) => _Direction.X = _Value;
    }

    /// <summary>Sets the Y value.</summary>
    internal static class OffsetValueWriter
    {
        internal static void Invoke(Direction _Direction, double _Value) => _Direction.Y = _Value;
    }

    /// <summary>Sets the Z value.</summary>
    internal static class Holder113
    {
        internal static void Invoke(Direction _Direction, double _Value) => _Direction.Z = _Value;
    }

    /// <summary>Sets the E value.</summary>
    internal static class InstanceHolder110
    {
        internal static void Invoke(Direction _Direction, double _Value) => _Direction.E = _Value;
    }

    /// <summary>Sets the R value.</summary>
    internal static class InstanceHolder0482
    {
        internal static void Invoke(Direction _Direction, double _Value) => _Direction.R = _Value;
    }

    /// <summary>Sets the T value.</summary>
    internal static class Holder0762
    {
        internal static void Invoke(Direction _Direction, double _Value) => _Direction.T = _Value;
    }

    /// <summary>Reference geometry (dimensions) of an article.</summary>
    internal static class SingletonHolder065
    {
        internal static DefaultGeometry Invoke(PartData.ToolArticle _Article) => _Article.ReferenceGeometry;
    }

    /// <summary>Geometry (dimensions) of a catalog tool.</summary>
    internal static class Sentinel01
    {
        internal static DefaultGeometry Invoke(PartData.Tool _Tool) => _Tool.ToolGeometry;
    }

    /// <summary>X dimension.</summary>
    internal static class InstanceHolder1074
    {
        internal static double Invoke(DefaultGeometry _Geometry) => _Geometry.XGeometry;
    }

    /// <summary>Y dimension.</summary>
    internal static class InstanceHolder0972
    {
        internal static double Invoke(DefaultGeometry _Geometry) => _Geometry.YGeometry;
    }

    /// <summary>Z dimension.</summary>
    internal static class InstanceHolder015
    {
        internal static double Invoke(DefaultGeometry _Geometry) => _Geometry.ZGeometry;
    }

    /// <summary>X of a catalog geometry.</summary>
    internal static class InstanceHolder0194
    {
        internal static double Invoke(PartData.Geometry _Geometry) => _Geometry.X;
    }

    /// <summary>Y of a catalog geometry.</summary>
    internal static class SingletonHolder0054
    {
        internal static double Invoke(PartData.Geometry _Geometry) => _Geometry.Y;
    }

    /// <summary>Z of a catalog geometry.</summary>
    internal static class InstanceHolder1252
    {
        internal static double Invoke(PartData.Geometry _Geometry) => _Geometry.Z;
    }

    /// <summary>Fourth value of a catalog geometry: its E value.</summary>
    internal static class InstanceHolder632
    {
        internal static double Invoke(PartData.Geometry _Geometry) => _Geometry.FourthGeometry;
    }

    /// <summary>Radius of a catalog geometry: its R value.</summary>
    internal static class Holder049
    {
        internal static double Invoke(PartData.Geometry _Geometry) => _Geometry.Radius;
    }

    /// <summary>Marks a direction of a geometry modified.</summary>
    internal static class InstanceHolder0542
    {
        internal static void Call(CncGeometry _Geometry, string _Direction, bool _Value) => _Geometry.SetModified(_Direction, _Value);
    }

    /// <summary>Marks a direction of a geometry editable.</summary>
    internal static class ConstantsHolder58
    {
        internal static void Call(CncGeometry _Geometry, string _Direction, bool _Value) => _Geometry.SetEditable(_Direction, _Value);
    }

    /// <summary>Follows the changes of a geometry's values.</summary>
    internal static class Holder025
    {
        internal static void Invoke(CncGeometry _Geometry) => _Geometry.PropertyChangeSubscription();
    }

    /// <summary>Geometries of a tool.</summary>
    internal static class InstanceHolder056
    {
        internal static ObservableCollection<CncGeometry> Invoke(CncTool _Tool) => _Tool.GeometryList;
    }

    /// <summary>Enumerator over the geometries.</summary>
    internal static class InstanceHolder0044
    {
        internal static IEnumerator<CncGeometry> Invoke(IEnumerable<CncGeometry> _Geometries) => _Geometries.GetEnumerator();
    }

    /// <summary>Current geometry of the enumerator.</summary>
    internal static class InstanceHolder0043
    {
        internal static CncGeometry Invoke(IEnumerator<CncGeometry> _Enumerator) => _Enumerator.Current;
    }

    /// <summary>Number of a geometry.</summary>
    internal static class SubscriptionPlans
    {
        internal static int Invoke(CncGeometry _Geometry) => _Geometry.GeometryNumber;
    }

    /// <summary>Reports the end of the command.</summary>
    internal static class SingletonHolder0152
    {
        internal static void Call(bool _Success) => ToolsManager.CommandPortEndedSuccessfully(_Success);
    }

    /// <summary>Value of a CNC value.</summary>
    internal static class ConstantsHolder41
    {
        internal static double Invoke(SingleValueData<double> _Data) => _Data.Value;
    }

    /// <summary>Reports the wear reset (the offsets were checked and their wear set back).</summary>
    internal static class SingletonHolder0812
    {
        internal static void Call() => ToolsManager.ResetReportedWear();
    }
}
