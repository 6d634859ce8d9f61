/*
 * Copies the parameters of a G970 eccentric-turning cycle out of the parsed syntax elements of one
 * block. DecodeG970PTOFunction casts the incoming function to the cycle type and walks every entry
 * of the element dictionary. When an entry's key matches the key built from one of twelve function
 * codes, it parses the first element's raw string as an int or a double and fills the cycle
 * parameter of the same key. It then sets IsTouched on that element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Obnotec.TISIS.ISOAnalyzer.Functions;
  using Obnotec.TISIS.ISOAnalyzer.Cycles;
  using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
  using Obnotec.TISIS.ISOAnalyzer.Data;

  public partial class PtoLanguageBase : ISOLanguageBase
  {
    public void DecodeG970PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      // The cast throws InvalidCastException if the function is not a G970_EccentricalTurningMode,
      // so only that cycle may be routed here.
      Cycles.G970_EccentricalTurningMode _Cycle = (Cycles.G970_EccentricalTurningMode)_Function;
      // Each key fills a distinct parameter, so the dictionary's enumeration order does not change
      // the result.
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Keys in _SyntaxCodeElements)
      {
        // Each branch rebuilds its key from the function code and compares it to the entry key.
        // Only the first element in the list is read; if the list is empty, First() throws
        // InvalidOperationException.
        if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(4852)))
        {
          // The generic argument sets the parse type: codes 4852, 4855, 9080 and 9003 are read as
          // int, and the rest as double.
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(4852), GetFunctionParameter<int>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          // Marks the element that was just read; any further elements under the same key keep
          // their flag.
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(4855)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(4855), GetFunctionParameter<int>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(9089)))
        {
          // From here on, a parameter is parsed as double unless its branch asks for int.
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(9089), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(8338)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(8338), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(9077)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(9077), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(9074)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(9074), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(9080)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(9080), GetFunctionParameter<int>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(9003)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(9003), GetFunctionParameter<int>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(8329)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(8329), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(8332)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(8332), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(2879)))
        {
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(2879), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
        else if (_Keys.Key.Equals(GetCodeFunctionKeyFromFunctionCode(3165)))
        {
          // This is the last branch and has no trailing else. A key that matches none of the codes
          // leaves its elements untouched and the cycle unchanged.
          _Cycle.Parameters.Fill(GetCodeFunctionKeyFromFunctionCode(3165), GetFunctionParameter<double>(_Keys.Key, _Keys.Value.First().CodeElementRawString));
          _Keys.Value.First().IsTouched = true;
        }
      }
    }
  }
}
