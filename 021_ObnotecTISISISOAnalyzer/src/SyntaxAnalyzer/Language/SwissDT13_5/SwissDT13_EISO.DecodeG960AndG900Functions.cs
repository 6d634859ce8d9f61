/*
 * Decodes the parameters of the SwissDT 13.5 G960 and G900 blocks into already created function
 * objects. Each decoder casts the generic function to its concrete type and walks the syntax
 * elements grouped by address letter. For each letter it knows, it parses the first element's
 * value with GetFunctionParameter and flags that element as decoded. After the walk, any property
 * still not present is filled from GetDefaultValue using the same letter. The G900 variants also
 * fix the channel number, 1 or 2.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
  public partial class SwissDT13_EISO : ISOFanucTypeA
  {
    /// <summary>
    /// Decode the SwissDT 13.5 G960 Function.
    /// </summary>
    protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      // The direct cast throws InvalidCastException if the function passed in is not an
      // InclinedThreadMilling.
      InclinedThreadMilling threadMilling = (InclinedThreadMilling) _Function;
      // Letters outside A, E, Z, V, I, U and W are skipped and stay undecoded here.
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> KeyValue in _SyntaxCodeElements)
      {
        if (KeyValue.Key.Equals("A"))
        {
          // Only the first element under a letter is parsed and flagged, so a repeated letter
          // leaves its later elements untouched.
          threadMilling.RotationAxis = GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
        else if (KeyValue.Key.Equals("E"))
        {
          threadMilling.EAngle = GetFunctionParameter<double>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
        else if (KeyValue.Key.Equals("Z"))
        {
          threadMilling.ZDepth = GetFunctionParameter<double>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
        else if (KeyValue.Key.Equals("V"))
        {
          threadMilling.VDepthIncrement = GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
        else if (KeyValue.Key.Equals("I"))
        {
          threadMilling.ZLength = GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
        else if (KeyValue.Key.Equals("U"))
        {
          threadMilling.UInsertion = GetFunctionParameter<double>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
        else if (KeyValue.Key.Equals("W"))
        {
          // Letter W, not V, fills VInsertion; V is already taken by VDepthIncrement.
          threadMilling.VInsertion = GetFunctionParameter<double>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
      }
      // Defaults run after the loop, so a value given in the block always wins over the default
      // for the same letter.
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.RotationAxis))
        threadMilling.RotationAxis = GetDefaultValue<int>("A");
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.EAngle))
        threadMilling.EAngle = GetDefaultValue<double>("E");
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.ZDepth))
        threadMilling.ZDepth = GetDefaultValue<double>("Z");
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.VDepthIncrement))
        threadMilling.VDepthIncrement = GetDefaultValue<int>("V");
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.ZLength))
        threadMilling.ZLength = GetDefaultValue<int>("I");
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.UInsertion))
        threadMilling.UInsertion = GetDefaultValue<double>("U");
      if (!EO.ObjectHelper.ObjectIsPresent(threadMilling.VInsertion))
        threadMilling.VInsertion = GetDefaultValue<double>("W");
    }

    /// <summary>
    /// Ignores every parameter of the block and only sets channel 1 on the cast function.
    /// </summary>
    public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      ((Functions.TMCISOLanguageBase.ProgramInitialisationCuttingC1) _Function).Channel = 1;
    }

    public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      var counterSpindleChannel = (Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel) _Function;
      // The channel is set before any parameter is read and does not depend on the block's
      // contents.
      counterSpindleChannel.Channel = 2;
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> KeyValue in _SyntaxCodeElements)
      {
        if (KeyValue.Key.Equals("A"))
        {
          counterSpindleChannel.KSpindle = GetFunctionParameter<int>(KeyValue.Key, KeyValue.Value.First().Value);
          KeyValue.Value.First().IsDecoded = true;
        }
      }
      // KSpindle falls back to the A default when the block carries no A.
      if (!EO.ObjectHelper.ObjectIsPresent(counterSpindleChannel.KSpindle))
        counterSpindleChannel.KSpindle = GetDefaultValue<int>("A");
    }
  }
}
