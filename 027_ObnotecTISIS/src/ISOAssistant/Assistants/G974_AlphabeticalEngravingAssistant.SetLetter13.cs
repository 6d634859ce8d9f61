/*
 * Fills the choice list of the "M.13" assistant parameter with a fixed set of selectable
 * characters: an empty entry, two space variants, punctuation marks and the digits 0 to 9. Each
 * entry pairs a displayed label with a two-part value string, and the method only acts when that
 * parameter is present in Parameters.
 */
using System.Collections.Generic;
using System.Linq;
using Localization = Obnotec.TISIS.Localization.Properties;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
#region G974

public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
{
  #region Helper

  protected void SetLetter13()
  {
    // FirstOrDefault picks the first parameter with this key, so any later duplicate keeps its old
    // values; it yields null when no such parameter exists.
    AssistantParameter M13 = this.Parameters.FirstOrDefault(x => x.Key == "M.13");
    // With no "M.13" parameter the method returns without changing anything.
    if (M13 != null)
    {
      // Assigns a new list in place of any existing one, so repeated calls give the same 28
      // entries. Each entry's first number equals its list position, with the empty entry at index
      // 0, e.g. "! : 17/8" sits at index 3 with value "3;0". The second number is 1 only for the
      // undercut space and 0 everywhere else.
      M13.Values = new List<AssistantParameterValue>
      {
        new AssistantParameterValue{ Description = "", Value = "" },
        new AssistantParameterValue{ Description = ISOLocalization.SpaceCharacter + " undercut", Value = "1;1" },
        new AssistantParameterValue{ Description = ISOLocalization.SpaceCharacter + " normal", Value = "2;0" },
        new AssistantParameterValue{ Description = "! : 17/8", Value = "3;0" },
        new AssistantParameterValue{ Description = "\" : E7", Value = "4;0" },
        new AssistantParameterValue{ Description = "# : S7", Value = "5;0" },
        new AssistantParameterValue{ Description = "$ : S2", Value = "6;0" },
        new AssistantParameterValue{ Description = "% : S3", Value = "7;0" },
        new AssistantParameterValue{ Description = "& : 18/8", Value = "8;0" },
        new AssistantParameterValue{ Description = "' : E6", Value = "9;0" },
        new AssistantParameterValue{ Description = "( : 17/6", Value = "10;0" },
        new AssistantParameterValue{ Description = ") : 18/6", Value = "11;0" },
        new AssistantParameterValue{ Description = "* : S4", Value = "12;0" },
        new AssistantParameterValue{ Description = "+ : 17/0", Value = "13;0" },
        new AssistantParameterValue{ Description = "/ : 18/0", Value = "14;0" },
        new AssistantParameterValue{ Description = "- : 18/1", Value = "15;0" },
        new AssistantParameterValue{ Description = ". : 18/4", Value = "16;0" },
        new AssistantParameterValue{ Description = "_ : 17/1", Value = "17;0" },
        new AssistantParameterValue{ Description = "0 : S0", Value = "18;0" },
        new AssistantParameterValue{ Description = "1 : S1", Value = "19;0" },
        new AssistantParameterValue{ Description = "2 : 2", Value = "20;0" },
        new AssistantParameterValue{ Description = "3 : 3", Value = "21;0" },
        new AssistantParameterValue{ Description = "4 : 4", Value = "22;0" },
        new AssistantParameterValue{ Description = "5 : 5", Value = "23;0" },
        new AssistantParameterValue{ Description = "6 : 6", Value = "24;0" },
        new AssistantParameterValue{ Description = "7 : 7", Value = "25;0" },
        new AssistantParameterValue{ Description = "8 : 8", Value = "26;0" },
        new AssistantParameterValue{ Description = "9 : 9", Value = "27;0" },
      };
    }
  }

  #endregion
}
#endregion
}
