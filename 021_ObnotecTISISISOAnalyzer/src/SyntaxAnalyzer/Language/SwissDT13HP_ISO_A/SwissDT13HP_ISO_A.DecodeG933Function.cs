/*
 * Decodes the parameters of a G933 threading cycle from syntax-analysed code elements into a
 * ThreadingCycle object. Each recognised address key is read once, through GetFunctionParameter at
 * the cell position of its first element, and every element under that key is then flagged as
 * interpreted. A second pass gives each listed field that IsVariableSet still reports as unset a
 * blank default converted from DefineCodeElementsContent.BLANK_CHARACTER. The _ProgramContext
 * argument is not read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
  public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
  {
    public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      // The direct cast throws InvalidCastException if the caller passes any function that is not
      // a ThreadingCycle.
      ThreadingCycle threadingCycle = (ThreadingCycle)_Function;
      // Each matched key writes a different property, so the dictionary's enumeration order does
      // not change the result.
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
      {
        // string.Equals is ordinal and case-sensitive, so a key such as "i" or "g01" matches no
        // branch, and its elements keep their existing IsInterpreted state.
        if (keyValuePair.Key.Equals("I"))
        {
          // First() throws InvalidOperationException on an empty list. When a key holds several
          // elements, only the first one's position supplies the value, but all of them are marked
          // interpreted.
          threadingCycle.ThreadStartPointDifferenceX = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("K"))
        {
          threadingCycle.SpindleRotationStop2Action = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G01"))
        {
          // G01, G78 and G79 are read as int, while every other key here is read as double.
          threadingCycle.ThreadType = GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G78"))
        {
          threadingCycle.ChamferType = GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G79"))
        {
          threadingCycle.ChamferAngle = GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G71"))
        {
          threadingCycle.OperationPositionInY = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G73"))
        {
          threadingCycle.OperationPositionInC = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G76"))
        {
          threadingCycle.ToolTrajectoryStopDistance = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G201"))
        {
          threadingCycle.SpindleRotationDecelerationStarts = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
        else if (keyValuePair.Key.Equals("G202"))
        {
          threadingCycle.ThreadRunout = GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().MinorXCellPosition);
          keyValuePair.Value.ForEach(s => s.IsInterpreted = true);
        }
      }

      // This block runs after the loop, so IsVariableSet only sees fields that no key in the loop
      // assigned. Values that were read are never replaced by the blank default.
      if (!threadingCycle.IsVariableSet(threadingCycle.ThreadStartPointDifferenceX))
      {
        threadingCycle.ThreadStartPointDifferenceX = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.SpindleRotationStop2Action))
      {
        threadingCycle.SpindleRotationStop2Action = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      // No key in the loop assigns OperationPositionInX, SpindleNumberG33 or
      // SynchronousUnitNumberG33. They get the blank default unless IsVariableSet already reports
      // them set on the object that was passed in.
      if (!threadingCycle.IsVariableSet(threadingCycle.OperationPositionInX))
      {
        threadingCycle.OperationPositionInX = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.OperationPositionInY))
      {
        threadingCycle.OperationPositionInY = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.OperationPositionInC))
      {
        threadingCycle.OperationPositionInC = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.SpindleNumberG33))
      {
        threadingCycle.SpindleNumberG33 = Convert.ToInt32(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.SynchronousUnitNumberG33))
      {
        threadingCycle.SynchronousUnitNumberG33 = Convert.ToInt32(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.ChamferType))
      {
        threadingCycle.ChamferType = Convert.ToInt32(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.ChamferAngle))
      {
        threadingCycle.ChamferAngle = Convert.ToInt32(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.ToolTrajectoryStopDistance))
      {
        threadingCycle.ToolTrajectoryStopDistance = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      if (!threadingCycle.IsVariableSet(threadingCycle.SpindleRotationDecelerationStarts))
      {
        threadingCycle.SpindleRotationDecelerationStarts = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
      // ThreadType has no default step, so it keeps whatever value the object held when no G01 key
      // is present.
      if (!threadingCycle.IsVariableSet(threadingCycle.ThreadRunout))
      {
        threadingCycle.ThreadRunout = Convert.ToDouble(DefineCodeElementsContent.BLANK_CHARACTER);
      }
    }
  }
}
