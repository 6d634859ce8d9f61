using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Parameters of the front drilling cycle (<see cref="FrontDrillingCycle"/>) that the front drilling decoder
    /// (ISOLanguageBase.DecodeFrontDrillingCycle.cs) sets and tests through holders, one per address. The addresses follow from the decoder's
    /// tests (two letters up to F, then H, K, and the letters P, Q, R, U, W, X and Z counted from P) and from the type each
    /// holder sets: C and H the start positions, F the feed, K the repetitions, P the dwell, Q the stroke, R the move from
    /// the initial position, U and X the start positions, W and Z the hole positions.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        private static class SetFunctionXCoordinate { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.StartedCPosition = _Value; } }
        private static class InstanceHolder203 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.Feed = _Value; } }
        private static class Settings { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.StartedHPosition = _Value; } }
        private static class SingletonHolder0782 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<int> _Value) { _Cycle.RepetitionNumber = _Value; } }
        private static class StaticHolder0342 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<int> _Value) { _Cycle.BottomHoleDwell = _Value; } }
        private static class InstanceHolder071 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<int> _Value) { _Cycle.ValueOneStroke = _Value; } }
        private static class InstanceHolder0976 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.MoveFromInitialPosition = _Value; } }
        private static class EventRelay { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.StartedUPosition = _Value; } }
        private static class SingletonHolder0443 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.HolePositionW = _Value; } }
        private static class InstanceHolder124 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.StartedXPosition = _Value; } }
        private static class Sentinel44 { internal static void Set(FrontDrillingCycle _Cycle, FunctionParameter<double> _Value) { _Cycle.HolePositionZ = _Value; } }

        private static class Walnut { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.StartedCPosition; } }
        private static class InstanceHolder096 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.Feed; } }
        private static class StaticHolder095 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.StartedHPosition; } }
        private static class InstanceHolder0794 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.RepetitionNumber; } }
        private static class HasIntegerCountParameter { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.BottomHoleDwell; } }
        private static class Bayou { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.ValueOneStroke; } }
        private static class InstanceHolder0532 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.MoveFromInitialPosition; } }
        private static class Holder80 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.StartedUPosition; } }
        private static class OutputHolder { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.HolePositionW; } }
        private static class SingletonHolder0764 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.StartedXPosition; } }
        private static class Holder22 { internal static FunctionParameter Get(FrontDrillingCycle _Cycle) { return _Cycle.HolePositionZ; } }
    }
}
