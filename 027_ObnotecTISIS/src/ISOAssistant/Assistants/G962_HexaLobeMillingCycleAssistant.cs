/*
 * Sets up an editing assistant for a hexalobe milling cycle on top of ISOAssistantBase. The
 * constructor fills the choice lists of the NL and OPM parameters. It then sets which parameters
 * are visible from the NL value and calls SelectedParameterChanged. SetParameter and
 * RemoveParameter forward to the base class and then call SelectedParameterChanged again, so that
 * hook runs after every change made through them.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
 using System.Collections.Generic;
 using System.Linq;
 using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
 using Obnotec.DNCLib;
 using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
 using ISOTextEditor;
 public partial class G962_HexaLobeMillingCycleAssistant : ISOAssistantBase
 {
  /// <summary>
  /// Order matters here: the value lists are assigned before visibility is computed and before
  /// SelectedParameterChanged runs, so both steps see the filled choices.
  /// </summary>
  public G962_HexaLobeMillingCycleAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
   : base(_Function, _ProgramEditor, _Unit, _FeedMode)
  {
   this.SetHexaLobeNumber();
   this.SetMachiningMode();
   this.DisplayParameters();
   this.SelectedParameterChanged();
  }
  /// <summary>
  /// Returns the base result unchanged, and SelectedParameterChanged runs whether or not the base
  /// call succeeded.
  /// </summary>
  public override bool SetParameter(AssistantParameter _Parameter, object _Value)
  {
   bool l_Result = base.SetParameter(_Parameter, _Value);
   this.SelectedParameterChanged();
   return l_Result;
  }
  public override bool RemoveParameter(AssistantParameter _Parameter)
  {
   bool l_Result = base.RemoveParameter(_Parameter);
   this.SelectedParameterChanged();
   return l_Result;
  }
  /// <summary>
  /// Replaces any existing choices of the NL parameter, and does nothing if no parameter has the
  /// reference NL.
  /// </summary>
  protected void SetHexaLobeNumber()
  {
   AssistantParameter p_Parameter = this.Parameters.FirstOrDefault(p => p.Reference == "NL");
   if (p_Parameter != null)
   {
    List<AssistantParameterValue> p_ParameterValue = new List<AssistantParameterValue>();
    // A leading entry with no Value or Label assigned, placed ahead of the numbered choices 1 to
    // 16.
    p_ParameterValue.Add(new AssistantParameterValue());
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "1",
     Label = "1"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "2",
     Label = "2"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "3",
     Label = "3"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "4",
     Label = "4"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "5",
     Label = "5"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "6",
     Label = "6"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "7",
     Label = "7"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "8",
     Label = "8"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "9",
     Label = "9"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "10",
     Label = "10"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "11",
     Label = "11"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "12",
     Label = "12"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "13",
     Label = "13"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "14",
     Label = "14"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "15",
     Label = "15"
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "16",
     Label = "16"
    });
    p_Parameter.Values = p_ParameterValue;
   }
  }
  /// <summary>
  /// Follows the same pattern as SetHexaLobeNumber, for OPM: an unassigned entry, then values 1 and
  /// 2 whose labels come from GetParameterValueLabel.
  /// </summary>
  protected void SetMachiningMode()
  {
   AssistantParameter p_Parameter = this.Parameters.FirstOrDefault(p => p.Reference == "OPM");
   if (p_Parameter != null)
   {
    List<AssistantParameterValue> p_ParameterValue = new List<AssistantParameterValue>();
    p_ParameterValue.Add(new AssistantParameterValue());
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "1",
     Label = this.GetParameterValueLabel(71079)
    });
    p_ParameterValue.Add(new AssistantParameterValue()
    {
     Value = "2",
     Label = this.GetParameterValueLabel(71072)
    });
    p_Parameter.Values = p_ParameterValue;
   }
  }
  /// <summary>
  /// Visibility of NL itself is not changed here. Every other parameter is hidden unless NL exists
  /// and the parameter is OPM, OAL, ANG or IA.
  /// </summary>
  protected void DisplayParameters()
  {
   AssistantParameter p_NL = this.Parameters.FirstOrDefault(p => p.Reference == "NL");
   var p_OtherParameters = this.Parameters.Where(p => p.Reference != "NL");
   foreach (var p_Parameter in p_OtherParameters)
   {
    if (p_NL != null)
    {
     if (p_Parameter.Reference.IsNotNull())
     {
      var p_Reference = p_Parameter.Reference;
      switch (p_Reference)
      {
       case "OPM":
        // OPM shows for NL up to 13, while OAL, ANG and IA show from 14. For example, NL 13 shows
        // only OPM and NL 14 shows the other three. A null NL value hides all four.
        p_Parameter.IsVisible = p_NL.Value != null ? p_NL.Value.ToInt() <= 13 : false;
        // This continue moves on to the next parameter of the foreach and skips the hide at the
        // end of the loop.
        continue;
       case "OAL":
        p_Parameter.IsVisible = p_NL.Value != null ? p_NL.Value.ToInt() >= 14 : false;
        continue;
       case "ANG":
        p_Parameter.IsVisible = p_NL.Value != null ? p_NL.Value.ToInt() >= 14 : false;
        continue;
       case "IA":
        p_Parameter.IsVisible = p_NL.Value != null ? p_NL.Value.ToInt() >= 14 : false;
        continue;
      }
     }
    }
    // Reached when NL is missing, when the reference is null, or when the reference matches none
    // of the four cases.
    p_Parameter.IsVisible = false;
   }
  }
 }
}
