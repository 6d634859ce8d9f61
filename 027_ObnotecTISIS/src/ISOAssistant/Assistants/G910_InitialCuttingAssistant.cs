/*
 * Sets up the initial-cutting assistant by replacing the option list of the parameter coded
 * INITIAL_CUTTING_PARAMETER with a default entry and two choices, then calls InitializeValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
  public class G910_InitialCuttingAssistant : InitialCuttingAssistant
  {
    public G910_InitialCuttingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
    {
      // string.Equals compares ordinally, so the code must match exactly; when no parameter
      // matches, the options are left as they were.
      AssistantParameter parameter = Parameters.FirstOrDefault(_arg => string.Equals(_arg.Code, "INITIAL_CUTTING_PARAMETER"));

      if (parameter != null)
      {
        List<AssistantParameterValue> parameterValues = new List<AssistantParameterValue>();
        // A default-constructed value is placed first, ahead of SF-LL and SF-LR.
        parameterValues.Add(new AssistantParameterValue());

        AssistantParameterValue value1 = new AssistantParameterValue { Value = "-SF-LL", DisplayValue = "SF-LL" };
        parameterValues.Add(value1);
        AssistantParameterValue value2 = new AssistantParameterValue { Value = "-SF-LR", DisplayValue = "SF-LR" };
        parameterValues.Add(value2);

        // Replaces the parameter's existing values rather than adding to them.
        parameter.Values = parameterValues;
      }

      // Runs whether or not the parameter was found.
      InitializeValues(_Function, _ProgramEditor);
    }
  }
}
