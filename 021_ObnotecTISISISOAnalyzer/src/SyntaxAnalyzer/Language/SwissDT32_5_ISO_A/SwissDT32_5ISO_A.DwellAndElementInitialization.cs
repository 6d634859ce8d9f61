/*
 * Fills a dwell or an element variable-initialization function from the parsed command groups of
 * one program line, each group keyed by a resource-string address. For each key a method
 * recognises, the first code element of that group is converted to the setter's type, stored and
 * marked active. After the loop, each value still missing gets a not-initialized placeholder for
 * its type. The same three resource keys feed different setters, and in two cases different
 * numeric types, in the two methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
  public partial class SwissDT32_5ISO_A : ISOFanucTypeA
  {
    /// <summary>
    /// Dwell variant: six recognised keys, all converted as double.
    /// </summary>
    private void InitializeDwellVariables(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> commandList, ProgramContext programContext)
    {

      // The direct cast throws InvalidCastException if the caller passes a function of any other
      // type.
      var variableInitializationDwell = (TMCISOLanguageBase.VariableInitializationDwell)interpretableFunction;
      foreach (var cig in commandList)
      {
        // Keys are matched with string.Equals, so case and spelling must match the resource text
        // exactly. Unrecognised keys are skipped, and their elements stay as they were.
        if (cig.Key.Equals(StringResources.GetMessage(4852)))
        {
          {
            // Only the first element of a group is read; First() throws on an empty group list.
            variableInitializationDwell.SetNameToDwell(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            // Setting IsActive marks the element as consumed by this function.
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(4855)))
        {
          {
            variableInitializationDwell.SetDecrementBy1(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(2876)))
        {
          {
            variableInitializationDwell.SetIncrementBy1(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(9000)))
        {
          {
            variableInitializationDwell.SetDecrementBy0_1(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(9089)))
        {
          {
            variableInitializationDwell.SetIncrementBy0_1(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(8338)))
        {
          {
            variableInitializationDwell.SetStatus(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
      }
      // The defaults run only after the loop, so a value taken from the program is never
      // overwritten. A key that is absent from the line, or that never matched, ends up here
      // instead.
      if (!variableInitializationDwell.HasNameToDwell())
      {
        variableInitializationDwell.SetNameToDwell(GetNotInitializedValueForDouble(StringResources.GetMessage(4852)));
      }
      if (!variableInitializationDwell.HasDecrementBy1())
      {
        variableInitializationDwell.SetDecrementBy1(GetNotInitializedValueForDouble(StringResources.GetMessage(4855)));
      }
      if (!variableInitializationDwell.HasIncrementBy1())
      {
        variableInitializationDwell.SetIncrementBy1(GetNotInitializedValueForDouble(StringResources.GetMessage(2876)));
      }
      if (!variableInitializationDwell.HasDecrementBy0_1())
      {
        variableInitializationDwell.SetDecrementBy0_1(GetNotInitializedValueForDouble(StringResources.GetMessage(9000)));
      }
      if (!variableInitializationDwell.HasIncrementBy0_1())
      {
        variableInitializationDwell.SetIncrementBy0_1(GetNotInitializedValueForDouble(StringResources.GetMessage(9089)));
      }
      if (!variableInitializationDwell.HasStatus())
      {
        variableInitializationDwell.SetStatus(GetNotInitializedValueForDouble(StringResources.GetMessage(8338)));
      }
    }

    /// <summary>
    /// Element variant: resource keys 4852, 4855 and 2876 are shared with the dwell method but map
    /// to other setters. Only the name here is a double; the other two are parsed as int.
    /// </summary>
    private void InitializeElementVariables(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> commandList, ProgramContext programContext)
    {

      var variableInitializationElement = (TMCISOLanguageBase.VariableInitializationElement)interpretableFunction;
      foreach (var cig in commandList)
      {
        if (cig.Key.Equals(StringResources.GetMessage(4852)))
        {
          {
            variableInitializationElement.SetNameToElement(this.GetFunctionParameter<double>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(4855)))
        {
          {
            // Parsed as int here, whereas the same key is parsed as double in the dwell method.
            variableInitializationElement.SetElux(this.GetFunctionParameter<int>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
        else if (cig.Key.Equals(StringResources.GetMessage(2876)))
        {
          {
            variableInitializationElement.SetTime(this.GetFunctionParameter<int>(cig.Key, cig.Value.First().Code));
            cig.Value.First().IsActive = true;
          }
        }
      }
      // Each placeholder helper matches the setter's type: double for the name, int for the other
      // two.
      if (!variableInitializationElement.HasNameToElement())
      {
        variableInitializationElement.SetNameToElement(GetNotInitializedValueForDouble(StringResources.GetMessage(4852)));
      }
      if (!variableInitializationElement.HasElux())
      {
        variableInitializationElement.SetElux(GetNotInitializedValueForInt(StringResources.GetMessage(4855)));
      }
      if (!variableInitializationElement.HasTime())
      {
        variableInitializationElement.SetTime(GetNotInitializedValueForInt(StringResources.GetMessage(2876)));
      }
    }

  }

}
