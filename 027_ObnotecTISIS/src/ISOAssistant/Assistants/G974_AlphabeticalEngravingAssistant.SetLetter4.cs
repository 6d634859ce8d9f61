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
        /// description, then 27 localized options follow. The list is rebuilt from scratch on every
        /// call, so the result does not depend on what Values held before.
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
                // Value and description both come from the same resource key. The stored value is
                // therefore the localized text, and it changes with the UI language.
                value1.ParameterValue = LanguageResources.GetString("Error_None");   
                value1.ParameterDescription = LanguageResources.GetString("Error_None");   
                values.Add(value1);   
                var value2 = new AssistantParameterValue();   
                value2.ParameterValue = LanguageResources.GetString("Error_SI");   
                value2.ParameterDescription = LanguageResources.GetString("Error_SI");   
                values.Add(value2);   
                // Each block below follows one pattern: create the option, fill it from a resource
                // key, and append it. The order of the Add calls is the order shown to the user
                // and the index of each option, so inserting or removing a block shifts every
                // later index.
                var value3 = new AssistantParameterValue();   
                value3.ParameterValue = LanguageResources.GetString("Error_SI_None");   
                value3.ParameterDescription = LanguageResources.GetString("Error_SI_None");   
                values.Add(value3);   
                var value4 = new AssistantParameterValue();   
                value4.ParameterValue = LanguageResources.GetString("Error_OverDimensionsX");   
                value4.ParameterDescription = LanguageResources.GetString("Error_OverDimensionsX");   
                values.Add(value4);   
                var value5 = new AssistantParameterValue();   
                value5.ParameterValue = LanguageResources.GetString("Error_Spindle");   
                value5.ParameterDescription = LanguageResources.GetString("Error_Spindle");   
                values.Add(value5);   
                var value6 = new AssistantParameterValue();   
                value6.ParameterValue = LanguageResources.GetString("Error_Tail2CtrlTip");   
                value6.ParameterDescription = LanguageResources.GetString("Error_Tail2CtrlTip");   
                values.Add(value6);   
                var value7 = new AssistantParameterValue();   
                value7.ParameterValue = LanguageResources.GetString("Error_Tail2Length");   
                value7.ParameterDescription = LanguageResources.GetString("Error_Tail2Length");   
                values.Add(value7);   
                var value8 = new AssistantParameterValue();   
                value8.ParameterValue = LanguageResources.GetString("Error_Tail2Orient");   
                value8.ParameterDescription = LanguageResources.GetString("Error_Tail2Orient");   
                values.Add(value8);   
                var value9 = new AssistantParameterValue();   
                value9.ParameterValue = LanguageResources.GetString("Error_Tail2Speed");   
                value9.ParameterDescription = LanguageResources.GetString("Error_Tail2Speed");   
                values.Add(value9);   
                var value10 = new AssistantParameterValue();   
                value10.ParameterValue = LanguageResources.GetString("Error_Tail2Stop");   
                value10.ParameterDescription = LanguageResources.GetString("Error_Tail2Stop");   
                values.Add(value10);   
                var value11 = new AssistantParameterValue();   
                value11.ParameterValue = LanguageResources.GetString("Error_Tail2Tool");   
                value11.ParameterDescription = LanguageResources.GetString("Error_Tail2Tool");   
                values.Add(value11);   
                var value12 = new AssistantParameterValue();   
                value12.ParameterValue = LanguageResources.GetString("Error_TailSLength");   
                value12.ParameterDescription = LanguageResources.GetString("Error_TailSLength");   
                values.Add(value12);   
                var value13 = new AssistantParameterValue();   
                value13.ParameterValue = LanguageResources.GetString("Error_SAMSinking");   
                value13.ParameterDescription = LanguageResources.GetString("Error_SAMSinking");   
                values.Add(value13);   
                var value14 = new AssistantParameterValue();   
                value14.ParameterValue = LanguageResources.GetString("Error_ShippingIndicator");   
                value14.ParameterDescription = LanguageResources.GetString("Error_ShippingIndicator");   
                values.Add(value14);   
                var value15 = new AssistantParameterValue();   
                value15.ParameterValue = LanguageResources.GetString("Error_MicroBridgeAvail");   
                value15.ParameterDescription = LanguageResources.GetString("Error_MicroBridgeAvail");   
                values.Add(value15);   
                var value16 = new AssistantParameterValue();   
                value16.ParameterValue = LanguageResources.GetString("Error_BacklashUse");   
                value16.ParameterDescription = LanguageResources.GetString("Error_BacklashUse");   
                values.Add(value16);   
                var value17 = new AssistantParameterValue();   
                value17.ParameterValue = LanguageResources.GetString("Error_Auxiliary1");   
                value17.ParameterDescription = LanguageResources.GetString("Error_Auxiliary1");   
                values.Add(value17);   
                var value18 = new AssistantParameterValue();   
                value18.ParameterValue = LanguageResources.GetString("Error_Auxiliary2");   
                value18.ParameterDescription = LanguageResources.GetString("Error_Auxiliary2");   
                values.Add(value18);   
                var value19 = new AssistantParameterValue();   
                value19.ParameterValue = LanguageResources.GetString("Error_Auxiliary3");   
                value19.ParameterDescription = LanguageResources.GetString("Error_Auxiliary3");   
                values.Add(value19);   
                var value20 = new AssistantParameterValue();   
                value20.ParameterValue = LanguageResources.GetString("Error_Auxiliary4");   
                value20.ParameterDescription = LanguageResources.GetString("Error_Auxiliary4");   
                values.Add(value20);   
                var value21 = new AssistantParameterValue();   
                value21.ParameterValue = LanguageResources.GetString("Error_DirePredPointer");   
                value21.ParameterDescription = LanguageResources.GetString("Error_DirePredPointer");   
                values.Add(value21);   
                var value22 = new AssistantParameterValue();   
                value22.ParameterValue = LanguageResources.GetString("Error_PickUpFingerNULL");   
                value22.ParameterDescription = LanguageResources.GetString("Error_PickUpFingerNULL");   
                values.Add(value22);   
                var value23 = new AssistantParameterValue();   
                value23.ParameterValue = LanguageResources.GetString("Error_LengthRatio");   
                value23.ParameterDescription = LanguageResources.GetString("Error_LengthRatio");   
                values.Add(value23);   
                var value24 = new AssistantParameterValue();   
                value24.ParameterValue = LanguageResources.GetString("Error_TDExecuted");   
                value24.ParameterDescription = LanguageResources.GetString("Error_TDExecuted");   
                values.Add(value24);   
                var value25 = new AssistantParameterValue();   
                value25.ParameterValue = LanguageResources.GetString("Error_NoBlockCount");   
                value25.ParameterDescription = LanguageResources.GetString("Error_NoBlockCount");   
                values.Add(value25);   
                // The last two options use separate keys for value and description, so for these
                // two the stored value can differ from the text shown. Per-letter keys are used
                // here, while the entries above share the Error_ keys.
                var value26 = new AssistantParameterValue();   
                value26.ParameterValue = LanguageResources.GetString("Letter4_Value26");   
                value26.ParameterDescription = LanguageResources.GetString("Letter4_Description26");   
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
