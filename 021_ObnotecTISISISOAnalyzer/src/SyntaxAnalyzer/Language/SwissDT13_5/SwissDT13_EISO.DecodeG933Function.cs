/*
 * Fills a ThreadingCycle from keyed lists of parsed syntax elements, then gives defaults for keys
 * whose check fails. The method walks every key and compares it against twelve message strings.
 * For a matching key, it converts the first element of the list to a double or an int through
 * GetFunctionParameter and hands it to the holder paired with that key. It also flags the same
 * element through BothHolder63 using an embedded integer. A second pass then checks the cycle once
 * per key and, where the check comes out false, assigns a default built from that key's message
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
  public partial class SwissDT13_EISO : ISOFanucTypeA
  {
    /// <summary>
    /// Returns nothing; all its effects go through the Assign calls on the cycle and the SetFlag
    /// calls on the first element of each matched list.
    /// </summary>
    public void DecodeG933Function(
      IInterpretableFunction _Function,
      IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
      ProgramContext _ProgramContext)
    {
      // The cast throws InvalidCastException when _Function is not a ThreadingCycle, so only
      // threading cycles may be routed here; every Assign below is handed this same object.
      ThreadingCycle threadingCycle = (ThreadingCycle) _Function;
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in (IEnumerable<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>>) _SyntaxCodeElements)
      {
        KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _codeElements = keyValuePair;
        // Keys are compared with ordinal, case-sensitive string.Equals, so a key that matches none
        // of the twelve messages falls through every branch and is skipped without error. Only the
        // first element of a matched list is read; an empty list makes First throw
        // InvalidOperationException.
        if (_codeElements.Key.Equals(StringResources.GetMessage(4852)))
        {
          // Every branch follows this shape: the converted value goes to the cycle through the
          // branch's own holder, then the same element gets a flag that is true when the embedded
          // integer is non-zero. For example, GetInt(70372) returning 0 passes false, while 1 or
          // -5 passes true.
          Holder69.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70372) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(4855)))
        {
          CycleSecondaryAssigner.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70376) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(2876)))
        {
          CycleTertiaryAssigner.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70380) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(9000)))
        {
          // This branch and the next parse the element as int rather than double, and their
          // fallbacks below come from CreateDefaultToolSet instead of CreateDefaultValue.
          InstanceHolder0796.Assign(threadingCycle, this.GetFunctionParameter<int>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70384) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(9089)))
        {
          Emerald2.Assign(threadingCycle, this.GetFunctionParameter<int>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70388) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(8338)))
        {
          StaticHolder124.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70392) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(9074)))
        {
          InstanceHolder1126.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70396) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(9077)))
        {
          Sentinel95.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70400) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(9080)))
        {
          SingletonHolder092.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70404) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(7801)))
        {
          InstanceHolder554.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70408) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(2879)))
        {
          ExpressionHolder.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70412) != 0);
        }
        else if (_codeElements.Key.Equals(StringResources.GetMessage(3165)))
        {
          StaticHolder0862.Assign(threadingCycle, this.GetFunctionParameter<double>(_codeElements.Key, ParameterValueWrapper.Wrap(_codeElements.Value.First<SyntaxAnalyserCodeElement>())));
          BothHolder63.SetFlag(_codeElements.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.GetInt(70416) != 0);
        }
      }
      // Each check below pairs with one branch of the loop by its message string. When
      // SelfHolder0052.Negate, applied to what InstanceHolder0144 reads from the cycle, returns
      // false, Holder69 is given a default made for the same key the first branch matched. These
      // checks run only after the loop, so they see the cycle as the parsed values left it.
      if (!SelfHolder0052.Negate(InstanceHolder0144.Read(threadingCycle)))
      {
        Holder69.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
      }
      if (!SelfHolder0052.Negate(SingletonHolder0763.Read(threadingCycle)))
      {
        CycleSecondaryAssigner.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4855)));
      }
      if (!SelfHolder0052.Negate(InstanceHolder40.Read(threadingCycle)))
      {
        CycleTertiaryAssigner.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2876)));
      }
      if (!SelfHolder0052.Negate(InstanceHolder914.Read(threadingCycle)))
      {
        // The int-typed keys get a ToolSet default, matching their int parse in the loop.
        InstanceHolder0796.Assign(threadingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000)));
      }
      if (!SelfHolder0052.Negate(Kiln.Read(threadingCycle)))
      {
        Emerald2.Assign(threadingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9089)));
      }
      if (!SelfHolder0052.Negate(InstanceHolder0104.Read(threadingCycle)))
      {
        StaticHolder124.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8338)));
      }
      if (!SelfHolder0052.Negate(InstanceHolder0123.Read(threadingCycle)))
      {
        InstanceHolder1126.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9074)));
      }
      if (!SelfHolder0052.Negate(InstanceHolder265.Read(threadingCycle)))
      {
        Sentinel95.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9077)));
      }
      if (!SelfHolder0052.Negate(SingletonHolder113.Read(threadingCycle)))
      {
        SingletonHolder092.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9080)));
      }
      if (!SelfHolder0052.Negate(SelfHolder028.Read(threadingCycle)))
      {
        InstanceHolder554.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(7801)));
      }
      if (!SelfHolder0052.Negate(SelfHolder083.Read(threadingCycle)))
      {
        ExpressionHolder.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2879)));
      }
      if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.Read(threadingCycle)))
      {
        // Final fallback, for the key matched by the last branch of the loop (message 3165); the
        // method then returns without a result.
        StaticHolder0862.Assign(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(3165)));
      }
    }
  }
}
