using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        private void AppendThreadMillingParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> result, ProgramContext context)
        {
            // The cast throws InvalidCastException unless the caller passes a
            // G953_ThreadMillingMode, so this method only serves that cycle.
            var _cycle = (G953_ThreadMillingMode)function;
            // Each dictionary entry is matched by the address of its first element only, so an
            // entry with an empty list makes First() throw.
            foreach (var mnemonic in result)
            {
                // The ifs are independent rather than else-if, but each address is compared once,
                // so at most one branch runs per entry.
                if (WordAddress.d == mnemonic.Value.First().Address)
                {
                    //d – Tool compensation number/tool number 
                    _cycle.Tool = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);
                    // Selecting the tool also runs the T function with the raw first value, so
                    // reading d has the side effect of a tool change in the interpreter.
                    context.ProcessingInterpreter.RunAdditionalFunction(NamingFunctions.T, mnemonic.Value.First().IntValue);
                }
                if (WordAddress.d1 == mnemonic.Value.First().Address)
                {
                    //d1 – Lead-in distance                    
                    _cycle.DistanceEntryMov = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);
                }
                if (WordAddress.d2 == mnemonic.Value.First().Address)
                {
                    //d2 – Lead-out distance
                    _cycle.DistanceOutMov = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);

                }
                if (WordAddress.f == mnemonic.Value.First().Address)
                {
                    //f – Feedrate for Plunging
                    _cycle.Feedrate = GetFunctionParameter<double>(mnemonic.Value, mnemonic.Value.First().DecValue);

                }
                if (WordAddress.g1 == mnemonic.Value.First().Address)
                {
                    //g1 – Climb milling/up cut = 1
                    _cycle.CutDirection = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);

                }

                // g41 and g42 both write CutWeep, so if both appear, the one enumerated later
                // overwrites the other.
                if (WordAddress.g41 == mnemonic.Value.First().Address)
                {
                    //g41 – The tool is guided in CLIMB CUT (down cut) compensation order to the left of the programmed outer diameter 
                    _cycle.CutWeep = GetFunctionParameter<double>(mnemonic.Value, mnemonic.Value.First().IntValue);
                }
                if (WordAddress.g42 == mnemonic.Value.First().Address)
                {
                    //g42 – The tool is guided in CLIMB CUT (down cut) compensation order to the right of the programmed outer diameter 
                    _cycle.CutWeep = GetFunctionParameter<double>(mnemonic.Value, mnemonic.Value.First().IntValue);
                }
                if (WordAddress.i == mnemonic.Value.First().Address)
                {
                    //i – Pitch thread
                    _cycle.PitchThread = GetFunctionParameter<double>(mnemonic.Value, mnemonic.Value.First().DecValue);
                }
                // The sign of k is kept as read, since it tells the outer diameter from the inner
                // one.
                if (WordAddress.k == mnemonic.Value.First().Address)
                {
                    //k – Height of the thread, specified with a positive value on the thread outer diameter and with a negative value on the thread inner diameter 
                    _cycle.ThreadHeight = GetFunctionParameter<double>(mnemonic.Value, mnemonic.Value.First().DecValue);
                }
                if (WordAddress.l1 == mnemonic.Value.First().Address)
                {
                    //l1 – Number of plunging infeeds, full infeeds excluding air cuts 
                    _cycle.CutsNumber = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);

                }
                if (WordAddress.l3 == mnemonic.Value.First().Address)
                {
                    _cycle.Spring = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);
                }
                if (WordAddress.l4 == mnemonic.Value.First().Address)
                {
                    _cycle.AngleOfProjection = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);
                }
                if (WordAddress.n1 == mnemonic.Value.First().Address)
                {
                    //n1 – Block number of the program start for calculating the thread contour 
                    _cycle.BlockNumber = GetFunctionParameter<int>(mnemonic.Value, mnemonic.Value.First().IntValue);
                }
                // o2 is read as a decimal value, since it is given in radians.
                if (WordAddress.o2 == mnemonic.Value.First().Address)
                {
                    //o2 – Spindle orientation (radian) if spindle is not turning. If the spindle is turning, the spindle orientation is automatically determined by the position of the active tool. 
                    _cycle.SpindleOrientation = GetFunctionParameter<double>(mnemonic.Value, mnemonic.Value.First().DecValue);
                }
            }
        }

    }
}
