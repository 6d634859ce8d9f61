/*
 * Builds the choice list for the engraving parameter whose name ends with "Letter23". It looks
 * that parameter up in AssistantParametersDef and, if found, replaces its PossibleValues with 28
 * entries: one blank entry, the letters A to Z, then the digit 0. Each entry pairs a RealValue,
 * the raw character, with a DisplayValue taken from the localized Strings resources. If no
 * parameter matches, nothing is changed.
 */
#region DLL Import

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Obnotec.TISIS.ISOAssistant.Assistants.ParametersControls;
using Obnotec.TISIS.ISOAssistant.ControlsExtentions;
using Obnotec.TISIS.ISOAssistant.InfoPanel;

#endregion

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Classe de gestion de l'instruction G974 : GCODE_ALPHABETICAL_ENGRAVING
    /// </summary>
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Fills the allowed values for the 23rd letter parameter. It only has an effect once
        /// AssistantParametersDef already holds a parameter whose name ends with "Letter23". Called
        /// earlier, it finds nothing and leaves everything unchanged without raising an error.
        /// </summary>
        protected void SetLetter23()

        {
            // The match is on the end of the name and ignores case under the invariant culture, so
            // a name such as "Param_LETTER23" is matched. If several names match, only the first
            // one in enumeration order receives the list.
            var param = AssistantParametersDef.FirstOrDefault(
                m => m.Name.EndsWith("Letter23", StringComparison.InvariantCultureIgnoreCase));
            // A missing parameter is not an error. The method simply returns, and no list is
            // built.
            if (param != null)
            {
                //On rempli la liste des lettres disponibles
                var listLetters = new List<AssistantParameterValue>();
                // The blank entry goes in first, so it sits at index 0 ahead of every letter. Both
                // its stored value and its shown value are empty strings.
                var letterEmpty = new AssistantParameterValue();
                letterEmpty.RealValue = "";
                letterEmpty.DisplayValue = "";
                // Insertion order is the order the user sees, so the blank choice must be added
                // before A.
                listLetters.Add(letterEmpty);

                // Every letter below repeats the same three steps: create the value, set RealValue
                // to the uppercase character, and set DisplayValue from the matching resource key.
                var letter_A = new AssistantParameterValue();
                // RealValue holds the character itself, independent of the user interface
                // language.
                letter_A.RealValue = "A";
                // DisplayValue is looked up in the Strings resources instead of being written out,
                // so the label shown can differ from RealValue.
                letter_A.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_A;
                // Each Add appends to the end of the list, so A lands at index 1, B at index 2,
                // and so on up to Z at index 26.
                listLetters.Add(letter_A);

                var letter_B = new AssistantParameterValue();
                letter_B.RealValue = "B";
                letter_B.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_B;
                listLetters.Add(letter_B);

                var letter_C = new AssistantParameterValue();
                letter_C.RealValue = "C";
                letter_C.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_C;
                listLetters.Add(letter_C);

                var letter_D = new AssistantParameterValue();
                letter_D.RealValue = "D";
                letter_D.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_D;
                listLetters.Add(letter_D);

                var letter_E = new AssistantParameterValue();
                letter_E.RealValue = "E";
                letter_E.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_E;
                listLetters.Add(letter_E);

                var letter_F = new AssistantParameterValue();
                letter_F.RealValue = "F";
                letter_F.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_F;
                listLetters.Add(letter_F);

                var letter_G = new AssistantParameterValue();
                letter_G.RealValue = "G";
                letter_G.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_G;
                listLetters.Add(letter_G);

                var letter_H = new AssistantParameterValue();
                letter_H.RealValue = "H";
                letter_H.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_H;
                listLetters.Add(letter_H);

                var letter_I = new AssistantParameterValue();
                letter_I.RealValue = "I";
                letter_I.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_I;
                listLetters.Add(letter_I);

                var letter_J = new AssistantParameterValue();
                letter_J.RealValue = "J";
                letter_J.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_J;
                listLetters.Add(letter_J);

                var letter_K = new AssistantParameterValue();
                letter_K.RealValue = "K";
                letter_K.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_K;
                listLetters.Add(letter_K);

                var letter_L = new AssistantParameterValue();
                letter_L.RealValue = "L";
                letter_L.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_L;
                listLetters.Add(letter_L);

                var letter_M = new AssistantParameterValue();
                letter_M.RealValue = "M";
                letter_M.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_M;
                listLetters.Add(letter_M);

                var letter_N = new AssistantParameterValue();
                letter_N.RealValue = "N";
                letter_N.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_N;
                listLetters.Add(letter_N);

                var letter_O = new AssistantParameterValue();
                letter_O.RealValue = "O";
                letter_O.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_O;
                listLetters.Add(letter_O);

                var letter_P = new AssistantParameterValue();
                letter_P.RealValue = "P";
                letter_P.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_P;
                listLetters.Add(letter_P);

                var letter_Q = new AssistantParameterValue();
                letter_Q.RealValue = "Q";
                letter_Q.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_Q;
                listLetters.Add(letter_Q);

                var letter_R = new AssistantParameterValue();
                letter_R.RealValue = "R";
                letter_R.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_R;
                listLetters.Add(letter_R);

                var letter_S = new AssistantParameterValue();
                letter_S.RealValue = "S";
                letter_S.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_S;
                listLetters.Add(letter_S);

                var letter_T = new AssistantParameterValue();
                letter_T.RealValue = "T";
                letter_T.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_T;
                listLetters.Add(letter_T);

                var letter_U = new AssistantParameterValue();
                letter_U.RealValue = "U";
                letter_U.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_U;
                listLetters.Add(letter_U);

                var letter_V = new AssistantParameterValue();
                letter_V.RealValue = "V";
                letter_V.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_V;
                listLetters.Add(letter_V);

                var letter_W = new AssistantParameterValue();
                letter_W.RealValue = "W";
                letter_W.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_W;
                listLetters.Add(letter_W);

                var letter_X = new AssistantParameterValue();
                letter_X.RealValue = "X";
                letter_X.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_X;
                listLetters.Add(letter_X);

                var letter_Y = new AssistantParameterValue();
                letter_Y.RealValue = "Y";
                letter_Y.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_Y;
                listLetters.Add(letter_Y);

                // Z is the last letter. Together with the blank entry, the alphabet fills indexes
                // 0 to 26.
                var letter_Z = new AssistantParameterValue();
                letter_Z.RealValue = "Z";
                letter_Z.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_Z;
                listLetters.Add(letter_Z);

                // The digit 0 comes after Z rather than before A. With 1 blank entry, 26 letters
                // and this digit, the list ends with 28 entries and "0" at index 27.
                var letter_0 = new AssistantParameterValue();
                // Like the letters, the stored value is the single character "0". Its label still
                // comes from its own resource key.
                letter_0.RealValue = "0";
                letter_0.DisplayValue = Strings.c_AlphabeticalEngravingAssistant_Letter_0;
                listLetters.Add(letter_0);

                // The list is created anew on each call and assigned in a single step. Entries
                // built by an earlier call are therefore not reused, and this call's entries are
                // not added onto the earlier ones.
                param.PossibleValues = listLetters;
            }
        }
        
    }
}
