using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Printing;
using Obnotec.TISIS.Monitoring;
using System.Windows;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Fills the option list of the LETTER4 parameter. Entry 0 is an empty value and
        /// description, then the letters A to Z and one localized option follow. The list is
        /// rebuilt from scratch on every call, so the result does not depend on what Values held
        /// before.
        /// </summary>
        protected void SetLetter4()
        {
           // Only the first parameter whose code is exactly "LETTER4" is filled. The comparison is
           // ordinal and case-sensitive, so a code spelled differently is not matched.
           var item = this.Parameters.FirstOrDefault(li => li.ParameterCode == "LETTER4");   

           // If the assistant has no LETTER4 parameter, the method does nothing and leaves every
           // parameter untouched.
           if (item != null)   
           {   
                var letter = item;   
                var values = new List<AssistantParameterValue>();   
                // The empty first entry lets the selector show "no letter". Code that reads the
                // selection by position depends on this entry staying at index 0, with the real
                // options starting at index 1.
                var value0 = new AssistantParameterValue();   
                value0.ParameterValue = "";   
                value0.ParameterDescription = "";   
                values.Add(value0);   
                var value1 = new AssistantParameterValue();   
                // Value and description are both the plain letter, so the stored value is the
                // letter engraved whatever the UI language.
                value1.ParameterValue = "A";   
                value1.ParameterDescription = "A";   
                values.Add(value1);   
                var value2 = new AssistantParameterValue();   
                value2.ParameterValue = "B";   
                value2.ParameterDescription = "B";   
                values.Add(value2);   
                // Each block below follows one pattern: create the option, fill it with its letter,
                // and append it. The order of the Add calls is the order shown to the user
                // and the index of each option, so inserting or removing a block shifts every
                // later index.
                var value3 = new AssistantParameterValue();   
                value3.ParameterValue = "C";   
                value3.ParameterDescription = "C";   
                values.Add(value3);   
                var value4 = new AssistantParameterValue();   
                value4.ParameterValue = "D";   
                value4.ParameterDescription = "D";   
                values.Add(value4);   
                var value5 = new AssistantParameterValue();   
                value5.ParameterValue = "E";   
                value5.ParameterDescription = "E";   
                values.Add(value5);   
                var value6 = new AssistantParameterValue();   
                value6.ParameterValue = "F";   
                value6.ParameterDescription = "F";   
                values.Add(value6);   
                var value7 = new AssistantParameterValue();   
                value7.ParameterValue = "G";   
                value7.ParameterDescription = "G";   
                values.Add(value7);   
                var value8 = new AssistantParameterValue();   
                value8.ParameterValue = "H";   
                value8.ParameterDescription = "H";   
                values.Add(value8);   
                var value9 = new AssistantParameterValue();   
                value9.ParameterValue = "I";   
                value9.ParameterDescription = "I";   
                values.Add(value9);   
                var value10 = new AssistantParameterValue();   
                value10.ParameterValue = "J";   
                value10.ParameterDescription = "J";   
                values.Add(value10);   
                var value11 = new AssistantParameterValue();   
                value11.ParameterValue = "K";   
                value11.ParameterDescription = "K";   
                values.Add(value11);   
                var value12 = new AssistantParameterValue();   
                value12.ParameterValue = "L";   
                value12.ParameterDescription = "L";   
                values.Add(value12);   
                var value13 = new AssistantParameterValue();   
                value13.ParameterValue = "M";   
                value13.ParameterDescription = "M";   
                values.Add(value13);   
                var value14 = new AssistantParameterValue();   
                value14.ParameterValue = "N";   
                value14.ParameterDescription = "N";   
                values.Add(value14);   
                var value15 = new AssistantParameterValue();   
                value15.ParameterValue = "O";   
                value15.ParameterDescription = "O";   
                values.Add(value15);   
                var value16 = new AssistantParameterValue();   
                value16.ParameterValue = "P";   
                value16.ParameterDescription = "P";   
                values.Add(value16);   
                var value17 = new AssistantParameterValue();   
                value17.ParameterValue = "Q";   
                value17.ParameterDescription = "Q";   
                values.Add(value17);   
                var value18 = new AssistantParameterValue();   
                value18.ParameterValue = "R";   
                value18.ParameterDescription = "R";   
                values.Add(value18);   
                var value19 = new AssistantParameterValue();   
                value19.ParameterValue = "S";   
                value19.ParameterDescription = "S";   
                values.Add(value19);   
                var value20 = new AssistantParameterValue();   
                value20.ParameterValue = "T";   
                value20.ParameterDescription = "T";   
                values.Add(value20);   
                var value21 = new AssistantParameterValue();   
                value21.ParameterValue = "U";   
                value21.ParameterDescription = "U";   
                values.Add(value21);   
                var value22 = new AssistantParameterValue();   
                value22.ParameterValue = "V";   
                value22.ParameterDescription = "V";   
                values.Add(value22);   
                var value23 = new AssistantParameterValue();   
                value23.ParameterValue = "W";   
                value23.ParameterDescription = "W";   
                values.Add(value23);   
                var value24 = new AssistantParameterValue();   
                value24.ParameterValue = "X";   
                value24.ParameterDescription = "X";   
                values.Add(value24);   
                var value25 = new AssistantParameterValue();   
                value25.ParameterValue = "Y";   
                value25.ParameterDescription = "Y";   
                values.Add(value25);   
                // Z closes the alphabet. The last option after it uses separate keys for value and
                // description, so for it the stored value can differ from the text shown.
                var value26 = new AssistantParameterValue();   
                value26.ParameterValue = "Z";   
                value26.ParameterDescription = "Z";   
                values.Add(value26);   
                var value27 = new AssistantParameterValue();   
                value27.ParameterValue = LanguageResources.GetString("Letter4_Value27");   
                value27.ParameterDescription = LanguageResources.GetString("Letter4_Description27");   
                values.Add(value27);   
                // The list is assigned only after all entries are added, so Values is never seen
                // half filled. It replaces the parameter's previous list.
                letter.Values = values;   
           }     
        }
    }
}
