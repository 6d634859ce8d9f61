/*
 * Decodes the parsed arguments of a G962 block into a HexaLobeMillingCycle. For each recognised
 * key, the value is converted from the first code element of that key and stored on the cycle
 * under the same resource-string name, and that element is then flagged. Keys that match none of
 * the twelve resource strings are skipped without error.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Singletons;

using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
  public partial class SwissDT13_EISO : ISOFanucTypeA
  {
    /// <summary>
    /// The caller must pass a function that is a HexaLobeMillingCycle. Every list in
    /// _SyntaxCodeElements that is reached must have at least one element.
    /// </summary>
    public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      // A direct cast, so a function of any other type throws InvalidCastException before any
      // parameter is written.
      HexaLobeMillingCycle lFunction = (HexaLobeMillingCycle)_Function;
      // Each key is handled on its own, and dictionary keys are unique, so no parameter is set
      // twice within one call.
      foreach (var lKeyValuePair in _SyntaxCodeElements)
      {
        string lKey = lKeyValuePair.Key;
        List<SyntaxAnalyserCodeElement> lElements = lKeyValuePair.Value;

        // Each branch compares the key with a resource string and then passes that same string to
        // SetParameter, so the stored parameter name always equals the matched key.
        if (lKey == StringResources.GetMessage(4852))
        {
          // Only lElements.First() is read, and any further elements are ignored. An empty list
          // makes First() throw InvalidOperationException. This key and those tested at 4855, 9089
          // and 9074 are converted as int. The other eight are converted as double.
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(4852), this.GetFunctionParameter<int>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          // The flag value for each branch comes from its own embedded integer, and any nonzero
          // value counts as true. The offsets rise by 4 per branch, from 70324 here to 70368 in
          // the last branch. A new key therefore needs both a new resource string and its own
          // offset.
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70324) != 0);
        }
        else if (lKey == StringResources.GetMessage(4855))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(4855), this.GetFunctionParameter<int>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70328) != 0);
        }
        else if (lKey == StringResources.GetMessage(2876))
        {
          // This is the first double-typed branch. Moving a key between int and double changes
          // only the type argument of GetFunctionParameter. The SetFlag line stays as it is.
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(2876), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70332) != 0);
        }
        else if (lKey == StringResources.GetMessage(9000))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(9000), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70336) != 0);
        }
        else if (lKey == StringResources.GetMessage(9089))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(9089), this.GetFunctionParameter<int>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70340) != 0);
        }
        else if (lKey == StringResources.GetMessage(8338))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(8338), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70344) != 0);
        }
        else if (lKey == StringResources.GetMessage(9074))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(9074), this.GetFunctionParameter<int>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70348) != 0);
        }
        else if (lKey == StringResources.GetMessage(9077))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(9077), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70352) != 0);
        }
        else if (lKey == StringResources.GetMessage(9080))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(9080), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70356) != 0);
        }
        else if (lKey == StringResources.GetMessage(9083))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(9083), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70360) != 0);
        }
        else if (lKey == StringResources.GetMessage(7801))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(7801), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70364) != 0);
        }
        else if (lKey == StringResources.GetMessage(3165))
        {
          // This is the last recognised key. A key added after it must also appear in the else-if
          // chain, or it falls through and is silently ignored.
          ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.GetMessage(3165), this.GetFunctionParameter<double>(lKey, ParameterValueWrapper.Wrap(lElements.First())));
          BothHolder63.SetFlag(lElements.First(), EmbeddedDataReader.GetInt(70368) != 0);
        }
      }
    }
  }
}
