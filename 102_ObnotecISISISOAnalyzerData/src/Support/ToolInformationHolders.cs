// One-method helpers through which the ToolInformation and ToolSystemInformation constructors
// set their starting values.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Support
{
    internal static class Holder065
    {
        internal static void Invoke(ToolInformation _Tool, double _Value) { _Tool.Radius = _Value; }
    }

    internal static class SingletonHolder008
    {
        internal static void Invoke(ToolInformation _Tool, bool _Value) { _Tool.IsRotating = _Value; }
    }

    internal static class Holder119
    {
        internal static void Invoke(ToolInformation _Tool, int _Value) { _Tool.Quadrant = _Value; }
    }

    internal static class Holder104
    {
        internal static void Invoke(ToolInformation _Tool, IDictionary<string, GeometryValues> _Value) { _Tool.GeometryValues = _Value; }
    }

    internal static class SingletonHolder091
    {
        internal static void Invoke(ToolInformation _Tool, List<Tuple<int, int>> _Value) { _Tool.Correctors = _Value; }
    }

    internal static class Cleaner
    {
        internal static void Invoke(ToolInformation _Tool, Dictionary<EnumAxisDirection, bool> _Value) { _Tool.InverseAxesPosition = _Value; }
    }

    internal static class SingletonHolder22
    {
        internal static void Invoke(ToolSystemInformation _System, bool _Value) { _System.Turret = _Value; }
    }

    internal static class Holder023
    {
        internal static void Invoke(ToolSystemInformation _System, string _Value) { _System.RotaryAxisUsualNameTurret = _Value; }
    }

    internal static class SingletonHolder002
    {
        internal static void Invoke(ToolSystemInformation _System, int _Value) { _System.FirstPosition = _Value; }
    }

    internal static class Holder109
    {
        internal static void Invoke(ToolSystemInformation _System, int _Value) { _System.NumberPosition = _Value; }
    }

    internal static class StreamSwitch
    {
        internal static void Invoke(StopCalculationData _Data, double _Value) { _Data.MaximumCalculatorDuration = _Value; }
    }

    internal static class Holder014
    {
        internal static void Invoke(StopCalculationData _Data, string _Value) { _Data.DemandStoppingText = _Value; }
    }
}
