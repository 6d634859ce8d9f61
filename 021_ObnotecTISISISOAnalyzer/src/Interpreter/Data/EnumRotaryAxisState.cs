/*
 * Rotary axis state as combinable bit flags, e.g. RotaryAxis | PolarCoordinate = 5.
 */
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    [Flags]
    public enum EnumRotaryAxisState
    {
        None = 0,
        RotaryAxis = 0x0001,
        CylindricInterpolation = 0x0002,
        PolarCoordinate = 0x0004
    }
}
