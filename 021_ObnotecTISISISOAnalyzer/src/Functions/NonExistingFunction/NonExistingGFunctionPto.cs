/*
 * Reports a call to a function the interpreter does not know. Interprete builds one result for the
 * current line and attaches a general unknown-function exception that carries the function's name.
 * When that name matches one of several groups of resource strings, it also attaches a second,
 * group-specific exception. CreateInstance makes a new, initialized instance for each code
 * element, and the private helpers do the name matching and add the errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.NonExistingFunction
{
  public class NonExistingGFunctionPto : SimpleFunction
  {
    public NonExistingGFunctionPto()
    {
    }

    /// <summary>
    /// Returns a list that holds exactly one result; the function name is the only format argument
    /// of message 25843.
    /// </summary>
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      InterpreterResult result = Lagoon2.Create();
      SelfInstanceHolder041.SetFunction(result, this);
      SelfInstanceHolder086.SetLine(result, InstanceHolder0404.GetLine(_InterpretationData));

      string functionName = SingletonHolder0854.GetName(FunctionAsObjectConverter.Convert(this));
      List<object> arguments = InstanceHolder1006.CreateList();
      MapperHolder.Add(arguments, functionName);

      List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(result);
      InterpreterException unknownFunction = Holder51.Create(StringResources.ReadString(25843), Holder44.ToArray(arguments));
      DefaultHolder94.SetCodeElement(unknownFunction, FunctionAsObjectConverter.Convert(this));
      ExceptionListAdder.Add(exceptions, unknownFunction);

      // The branches are checked in order and only one can run, so a name that matches more than
      // one group gets only the first group's message. A name that matches no group gets only the
      // general exception.
      if (IsOneOf(functionName, 25946, 25953, 25960))
        AddSpecificError(result, 25967);
      else if (IsOneOf(functionName, 26076, 26083, 26090))
        AddSpecificError(result, 26099);
      else if (IsOneOf(functionName, 26200, 26207, 26214, 26225, 26232))
        AddSpecificError(result, 26243);
      else if (IsOneOf(functionName, 26342, 26349))
        AddSpecificError(result, 26356);
      else if (IsOneOf(functionName, 26453, 26460))
        AddSpecificError(result, 26467);
      else if (IsOneOf(functionName, 26625, 26632))
        AddSpecificError(result, 26639);

      LabelHolder.SetLabel(result, InstanceHolder0404.GetLine(_InterpretationData));
      List<InterpreterResult> results = StaticHolder025.CreateList();
      InstanceHolder0953.Add(results, result);
      return results;
    }

    /// <summary>
    /// Binds a new instance to the given code element instead of reusing this one.
    /// </summary>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      NonExistingGFunctionPto instance = InstanceHolder1043.Create();
      WarehouseBins.Initialize(instance, _FunctionCodeElement);
      return instance;
    }

    /// <summary>
    /// Stops at the first matching resource string; an empty id list returns false.
    /// </summary>
    private static bool IsOneOf(string _FunctionName, params int[] _NameIds)
    {
      foreach (int nameId in _NameIds)
      {
        if (InstanceHolder992.AreEqual(_FunctionName, StringResources.ReadString(nameId)))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Uses the same exception list as the general error, with no format arguments.
    /// </summary>
    private void AddSpecificError(InterpreterResult _Result, int _MessageId)
    {
      List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(_Result);
      InterpreterException exception = Holder51.Create(StringResources.ReadString(_MessageId), null);
      DefaultHolder94.SetCodeElement(exception, FunctionAsObjectConverter.Convert(this));
      ExceptionListAdder.Add(exceptions, exception);
    }
  }
}
