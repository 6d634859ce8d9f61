/*
 * Replaces the selectable values of the "Letter11" assistant parameter with a fixed, ordered list
 * of 28 choices: an empty entry, fifteen symbols, the digits 0 to 9, and two final named entries.
 * Nothing happens if the parameter is not found. DEBUG is defined and then immediately undefined,
 * so it is not defined for the rest of this file.
 */
#define DEBUG
#undef DEBUG
using System.Collections.Generic;

using TISIS.MachineBackend.Execution.Parameters;
using Obnotec.TISIS.ProtocolInterpreter;
using Obnotec.TISIS.MachineInterpreter;
using TISIS.UserRights;
using TISIS.Generator;

using TISIS.Execution;
using TISIS.MachineBackend.Parameters;
using TISIS.Execution.Macros;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
      /// <summary>
      /// Rebuilds the choice list on every call, so calling it again produces an equal, fresh list
      /// rather than appending duplicates.
      /// </summary>
      protected void SetLetter11()
        {
        AssistantParameter fp = FindParameter(Parameters, "Letter11");
        // If the lookup gives null, the method returns without touching anything, and no error is
        // reported.
        if (fp != null)
          {
          AssistantParameter param = fp;
          // Because the list is built from scratch and assigned at the end, any values the
          // parameter held before are discarded, not merged.
          List<AssistantParameterValue> la = new List<AssistantParameterValue>();
          // Entry at index 0 has an empty Value and Description, so the list starts with a blank
          // choice.
          AssistantParameterValue av = new AssistantParameterValue();
          av.Value = "";
          av.Description = "";
          la.Add(av);
          // A new instance is created for each entry so that every list item is a distinct object
          // with its own Value and Description.
          av = new AssistantParameterValue();
          av.Value = "$";
          av.Description = "$";
          la.Add(av);
          av = new AssistantParameterValue();
          // This value is the escaped markup form "&quot;", not a bare double quote character, and
          // it is stored that way in both Value and Description.
          av.Value = "&quot;";
          av.Description = "&quot;";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "'";
          av.Description = "'";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "*";
          av.Description = "*";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "+";
          av.Description = "+";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = ",";
          av.Description = ",";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "-";
          av.Description = "-";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "/";
          av.Description = "/";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = ":";
          av.Description = ":";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "=";
          av.Description = "=";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "?";
          av.Description = "?";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "#";
          av.Description = "#";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "(";
          av.Description = "(";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = ")";
          av.Description = ")";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "_";
          av.Description = "_";
          la.Add(av);
          av = new AssistantParameterValue();
          // The digits take indices 16 to 25, right after the sixteen entries from the blank
          // choice through "_".
          av.Value = "0";
          av.Description = "0";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "1";
          av.Description = "1";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "2";
          av.Description = "2";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "3";
          av.Description = "3";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "4";
          av.Description = "4";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "5";
          av.Description = "5";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "6";
          av.Description = "6";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "7";
          av.Description = "7";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "8";
          av.Description = "8";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "9";
          av.Description = "9";
          la.Add(av);
          av = new AssistantParameterValue();
          // Unlike every earlier entry, the last two have a Value that differs from their
          // Description, and their suffixes 26 and 27 match their zero-based positions in the
          // list.
          av.Value = "LETTER11_VALUE_26";
          av.Description = "LETTER11_DESCRIPTION_26";
          la.Add(av);
          av = new AssistantParameterValue();
          av.Value = "LETTER11_VALUE_27";
          av.Description = "LETTER11_DESCRIPTION_27";
          la.Add(av);
          // Assigning the list hands it to the parameter, and its order is the order of the
          // choices.
          param.Values = la;
          }
        }
    }
}
