/*
 * Delegates interpretation to a RockerUnlocking child and folds its output into one result for
 * this function. The first positional instruction uses the same resource as UnLockingZ1Z3, but the
 * second reads resource 23747 instead of 33630. The child's action blocks and interpreter
 * exceptions are gathered in order into one InterpreterResult. That result is returned alone in a
 * list.
 */
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
  public class UnLockingZ1Z4 : SimpleFunction
  {
    public override System.Collections.Generic.IEnumerable<InterpreterResult>
      Interprete(InterpretationDataGeneral _InterpretationData)
    {
      InterpreterResult interpretationResult = new InterpreterResult();
      interpretationResult.Function = this;
      interpretationResult.Parent = _InterpretationData;
      RockerUnlocking simpleFunction = new RockerUnlocking();
      simpleFunction.Parent = this;
      simpleFunction.PositionalInstruction1 = StringResources.ReadString(23742);
      simpleFunction.PositionalInstruction2 = StringResources.ReadString(23747);

      // ToList enumerates the child's results exactly once, and both aggregation steps below reuse
      // that list.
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
      // The factory creates a separate UnLockingZ1Z4 for each code element rather than reusing
      // this object.
      UnLockingZ1Z4 interpretableFunction = new UnLockingZ1Z4();
      interpretableFunction.SetCodeElement(_FunctionCodeElement);
      return interpretableFunction;
    }
  }
}
