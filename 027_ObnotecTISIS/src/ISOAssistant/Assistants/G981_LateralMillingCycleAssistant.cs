using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
  /// <summary>
  /// Milling cycle assistant Class
  /// </summary>
  public class G981_LateralMillingCycleAssistant : ISOAssistantBase
  {
    #region Constructor

    /// <summary>
    /// Milling cycle assistant Constructor
    /// </summary>
    /// <param name="_Function">Function to assist</param>
    /// <param name="_ProgramEditor">Program editor associted with the assistant</param>
    /// <param name="_Unit">Programming unit (millimeters or inches)</param>
    /// <param name="_FeedMode">Feed mode (mm/tr or mm/min)</param>
    public G981_LateralMillingCycleAssistant(IFunction _Function,
                                    ISOTextEditor.ProgramEditor _ProgramEditor,
                                    EnumUnit _Unit,
                                    EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
    {
      // Set the machining type 
      SetMachiningType();

      // Set the milling mode
      SetMachiningMode();

      // Set the action type
      SetActionType();

      // Set the sens of work
      SetSensOfWork();

      // Set the machining parameters
      SetMachiningParameters(_Function, _ProgramEditor);

      // Display the parameters
      DisplayParameters();
    }

    #endregion

    #region Assistant parameters setting

    /// <summary>
    /// Set the specified assistant parameter
    /// </summary>
    /// <param name="_Parameter">Assistant parameter</param>
    /// <param name="_Value">Assistant parameter value</param>
    /// <returns>True if the parameter has been modified</returns>
    public override bool SetParameter(AssistantParameter _Parameter, Object _Value)
    {
      // Set the assistant parameter
      bool isModified = base.SetParameter(_Parameter, _Value);

      // Display the relevant parameters
      DisplayParameters();

      // Return isModified
      return isModified;
    }

    /// <summary>
    /// Remove the specified assistant parameter
    /// </summary>
    /// <param name="_Parameter">Assistant parameter</param>
    /// <returns>True if the parameter has been removed</returns>
    public override bool RemoveParameter(AssistantParameter _Parameter)
    {
      // Remove the assistant parameter
      bool isModified = base.RemoveParameter(_Parameter);

      // Display the relevant parameters
      DisplayParameters();

      // Return isModified
      return isModified;
    }

    /// <summary>
    /// Set the action type
    /// </summary>
    protected void SetActionType()        
    {
      // Get the action type argument
      AssistantParameter MachiningActionType = Arguments.FirstOrDefault(parameter => (parameter.Name == "Action type"));
      // The choices are only offered when the function has this argument; otherwise nothing is
      // set.
      if (MachiningActionType != null)
      {
        // Initialize the values of the action type argument
        List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
        // The empty first entry lets the operator leave the action type unset.
        Values.Add(new AssistantParameterValue() { Value = "", Description = "" });     // Nothing
        Values.Add(new AssistantParameterValue() { Value = "1", Description = @"Longitudinal Milling" });
        Values.Add(new AssistantParameterValue() { Value = "2", Description = @"Transverse Milling" });
        MachiningActionType.Values = Values;
      }
    }
  
    /// <summary>
    /// Set the machining type
    /// </summary>
    protected void SetMachiningType()        
    {
      // Get the machining type argument
      AssistantParameter MachiningType = Arguments.FirstOrDefault(parameter => (parameter.Name == "Machining type"));
      if (MachiningType != null)
      {
        // Initialize the values of the machining type argument
        List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
        // The empty first entry lets the operator leave the machining type unset.
        Values.Add(new AssistantParameterValue() { Value = "", Description = "" });     // Nothing
        Values.Add(new AssistantParameterValue() { Value = "1", Description = @"In one pass" });
        Values.Add(new AssistantParameterValue() { Value = "2", Description = @"Large in two passes" });  
        MachiningType.Values = Values;
      }
    }
   
    /// <summary>
    /// Set the machining mode
    /// </summary>
    protected void SetMachiningMode()        
    {
      // Get the machining mode argument
      AssistantParameter MachiningMode = Arguments.FirstOrDefault(parameter => (parameter.Name == "Machining mode"));
      if (MachiningMode != null)
      {
        // Initialize the values of the machining mode argument
        List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
        // The empty first entry lets the operator leave the milling mode unset.
        Values.Add(new AssistantParameterValue() { Value = "", Description = "" });     // Nothing
        Values.Add(new AssistantParameterValue() { Value = "1", Description = @"Shaping" });
        Values.Add(new AssistantParameterValue() { Value = "2", Description = @"Parallel milling" });  
        MachiningMode.Values = Values;
      }
    }   

    /// <summary>
    /// Set the sens of work
    /// </summary>
    protected void SetSensOfWork()        
    {
      // Get the sens of work argument
      AssistantParameter MachiningMode = Arguments.FirstOrDefault(parameter => (parameter.Name == "Sens of work"));
      // The argument is looked up under the name "Sens of work", not "Machining mode".
      if (MachiningMode != null)
      {
        // Initialize the values of the sens of work argument
        List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
        // The empty first entry lets the operator leave the cutting direction unset.
        Values.Add(new AssistantParameterValue() { Value = "", Description = "" });     // Nothing
        Values.Add(new AssistantParameterValue() { Value = "1", Description = @"Conventional" });
        Values.Add(new AssistantParameterValue() { Value = "2", Description = @"Climb" });  
        MachiningMode.Values = Values;
      }
    }   

    #endregion

    #region Parameters display

    /// <summary>
    /// Display the required parameters
    /// </summary>
    protected void DisplayParameters()
    {
      // Arguments are looked up by their exact display names, so a renamed argument comes back
      // null here.
      AssistantParameter ActionType = Arguments.FirstOrDefault(parameter => (parameter.Name == "Action type"));
      AssistantParameter MachiningType = Arguments.FirstOrDefault(parameter => (parameter.Name == "Machining type"));
      AssistantParameter MachiningMode = Arguments.FirstOrDefault(parameter => (parameter.Name == "Machining mode"));
      AssistantParameter LargeDepth = Arguments.FirstOrDefault(parameter => (parameter.Name == "Large depth"));
      AssistantParameter GrindingStone = Arguments.FirstOrDefault(parameter => (parameter.Name == "Grinding stone control"));
      AssistantParameter AirCut = Arguments.FirstOrDefault(parameter => (parameter.Name == "air cut safety stop"));

      // Shows the air cut stop only when it is defined; the grinding stone check at the end
      // decides its final state.
      DisplayArgumentOnlyIfPresent(AirCut);

      // Large depth and machining mode start hidden on every call, so they only show again when
      // the rule below holds; a later change of action or machining type hides them once more.
      LargeDepth.DisplayArgument = false;

      MachiningMode.DisplayArgument = false;

      if (ActionType != null)
      {
        if (ActionType.IsDefined)
        {
          // Only action type "1" (longitudinal milling) can show the large depth; "2" keeps it
          // hidden.
          if (ActionType.Value.ToString() == "1")
          {
            DisplayArgumentOnlyIfPresent(LargeDepth);
          }
          else
          {
            LargeDepth.DisplayArgument = false;
          }
        }
      }

      // Machining mode is only shown for machining type "1" (one pass), and only when it is
      // defined.
      if ((MachiningType != null) && (MachiningType.IsDefined))
      {
        if (MachiningType.Value.ToString() == "1")
        {
          DisplayArgumentOnlyIfPresent(MachiningMode);
        }
        else
        {
          MachiningMode.DisplayArgument = false;
        }
      }

      // A defined grinding stone control always hides the air cut safety stop, even when that stop
      // is defined; the early return skips the last display step.
      if (GrindingStone != null)
      {
        if (GrindingStone.IsDefined)
        {
          AirCut.DisplayArgument = false;
          return;
        }
      }
      // Reached only when no grinding stone control is defined, so the air cut stop shows exactly
      // when it is defined.
      DisplayArgumentOnlyIfPresent(AirCut);
    }

    /// <summary>
    /// Display the specified argument parameter only if it is supplied
    /// </summary>
    /// <param name="Argument">Argument</param>
    protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
    {
      // A null argument is left untouched; a present but undefined argument is hidden.
      if (Argument != null)
      {
        if (Argument.IsDefined)
        {
          Argument.DisplayArgument = true;
          return;
        }
        Argument.DisplayArgument = false;
      }
    }

    #endregion

  }
}
