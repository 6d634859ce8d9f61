/*
 * Fills the option list of one engraving-assistant parameter with a fixed series of letter and
 * symbol choices. SetLetter17 looks up the parameter whose name matches the localized "Letter17"
 * key, builds 28 option entries from text resources, and replaces that parameter's values with
 * them. The method reads only AssistantParameters and the resource texts, so it can run only after
 * AssistantParameters has been populated.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOAssistant.Editor;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.TemplateTranslation;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Builds the option set for the parameter named by the translated "Letter17" key; returns
        /// without changes when no such parameter exists.
        /// </summary>
        protected void SetLetter17()
        {
            // The match compares the Parameter string with the translated key text, so the lookup
            // follows the current localization: a parameter stored under another language's text
            // is not found. When several parameters match, FirstOrDefault takes the first in
            // enumeration order; when none match it yields null.
            AssistantParameter asspLetra12 = (from av in AssistantParameters where av.Parameter == "Letter17".Translate() select av).FirstOrDefault();
            // A missing parameter is not an error here; the whole option list is skipped and the
            // parameter set is left as it was.
            if (asspLetra12 != null)
            {
                // Entries are added in a fixed order, and that order is kept in the final list, so
                // moving a block changes each later entry's position.
                List<AssistantParameterValue> letras = new List<AssistantParameterValue>();

                // A single variable is reused, but each block assigns it a new object before
                // adding it, so no two list entries share an instance.
                AssistantParameterValue val;

                // Index 0 is an entry whose Value and Title are both empty strings; every
                // resource-based entry follows it, starting at index 1.
                val = new AssistantParameterValue();
                val.Value = "";
                val.Title = "";
                letras.Add(val);

                // In each entry the Title is taken from the display resource and the Value from
                // the matching Help resource, so Value holds the help text rather than a short
                // code.
                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterBHelp;
                val.Title = Properties.TextResources.LetterB;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.I_Help;
                val.Title = Properties.TextResources.I_;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.IHelp;
                val.Title = Properties.TextResources.I;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.I2Help;
                val.Title = Properties.TextResources.I2;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.I3Help;
                val.Title = Properties.TextResources.I3;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.I4Help;
                val.Title = Properties.TextResources.I4;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.I5Help;
                val.Title = Properties.TextResources.I5;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterH_Help;
                val.Title = Properties.TextResources.LetterH_;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterHHelp;
                val.Title = Properties.TextResources.LetterH;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterH2Help;
                val.Title = Properties.TextResources.LetterH2;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterH3Help;
                val.Title = Properties.TextResources.LetterH3;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterH4Help;
                val.Title = Properties.TextResources.LetterH4;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterLHelp;
                val.Title = Properties.TextResources.LetterL;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterOHelp;
                val.Title = Properties.TextResources.LetterO;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterSHelp;
                val.Title = Properties.TextResources.LetterS;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterS2Help;
                val.Title = Properties.TextResources.LetterS2;
                letras.Add(val);

                // The BlackSquare entry sits between LetterS2 and LetterS3, so the S family is not
                // contiguous in the list.
                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.BlackSquareHelp;
                val.Title = Properties.TextResources.BlackSquare;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterS3Help;
                val.Title = Properties.TextResources.LetterS3;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterS4Help;
                val.Title = Properties.TextResources.LetterS4;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterS5Help;
                val.Title = Properties.TextResources.LetterS5;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterS6Help;
                val.Title = Properties.TextResources.LetterS6;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterS7Help;
                val.Title = Properties.TextResources.LetterS7;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterXHelp;
                val.Title = Properties.TextResources.LetterX;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterXXHelp;
                val.Title = Properties.TextResources.LetterXX;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterPIHelp;
                val.Title = Properties.TextResources.LetterPI;
                letras.Add(val);

                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterYHelp;
                val.Title = Properties.TextResources.LetterY;
                letras.Add(val);

                // Z is the last of 27 resource-based entries; together with the empty entry at
                // index 0, the list holds 28 items.
                val = new AssistantParameterValue();
                val.Value = Properties.TextResources.LetterZHelp;
                val.Title = Properties.TextResources.LetterZ;
                letras.Add(val);

                // Assigning a new list replaces any earlier values instead of appending to them,
                // so calling this method again leaves 28 entries rather than duplicating them. The
                // parameter receives its own list instance, separate from the local letras list.
                asspLetra12.Values = new List<AssistantParameterValue>(letras);

            }
        }
    }
}
