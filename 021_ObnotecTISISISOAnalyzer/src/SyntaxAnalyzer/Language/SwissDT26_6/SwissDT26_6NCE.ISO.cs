/*
 * Decodes parsed parameter code elements into three macro function objects. Each decoder casts the
 * incoming function to its concrete type and stamps a macro ID read from embedded data. It then
 * walks the dictionary that maps parameter names to code elements, copies the first element of
 * each recognised parameter into a typed field, and flags that element through BothHolder63. After
 * the loop, any field for which SelfHolder0052.Negate returns false is replaced with a default
 * built from the same parameter name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;

using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
  public partial class SwissDT26_6NCEISO : ISOFanucTypeA
  {
    /// <summary>
    /// Reads all four recognised parameters as int. The cast throws InvalidCastException if
    /// _Function is not a TMCISOLanguageBase.InitialCutting, and _ProgramContext is not read here.
    /// </summary>
    private void DecodeInitialCutting(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting initialCutting = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting)_Function;
      ((IMacro)initialCutting).MacroID = Singletons.EmbeddedDataReader.ReadInt32(59156);
      // Keys that match none of the four resource strings are skipped without error. Since
      // dictionary keys are unique, each branch runs at most once per call.
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element in _SyntaxCodeElements)
      {
        if ((element.Key.Equals(Singletons.StringResources.ReadString(4852))))
        {
          // Only the first code element of the list is used. An empty list makes First throw
          // InvalidOperationException, and any further elements are neither read nor flagged.
          initialCutting.IC = GetFunctionParameter<int>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          // The flag value comes from an embedded integer and counts as true when it is nonzero.
          // Each parameter reads its own entry, so the four flags can differ.
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59160) != 0);
        }
        else if ((element.Key.Equals(Singletons.StringResources.ReadString(4855))))
        {
          initialCutting.TP = GetFunctionParameter<int>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59164) != 0);
        }
        else if ((element.Key.Equals(Singletons.StringResources.ReadString(2876))))
        {
          initialCutting.NC = GetFunctionParameter<int>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59168) != 0);
        }
        else if ((element.Key.Equals(Singletons.StringResources.ReadString(9000))))
        {
          initialCutting.P = GetFunctionParameter<int>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59172) != 0);
        }
      }
      // Runs after the loop, so a value parsed above is kept unless Negate returns false for it.
      // Defaults in this method all come from CreateDefaultToolSet, keyed by the same resource
      // strings the loop matched.
      if ((!Singletons.SelfHolder0052.Negate(initialCutting.IC)))
      {
        initialCutting.IC = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(4852));
      }
      if ((!Singletons.SelfHolder0052.Negate(initialCutting.TP)))
      {
        initialCutting.TP = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(4855));
      }
      if ((!Singletons.SelfHolder0052.Negate(initialCutting.NC)))
      {
        initialCutting.NC = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(2876));
      }
      if ((!Singletons.SelfHolder0052.Negate(initialCutting.P)))
      {
        initialCutting.P = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(9000));
      }
    }

    /// <summary>
    /// Protected, unlike its neighbours, and handles a single parameter parsed as double. A
    /// dictionary without the matching key leaves IC to be filled by CreateDefaultValue below.
    /// </summary>
    protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      PositionCutting positionCutting = (PositionCutting)_Function;
      positionCutting.MacroID = Singletons.EmbeddedDataReader.ReadInt32(59176);
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element in _SyntaxCodeElements)
      {
        if ((element.Key.Equals(Singletons.StringResources.ReadString(4852))))
        {
          positionCutting.IC = GetFunctionParameter<double>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59180) != 0);
        }
      }
      if ((!Singletons.SelfHolder0052.Negate(positionCutting.IC)))
      {
        positionCutting.IC = Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.ReadString(4852));
      }
    }

    /// <summary>
    /// Mixes types: IC, TP and P are parsed as double and defaulted through
    /// InstanceHolder0745.CreateDefaultValue. NC is parsed as int and defaulted through
    /// InstanceHolder0774.CreateDefaultToolSet, matching the int handling in DecodeInitialCutting.
    /// </summary>
    private void DecodePartFeeding(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
      Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding partFeeding = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding)_Function;
      ((IMacro)partFeeding).MacroID = Singletons.EmbeddedDataReader.ReadInt32(59184);
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element in _SyntaxCodeElements)
      {
        if ((element.Key.Equals(Singletons.StringResources.ReadString(4852))))
        {
          partFeeding.IC = GetFunctionParameter<double>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59188) != 0);
        }
        else if ((element.Key.Equals(Singletons.StringResources.ReadString(4855))))
        {
          partFeeding.TP = GetFunctionParameter<double>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59192) != 0);
        }
        else if ((element.Key.Equals(Singletons.StringResources.ReadString(2876))))
        {
          partFeeding.NC = GetFunctionParameter<int>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59196) != 0);
        }
        else if ((element.Key.Equals(Singletons.StringResources.ReadString(3165))))
        {
          // P here is matched against a different resource string than the P branch in
          // DecodeInitialCutting, so the two decoders do not share that key.
          partFeeding.P = GetFunctionParameter<double>(element.Key, Singletons.ParameterValueWrapper.Wrap(element.Value.First()));
          Singletons.BothHolder63.SetFlag(element.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(59200) != 0);
        }
      }
      if ((!Singletons.SelfHolder0052.Negate(partFeeding.IC)))
      {
        partFeeding.IC = Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.ReadString(4852));
      }
      if ((!Singletons.SelfHolder0052.Negate(partFeeding.TP)))
      {
        partFeeding.TP = Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.ReadString(4855));
      }
      if ((!Singletons.SelfHolder0052.Negate(partFeeding.NC)))
      {
        // NC keeps the int default path shared with DecodeInitialCutting. Changing its type means
        // changing both the int parse in the loop and this default call.
        partFeeding.NC = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(2876));
      }
      if ((!Singletons.SelfHolder0052.Negate(partFeeding.P)))
      {
        partFeeding.P = Singletons.InstanceHolder0745.CreateDefaultValue(Singletons.StringResources.ReadString(3165));
      }
    }
  }
}
