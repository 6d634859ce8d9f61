using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// The ISO words under which macros (Functions/Macros/ObnotecCycles/HexaLobeMillingCycle.cs,
    /// Cycles/G911_PositionForCutting.cs) call the moves and codes of the macro base; each forwards to the
    /// base member that emits that word.
    /// </summary>
    public abstract partial class MacroFunctionBase
    {
        /// <summary>G0, rapid move (<see cref="EmitRapidMove"/>).</summary>
        protected void G0(double? _x = null, double? _y = null, double? _z = null, double? _a = null, double? _b = null, double? _c = null, double? _u = null, double? _v = null, double? _w = null, double? _h = null, double? _ht = null, int? _t = null, int? _d = null, Axis _rotaryAxis = null)
        {
            this.EmitRapidMove(_x, _y, _z, _a, _b, _c, _u, _v, _w, _h, _ht, _t, _d, _rotaryAxis);
        }

        /// <summary>G1, linear move at feed (<see cref="EmitLinearMove"/>).</summary>
        protected void G1(double? _x = null, double? _y = null, double? _z = null, double? _a = null, double? _b = null, double? _c = null, double? _u = null, double? _v = null, double? _w = null, double? _h = null, double? _ht = null, double? _f = null, int? _t = null, int? _d = null, Axis _rotaryAxis = null)
        {
            this.EmitLinearMove(_x, _y, _z, _a, _b, _c, _u, _v, _w, _h, _ht, _f, _t, _d, _rotaryAxis);
        }

        /// <summary>G2, clockwise arc (<see cref="ApplyCircularMove"/>).</summary>
        protected void G2(double? _x = null, double? _y = null, double? _z = null, double? _a = null, double? _b = null, double? _c = null, double? _u = null, double? _v = null, double? _w = null, double? _h = null, double? _ht = null, double? _f = null, double? _r = null, double? _i = null, double? _j = null, double? _k = null, int? _t = null, int? _d = null)
        {
            this.ApplyCircularMove(_x, _y, _z, _a, _b, _c, _u, _v, _w, _h, _ht, _f, _r, _i, _j, _k, _t, _d);
        }

        /// <summary>G3, counter-clockwise arc (<see cref="ArcCounterClockwise"/>).</summary>
        protected void G3(double? _x = null, double? _y = null, double? _z = null, double? _a = null, double? _b = null, double? _c = null, double? _u = null, double? _v = null, double? _w = null, double? _h = null, double? _ht = null, double? _f = null, double? _r = null, double? _i = null, double? _j = null, double? _k = null, int? _t = null, int? _d = null)
        {
            this.ArcCounterClockwise(_x, _y, _z, _a, _b, _c, _u, _v, _w, _h, _ht, _f, _r, _i, _j, _k, _t, _d);
        }

        /// <summary>G4, dwell (<see cref="Dwell"/>).</summary>
        protected void G4(double? _x = null)
        {
            this.Dwell(_x);
        }

        /// <summary>M code (<see cref="MCode"/>).</summary>
        protected void M(int _Code, double? _Delay = null)
        {
            this.MCode(_Code, _Delay);
        }

        /// <summary>M5, stops the spindle given by its number (<see cref="ExecuteStopSpindle"/>).</summary>
        protected void M5(int _Spindle)
        {
            this.ExecuteStopSpindle(_Spindle);
        }

        /// <summary>M15, switches the spindle given by its number to axis mode (<see cref="SetSpindleAxisPto"/>).</summary>
        protected void M15(int _Spindle, double? _C = null)
        {
            this.SetSpindleAxisPto(_Spindle, _C);
        }

        /// <summary>G112, polar coordinate interpolation on (<see cref="PolarCoordinateOn"/>).</summary>
        protected void G112()
        {
            this.PolarCoordinateOn();
        }

        /// <summary>G113, polar coordinate interpolation off (<see cref="PolarCoordinateOff"/>).</summary>
        protected void G113()
        {
            this.PolarCoordinateOff();
        }
    }
}
