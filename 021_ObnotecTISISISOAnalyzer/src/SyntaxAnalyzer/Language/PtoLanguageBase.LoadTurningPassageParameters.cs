/*
 * Fills a G966_SeveralPassagesTurning cycle from the parameters parsed for its block. The cycle
 * object arrives typed as IInterpretableFunction and is cast first. Each dictionary key is a
 * letter code, and each recognised key sets two properties on the cycle: a value converted by
 * GetFunctionParameter and a companion ...Type property holding the CodeType of the key's first
 * element. Keys are distinct in a dictionary and each case writes only its own pair, so the
 * enumeration order does not change the result.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
  public partial class PtoLanguageBase : ISOLanguageBase
  {
    /// <summary>
    /// Writes straight into the function object passed in and returns nothing, so callers read the
    /// cycle's properties after this call.
    /// </summary>
    private void LoadTurningPassageParameters(IInterpretableFunction function, 
      IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters,  
      ProgramContext context)
    {
      // A direct cast throws InvalidCastException if the function is any other type, so only a
      // G966_SeveralPassagesTurning may be routed here.
      G966_SeveralPassagesTurning cycle = (G966_SeveralPassagesTurning)function;
      // Parameters absent from the dictionary are left untouched, keeping whatever values the
      // cycle already held.
      foreach (var parameter in parameters)
      {
        // Matching is case-sensitive and exact; any key without a case below, such as a lowercase
        // "xp", is skipped silently with no error.
        switch (parameter.Key)
        {
          case "XP":
            // GetFunctionParameter receives the whole element list plus the first element's
            // content. First() throws InvalidOperationException on an empty list, so every key is
            // expected to map to at least one element.
            cycle.XP = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            // Recording the code type beside the value keeps what kind of element supplied the
            // number, not only the number itself.
            cycle.XPType = parameter.Value.First().CodeType;
            break;
          case "ZP":
            cycle.ZP = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.ZPType = parameter.Value.First().CodeType;
            break;
          case "XI":
            cycle.XI = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.XIType = parameter.Value.First().CodeType;
            break;
          case "ZI":
            cycle.ZI = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.ZIType = parameter.Value.First().CodeType;
            break;
          case "E":
            cycle.E = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.EType = parameter.Value.First().CodeType;
            break;
          case "P":
            cycle.P = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.PType = parameter.Value.First().CodeType;
            break;
          case "I":
            cycle.I = GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Content);
            cycle.IType = parameter.Value.First().CodeType;
            break;
          case "H":
            cycle.H = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.HType = parameter.Value.First().CodeType;
            break;
          case "J":
            cycle.J = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.JType = parameter.Value.First().CodeType;
            break;
          case "N":
            cycle.N = GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Content);
            cycle.NType = parameter.Value.First().CodeType;
            break;
          case "W":
            cycle.W = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.WType = parameter.Value.First().CodeType;
            break;
          case "A":
            cycle.A = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.AType = parameter.Value.First().CodeType;
            break;
          case "B":
            cycle.B = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.BType = parameter.Value.First().CodeType;
            break;
          case "C":
            cycle.C = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.CType = parameter.Value.First().CodeType;
            break;
          case "D":
            cycle.D = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.DType = parameter.Value.First().CodeType;
            break;
          case "R":
            // R follows the same pattern as the other cases: int value from GetFunctionParameter,
            // type from the first element.
            cycle.R = GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Content);
            cycle.RType = parameter.Value.First().CodeType;
            break;
          case "X":
            cycle.X = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.XType = parameter.Value.First().CodeType;
            break;
          case "Y":
            cycle.Y = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.YType = parameter.Value.First().CodeType;
            break;
          case "Z":
            cycle.Z = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.ZType = parameter.Value.First().CodeType;
            break;
          case "Q":
            cycle.Q = GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Content);
            cycle.QType = parameter.Value.First().CodeType;
            break;
          case "U":
            cycle.U = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.UType = parameter.Value.First().CodeType;
            break;
          case "V":
            cycle.V = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.VType = parameter.Value.First().CodeType;
            break;
          case "F":
            // F is converted to int here, unlike S and T which follow as doubles.
            cycle.F = GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Content);
            cycle.FType = parameter.Value.First().CodeType;
            break;
          case "S":
            cycle.S = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.SType = parameter.Value.First().CodeType;
            break;
          case "T":
            // T is the last recognised key; a new cycle parameter needs its own case with both
            // value and Type assignments, or it is ignored.
            cycle.T = GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Content);
            cycle.TType = parameter.Value.First().CodeType;
            break;
        }
      }
    }
  }
}
