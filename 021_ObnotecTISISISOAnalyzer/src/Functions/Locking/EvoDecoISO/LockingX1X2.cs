/*
 * Interprets this function by handing the work to a MirrorLocking child. The child gets this
 * instance as parent and two positional instructions read from the string resources, then runs on
 * the same interpretation data. Its action blocks and interpreter exceptions are merged into one
 * InterpreterResult owned by this function, so the caller always gets a list with exactly one
 * entry.
 */
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
  public class LockingX1X2 : SimpleFunction
  {
    public override System.Collections.Generic.IEnumerable<InterpreterResult>
      Interprete(InterpretationDataGeneral _InterpretationData)
    {
      InterpreterResult interpretationResult = new InterpreterResult();
      interpretationResult.Function = this;
      interpretationResult.Parent = _InterpretationData;
      MirrorLocking simpleFunction = new MirrorLocking();
      simpleFunction.Parent = this;
      simpleFunction.PositionalInstruction1 = StringResources.ReadString(23696);
      simpleFunction.PositionalInstruction2 = StringResources.ReadString(33615);

      // ToList materialises the child's results once, so both SelectMany passes below walk the
      // same list instead of enumerating the returned sequence twice.
      var childInterpretationResults = simpleFunction.Interprete(_InterpretationData).ToList();

      foreach (var up in childInterpretationResults.SelectMany(x => x.ActionBlockList))
      {
        interpretationResult.ActionBlockList.Add(up);
      }

      interpretationResult.InterpreterExceptions.AddRange(childInterpretationResults.SelectMany(x => x.InterpreterExceptions));
      interpretationResult.Parent = _InterpretationData;

      var results = new System.Collections.Generic.List<InterpreterResult>();
      results.Add(interpretationResult);
      return results;
    }

    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      // Each call builds a fresh LockingX1X2 bound to the given code element rather than rebinding
      // this instance.
      LockingX1X2 interpretableFunction = new LockingX1X2();
      interpretableFunction.SetCodeElement(_FunctionCodeElement);
      return interpretableFunction;
    }
  }
}
