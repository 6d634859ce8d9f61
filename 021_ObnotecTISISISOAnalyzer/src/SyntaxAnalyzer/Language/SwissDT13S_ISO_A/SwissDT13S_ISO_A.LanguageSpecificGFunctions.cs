/*
 * Extends the inherited G-code tables with this language's functions for each channel. For both
 * main and auxiliary functions, the base class returns a dictionary keyed by channel number,
 * starting at 1, whose values map a G-code token to its interpretable function. This override adds
 * or replaces entries in that object and returns the same object. Main functions are layered in a
 * fixed order: entries for every channel, then channels 1 to 4, then channels 5 and up, so a later
 * table wins on a shared key.
 */
using Singletons;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Expects the base result to hold an inner dictionary for every channel from 1 to
        /// _NbChannel; the indexer throws KeyNotFoundException for a missing channel. Each function
        /// object is created once and shared by reference by every channel that receives it.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> dicGFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> dicCommon = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> dicChannelsSup4 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> dicChannels1to4 = new Dictionary<string, IInterpretableFunction>();

            // Keys are the token strings that tokens.gcode_G builds from each G number, so lookups
            // elsewhere must use the same form.
            dicCommon[tokens.gcode_G(12211)] = new G12211();
            dicCommon[tokens.gcode_G(11851)] = new G11851();
            dicCommon[tokens.gcode_G(11858)] = new G11858();
            dicCommon[tokens.gcode_G(11865)] = new G11865();
            dicCommon[tokens.gcode_G(12584)] = new G12584();
            dicCommon[tokens.gcode_G(8450)] = new G8450();
            dicCommon[tokens.gcode_G(8457)] = new G8457();
            dicCommon[tokens.gcode_G(8464)] = new G8464();
            dicCommon[tokens.gcode_G(8471)] = new G8471();
            dicCommon[tokens.gcode_G(8478)] = new G8478();
            dicCommon[tokens.gcode_G(8492)] = new G8492();
            dicCommon[tokens.gcode_G(8499)] = new G8499();
            dicCommon[tokens.gcode_G(12591)] = new G12591();
            dicCommon[tokens.gcode_G(12598)] = new G12598();
            dicCommon[tokens.gcode_G(12605)] = new G12605();
            // Key 12577 is also set to G12577x14 in the channel 1 to 4 table, so channels 1 to 4
            // end up holding a second, separate instance of the same class.
            dicCommon[tokens.gcode_G(12577)] = new G12577x14();

            // Same key as an entry in dicCommon, but a different class; this table is copied after
            // dicCommon, so on channels 1 to 4 these entries replace the common ones.
            dicChannels1to4[tokens.gcode_G(8450)] = new G8450_E();
            dicChannels1to4[tokens.gcode_G(12563)] = new G12563();
            dicChannels1to4[tokens.gcode_G(11900)] = new G11900();
            dicChannels1to4[tokens.gcode_G(11893)] = new G11893();
            dicChannels1to4[tokens.gcode_G(12591)] = new G12591_E();
            dicChannels1to4[tokens.gcode_G(12598)] = new G12598_E();
            dicChannels1to4[tokens.gcode_G(12605)] = new G12605_E();
            dicChannels1to4[tokens.gcode_G(12577)] = new G12577x14();

            // None of these keys appears in the other two tables, so within this method they only
            // add entries on channels 5 and up, next to the common ones. They may still replace
            // base entries.
            dicChannelsSup4[tokens.gcode_G(8558)] = new G8558();
            dicChannelsSup4[tokens.gcode_G(12225)] = new G12225();
            dicChannelsSup4[tokens.gcode_G(11872)] = new G11872();
            dicChannelsSup4[tokens.gcode_G(12232)] = new G12232();
            dicChannelsSup4[tokens.gcode_G(8607)] = new G8607();
            dicChannelsSup4[tokens.gcode_G(8614)] = new G8614();
            dicChannelsSup4[tokens.gcode_G(8621)] = new G8621();
            dicChannelsSup4[tokens.gcode_G(12246)] = new G12246();
            dicChannelsSup4[tokens.gcode_G(8670)] = new G8670();
            dicChannelsSup4[tokens.gcode_G(8684)] = new G8684();
            dicChannelsSup4[tokens.gcode_G(8705)] = new G8705();
            dicChannelsSup4[tokens.gcode_G(8579)] = new G8579();
            dicChannelsSup4[tokens.gcode_G(8761)] = new G8761();

            // Copied into every channel. The indexer overwrites any base entry with the same key.
            for (int i = 1; i <= _NbChannel; i++)
                foreach (KeyValuePair<string, IInterpretableFunction> item in dicCommon)
                    dicGFunctions[i][item.Key] = item.Value;

            // Copied into channels 1 to 4 that exist, overwriting matching base entries.
            for (int i = 1; i <= 4 && i <= _NbChannel; i++)
                foreach (KeyValuePair<string, IInterpretableFunction> item in dicChannels1to4)
                    dicGFunctions[i][item.Key] = item.Value;

            // Starts at 5, so this loop does not run when _NbChannel is 4 or less. With 6
            // channels, only channels 5 and 6 get these entries.
            for (int i = 5; i <= _NbChannel; i++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> item in dicChannelsSup4)
                    dicGFunctions[i][item.Key] = item.Value;
            }

            // The base object is returned after being changed in place.
            return dicGFunctions;
        }

        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> dicGFunctions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> dicCommon = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> dicChannelsSup4 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> dicChannels1to4 = new Dictionary<string, IInterpretableFunction>();

            // These two auxiliary functions are applied only to channels 5 and above.
            dicChannelsSup4[tokens.gcode_G(8392)] = new G8392();
            dicChannelsSup4[tokens.gcode_G(8397)] = new G8397();

            foreach (KeyValuePair<string, IInterpretableFunction> item in dicCommon)
                dicGFunctions[1][item.Key] = item.Value;

            foreach (KeyValuePair<string, IInterpretableFunction> item in dicChannels1to4)
                dicGFunctions[4][item.Key] = item.Value;

            // Entries are inserted with Add rather than the indexer. On a Dictionary-backed
            // channel table, a key that is already present causes an ArgumentException instead of
            // being replaced.
            for (int i = 5; i <= _NbChannel; i++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> item in dicChannelsSup4)
                    dicGFunctions[i].Add(item);
            }

            return dicGFunctions;
        }
    }
}
