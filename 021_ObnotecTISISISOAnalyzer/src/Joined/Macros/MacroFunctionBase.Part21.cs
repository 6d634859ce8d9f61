using System;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>
        /// Rapid move (G0) to the given words, as the cycles and the other parts call it. Its body is
        /// src/Macros/MacroFunctionBase.21.cs, which the project leaves out of the build: it reads the
        /// machine's axes from Database.Machine, which exists nowhere in the source (the TISIS database
        /// project cannot serve it: it references this analyzer, not the other way round). The member
        /// keeps its signature so the callers compile; calling it throws.
        /// </summary>
        protected void EmitRapidMove(Double? X = null, Double? Y = null, Double? Z = null, Double? A = null,
                          Double? B = null, Double? C = null, Double? U = null, Double? V = null,
                          Double? W = null, Double? H = null, Double? Ht = null,
                          Int32? T = null, Int32? D = null, Axis RotaryAxis = null)
        {
            throw new NotSupportedException("EmitRapidMove is not available: its body (MacroFunctionBase.21.cs) reads Database.Machine, which the project does not have.");
        }
    }
}
