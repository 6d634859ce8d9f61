/*
 * Interprets this function by delegating to a RockerUnlocking child. The child is parented to this
 * instance and given two positional instructions read from the string resources, then runs on the
 * same interpretation data. Action blocks from every child result are copied over in order, and
 * the child exceptions are appended after them. The caller gets a single-element list whose result
 * names this function.
 */
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
  public class UnLockingZ1Z3 : SimpleFunction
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
      simpleFunction.PositionalInstruction2 = StringResources.ReadString(33630);

      // The child's output is materialised once so that the action-block and exception passes both
      // read identical results.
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
      // A new instance is returned per code element, so interpretation state is never shared
      // between calls.
      UnLockingZ1Z3 interpretableFunction = new UnLockingZ1Z3();
      interpretableFunction.SetCodeElement(_FunctionCodeElement);
      return interpretableFunction;
    }
  }
}
