/*
 * Fills the choice list of the assistant parameter whose designator is "AI1" with a fixed set of
 * single-character entries. The method looks the parameter up in the inherited Parameters
 * collection and builds a new list of AssistantParameterValue objects. It then assigns that list
 * to the parameter's Values, so each call replaces the previous choices rather than adding to
 * them. If no parameter with that designator exists, nothing changes and no error is raised.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Takes no input and returns nothing; its only effect is on the matched parameter. Calling
        /// it again rebuilds an identical 28-entry list and swaps it in.
        /// </summary>
        protected void SetLetter25()
        {
            // The string comparison is exact and case-sensitive. If several parameters share the
            // designator, FirstOrDefault returns only the first, and the others keep their
            // existing Values. If none match, the result is null.
            AssistantParameter letter25 = Parameters.FirstOrDefault(p => p.ParameterDesignator== "AI1");
            // Guards the assignment at the end, which would throw a NullReferenceException when
            // the designator is absent from Parameters.
            if (letter25!= null)
            {
                #region LIST OF VALUES

                // Entries are added in sequence, so the list order, and each entry's index,
                // follows the order of the Add calls below.
                List<AssistantParameterValue> lettersList25 = new List<AssistantParameterValue>();

                // Index 0 holds an entry whose Value and Desc are both the empty string, ahead of
                // every letter.
                AssistantParameterValue _letter1 = new AssistantParameterValue();
                _letter1.Value = "";
                _letter1.Desc = "";
                lettersList25.Add(_letter1);

                // From here through Z, each entry uses the same single uppercase letter for Value
                // and Desc, so the shown text and the stored value always match. For example, B
                // sits at index 2 and Z at index 26. Lowercase letters are not offered.
                AssistantParameterValue _letter2 = new AssistantParameterValue();
                _letter2.Value = "A";
                _letter2.Desc = "A";
                lettersList25.Add(_letter2);

                AssistantParameterValue _letter3 = new AssistantParameterValue();
                _letter3.Value = "B";
                _letter3.Desc = "B";
                lettersList25.Add(_letter3);

                AssistantParameterValue _letter4 = new AssistantParameterValue();
                _letter4.Value = "C";
                _letter4.Desc = "C";
                lettersList25.Add(_letter4);

                AssistantParameterValue _letter5 = new AssistantParameterValue();
                _letter5.Value = "D";
                _letter5.Desc = "D";
                lettersList25.Add(_letter5);

                AssistantParameterValue _letter6 = new AssistantParameterValue();
                _letter6.Value = "E";
                _letter6.Desc = "E";
                lettersList25.Add(_letter6);

                AssistantParameterValue _letter7 = new AssistantParameterValue();
                _letter7.Value = "F";
                _letter7.Desc = "F";
                lettersList25.Add(_letter7);

                AssistantParameterValue _letter8 = new AssistantParameterValue();
                _letter8.Value = "G";
                _letter8.Desc = "G";
                lettersList25.Add(_letter8);

                AssistantParameterValue _letter9 = new AssistantParameterValue();
                _letter9.Value = "H";
                _letter9.Desc = "H";
                lettersList25.Add(_letter9);

                AssistantParameterValue _letter10 = new AssistantParameterValue();
                _letter10.Value = "I";
                _letter10.Desc = "I";
                lettersList25.Add(_letter10);

                AssistantParameterValue _letter11 = new AssistantParameterValue();
                _letter11.Value = "J";
                _letter11.Desc = "J";
                lettersList25.Add(_letter11);

                AssistantParameterValue _letter12 = new AssistantParameterValue();
                _letter12.Value = "K";
                _letter12.Desc = "K";
                lettersList25.Add(_letter12);

                AssistantParameterValue _letter13 = new AssistantParameterValue();
                _letter13.Value = "L";
                _letter13.Desc = "L";
                lettersList25.Add(_letter13);

                AssistantParameterValue _letter14 = new AssistantParameterValue();
                _letter14.Value = "M";
                _letter14.Desc = "M";
                lettersList25.Add(_letter14);

                AssistantParameterValue _letter15 = new AssistantParameterValue();
                _letter15.Value = "N";
                _letter15.Desc = "N";
                lettersList25.Add(_letter15);

                AssistantParameterValue _letter16 = new AssistantParameterValue();
                _letter16.Value = "O";
                _letter16.Desc = "O";
                lettersList25.Add(_letter16);

                AssistantParameterValue _letter17 = new AssistantParameterValue();
                _letter17.Value = "P";
                _letter17.Desc = "P";
                lettersList25.Add(_letter17);

                AssistantParameterValue _letter18 = new AssistantParameterValue();
                _letter18.Value = "Q";
                _letter18.Desc = "Q";
                lettersList25.Add(_letter18);

                AssistantParameterValue _letter19 = new AssistantParameterValue();
                _letter19.Value = "R";
                _letter19.Desc = "R";
                lettersList25.Add(_letter19);

                AssistantParameterValue _letter20 = new AssistantParameterValue();
                _letter20.Value = "S";
                _letter20.Desc = "S";
                lettersList25.Add(_letter20);

                AssistantParameterValue _letter21 = new AssistantParameterValue();
                _letter21.Value = "T";
                _letter21.Desc = "T";
                lettersList25.Add(_letter21);

                AssistantParameterValue _letter22 = new AssistantParameterValue();
                _letter22.Value = "U";
                _letter22.Desc = "U";
                lettersList25.Add(_letter22);

                AssistantParameterValue _letter23 = new AssistantParameterValue();
                _letter23.Value = "V";
                _letter23.Desc = "V";
                lettersList25.Add(_letter23);

                AssistantParameterValue _letter24 = new AssistantParameterValue();
                _letter24.Value = "W";
                _letter24.Desc = "W";
                lettersList25.Add(_letter24);

                AssistantParameterValue _letter25 = new AssistantParameterValue();
                _letter25.Value = "X";
                _letter25.Desc = "X";
                lettersList25.Add(_letter25);

                AssistantParameterValue _letter26 = new AssistantParameterValue();
                _letter26.Value = "Y";
                _letter26.Desc = "Y";
                lettersList25.Add(_letter26);

                AssistantParameterValue _letter27 = new AssistantParameterValue();
                _letter27.Value = "Z";
                _letter27.Desc = "Z";
                lettersList25.Add(_letter27);

                // The final entry, at index 27, uses the character ÷ for both Value and Desc. This
                // brings the total to 28: one empty entry, 26 letters and this one.
                AssistantParameterValue _letter28 = new AssistantParameterValue();
                _letter28.Value = "÷";
                _letter28.Desc = "÷";
                lettersList25.Add(_letter28);

                #endregion //LIST OF VALUES

                // Replaces any list previously held in Values with this freshly built one. Because
                // the list is created anew inside the method, separate calls never share a list
                // instance.
                letter25.Values = lettersList25;
            }
        }
    }
}
