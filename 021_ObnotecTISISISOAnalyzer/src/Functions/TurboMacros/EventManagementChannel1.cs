/*
 * Handles the G942 function by delegating to a StopTimerFunction and wrapping its action blocks in
 * one result of its own. Interprete records this function's tokens and the interpretation data,
 * runs the stop function on the same data, and copies every action block from all of its results,
 * in order. CreateInstance returns a new object tied to a given code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
  [Function(HelpIdent = "G942")]
  public class EventManagementChannel1 : SimpleFunction
  {
    public EventManagementChannel1()
      { }

    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      InterpretationDataChannel lInterpretationData = _InterpretationData.GetDataForChannel(_InterpretationData.ChannelNumber);
      InterpreterResult lResult = new InterpreterResult();
      lResult.AddUsedTokens(this);
      lResult.AddInterpretationData(_InterpretationData);

      StopTimerFunction lStopFunction = new StopTimerFunction();
            // The stop function is given this object as its code element, so it works on the same
            // source element as this function.
            lStopFunction.SetCodeElement(this);

      IEnumerable<InterpreterResult> lInterpreterResults = lStopFunction.Interprete(_InterpretationData);
      // SelectMany is deferred, so the flattening happens in the loop below. If the stop function
      // returns no results, the returned result carries no action blocks.
      IEnumerable<ActionBlock> lActionBlocks = lInterpreterResults.SelectMany(_fr => _fr.ActionBlocks);

      using (IEnumerator<ActionBlock> iter = lActionBlocks.GetEnumerator())
      {
        while (iter.MoveNext())
        {
          var lActionBlock = iter.Current;
          lResult.ActionBlocks.Add(lActionBlock);
        }
      }
      lResult.AddInterpretationData(_InterpretationData);

      var lReturnList = new List<InterpreterResult>();
      lReturnList.Add(lResult);
      return lReturnList;
    }

    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      EventManagementChannel1 lInterpretableFunction = new EventManagementChannel1();
      // The new object keeps the passed code element, which Interprete later hands on to the stop
      // function.
      lInterpretableFunction.SetCodeElement(_FunctionCodeElement);
      return lInterpretableFunction;
    }
  }
}
