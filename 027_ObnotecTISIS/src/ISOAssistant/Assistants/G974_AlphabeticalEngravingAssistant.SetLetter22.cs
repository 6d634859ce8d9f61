/*
 * Fills the choice list of the assistant parameter whose symbol is "I" with letter entries for
 * engraving. SetLetter22 looks that parameter up in GetParameters() and builds 28
 * AssistantParameterValue entries in a fixed order: a blank entry, the letters A to U, then Ü,
 * then V to Z. It assigns the finished list to AllowedValues in one step. Each letter entry shows
 * the letter as DisplayValue and takes its Value from the localizer by a numeric string ID. If no
 * parameter has the symbol "I", nothing is changed.
 */
using Jace;
using TISIS.DNCLib;
using Obnotec.TISIS.Descriptors;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.MachineBackend.Common;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Services;
using Obnotec.TISIS.TemplateTranslation;
using System.Collections.Generic;
using System.Linq;
using Localizer = Obnotec.TISIS.Localization.LocalizationManager;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    ///   Assistant for G974 that generates alphabetical engraving.
    /// </summary>
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        ///   Set the letter.
        /// </summary>
        protected void SetLetter22()
        {
            // FirstOrDefault takes only the first parameter whose Symbol is exactly "I"
            // (case-sensitive string equality), so if several share that symbol, the later ones
            // keep their existing allowed values; it yields null when none match.
            var parSym = GetParameters().FirstOrDefault(par => par.Symbol == "I");
            // With no "I" parameter the method returns without touching any state, so calling it
            // on a parameter set that lacks the symbol is harmless.
            if (parSym != null)
            {
                var par = parSym;
                // The list is filled completely before it is assigned, and the order of the Add
                // calls is the order in which the choices appear in AllowedValues.
                var vals = new List<AssistantParameterValue>();

                // The first entry has an empty DisplayValue and Value, which puts a blank choice
                // ahead of the letters; removing it would shift every letter's index down by one.
                AssistantParameterValue apv1 = new AssistantParameterValue();
                apv1.DisplayValue = "";
                apv1.Value = "";
                vals.Add(apv1);

                AssistantParameterValue apv2 = new AssistantParameterValue();
                apv2.DisplayValue = "A";
                // DisplayValue holds the plain letter while Value holds whatever the localizer
                // returns for the given ID; the entries differ only in these two fields, so adding
                // a letter means adding another pair with its own ID.
                apv2.Value = Localization.Localizer.GetString(68746);
                vals.Add(apv2);

                AssistantParameterValue apv3 = new AssistantParameterValue();
                apv3.DisplayValue = "B";
                apv3.Value = Localization.Localizer.GetString(69000);
                vals.Add(apv3);

                AssistantParameterValue apv4 = new AssistantParameterValue();
                apv4.DisplayValue = "C";
                apv4.Value = Localization.Localizer.GetString(69377);
                vals.Add(apv4);

                AssistantParameterValue apv5 = new AssistantParameterValue();
                apv5.DisplayValue = "D";
                apv5.Value = Localization.Localizer.GetString(68951);
                vals.Add(apv5);

                AssistantParameterValue apv6 = new AssistantParameterValue();
                apv6.DisplayValue = "E";
                apv6.Value = Localization.Localizer.GetString(70965);
                vals.Add(apv6);

                AssistantParameterValue apv7 = new AssistantParameterValue();
                apv7.DisplayValue = "F";
                apv7.Value = Localization.Localizer.GetString(71171);
                vals.Add(apv7);

                // Each block repeats the same three steps (create, set both fields, add), and the
                // IDs rise from F onwards, but each is passed as written rather than computed from
                // the letter.
                AssistantParameterValue apv8 = new AssistantParameterValue();
                apv8.DisplayValue = "G";
                apv8.Value = Localization.Localizer.GetString(71177);
                vals.Add(apv8);

                AssistantParameterValue apv9 = new AssistantParameterValue();
                apv9.DisplayValue = "H";
                apv9.Value = Localization.Localizer.GetString(71180);
                vals.Add(apv9);

                AssistantParameterValue apv10 = new AssistantParameterValue();
                apv10.DisplayValue = "I";
                apv10.Value = Localization.Localizer.GetString(71186);
                vals.Add(apv10);

                AssistantParameterValue apv11 = new AssistantParameterValue();
                apv11.DisplayValue = "J";
                apv11.Value = Localization.Localizer.GetString(71192);
                vals.Add(apv11);

                AssistantParameterValue apv12 = new AssistantParameterValue();
                apv12.DisplayValue = "K";
                apv12.Value = Localization.Localizer.GetString(71200);
                vals.Add(apv12);

                AssistantParameterValue apv13 = new AssistantParameterValue();
                apv13.DisplayValue = "L";
                apv13.Value = Localization.Localizer.GetString(71208);
                vals.Add(apv13);

                AssistantParameterValue apv14 = new AssistantParameterValue();
                apv14.DisplayValue = "M";
                apv14.Value = Localization.Localizer.GetString(71216);
                vals.Add(apv14);

                AssistantParameterValue apv15 = new AssistantParameterValue();
                apv15.DisplayValue = "N";
                apv15.Value = Localization.Localizer.GetString(71224);
                vals.Add(apv15);

                AssistantParameterValue apv16 = new AssistantParameterValue();
                apv16.DisplayValue = "O";
                apv16.Value = Localization.Localizer.GetString(71229);
                vals.Add(apv16);

                AssistantParameterValue apv17 = new AssistantParameterValue();
                apv17.DisplayValue = "P";
                apv17.Value = Localization.Localizer.GetString(71234);
                vals.Add(apv17);

                AssistantParameterValue apv18 = new AssistantParameterValue();
                apv18.DisplayValue = "Q";
                apv18.Value = Localization.Localizer.GetString(71242);
                vals.Add(apv18);

                AssistantParameterValue apv19 = new AssistantParameterValue();
                apv19.DisplayValue = "R";
                apv19.Value = Localization.Localizer.GetString(71247);
                vals.Add(apv19);

                AssistantParameterValue apv20 = new AssistantParameterValue();
                apv20.DisplayValue = "S";
                apv20.Value = Localization.Localizer.GetString(71255);
                vals.Add(apv20);

                AssistantParameterValue apv21 = new AssistantParameterValue();
                apv21.DisplayValue = "T";
                apv21.Value = Localization.Localizer.GetString(71260);
                vals.Add(apv21);

                AssistantParameterValue apv22 = new AssistantParameterValue();
                apv22.DisplayValue = "U";
                apv22.Value = Localization.Localizer.GetString(71265);
                vals.Add(apv22);

                // Ü is inserted right after U rather than at the end, so every later letter sits
                // one place further along: with the blank at index 0, A is at 1 and U at 21, Ü
                // takes 22 and V lands at 23.
                AssistantParameterValue apv23 = new AssistantParameterValue();
                apv23.DisplayValue = "Ü";
                apv23.Value = Localization.Localizer.GetString(71270);
                vals.Add(apv23);

                AssistantParameterValue apv24 = new AssistantParameterValue();
                apv24.DisplayValue = "V";
                apv24.Value = Localization.Localizer.GetString(71275);
                vals.Add(apv24);

                AssistantParameterValue apv25 = new AssistantParameterValue();
                apv25.DisplayValue = "W";
                apv25.Value = Localization.Localizer.GetString(71280);
                vals.Add(apv25);

                AssistantParameterValue apv26 = new AssistantParameterValue();
                apv26.DisplayValue = "X";
                apv26.Value = Localization.Localizer.GetString(71285);
                vals.Add(apv26);

                AssistantParameterValue apv27 = new AssistantParameterValue();
                apv27.DisplayValue = "Y";
                apv27.Value = Localization.Localizer.GetString(71290);
                vals.Add(apv27);

                // Z is the last entry, at index 27, which brings the list to 28 entries in all:
                // one blank, 26 Latin letters and Ü.
                AssistantParameterValue apv28 = new AssistantParameterValue();
                apv28.DisplayValue = "Z";
                apv28.Value = Localization.Localizer.GetString(71295);
                vals.Add(apv28);

                // The whole list replaces any earlier AllowedValues instead of being appended, so
                // calling the method twice still leaves exactly 28 entries, and the parameter
                // holds a reference to this freshly built list.
                par.AllowedValues = vals;
            }
        }
    }
}
