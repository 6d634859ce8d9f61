/*
 * Extends the base class's tables of interpretable functions with entries for this language. Each
 * method takes the base dictionary of dictionaries, keyed by an int, adds keyword-to-function
 * entries to the inner dictionaries and returns that same outer object. M-auxiliary entries go
 * only to keys 1001 through _NbChannel, and whether seven of them get a PointModeFunction or an
 * EmptyFunction depends on the features' IsStdPostProcessorImplemented result. G-code entries are
 * split across keys 0, 1, 2 and -2, plus one common set for keys 1001 through _NbChannel. Both
 * methods use Dictionary.Add, so a keyword already present in a target dictionary throws rather
 * than replacing the base entry.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    /// <summary>
    /// The expression interpreter unit specify by component.
    /// </summary>
    public partial class EvoDECO32ISO_10:TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Dictionnary with all the specific to this language M-auxiliary functions.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(
            int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base result is changed in place and returned, so entries it already holds stay
            // and the ones below are added beside them.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> DicOfDics = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // This dictionary is filled once and reused for every key in the loop below rather
            // than rebuilt per key.
            Dictionary<string, IInterpretableFunction> DicOfFct = new Dictionary<string, IInterpretableFunction>();
            //These are the common functions for the
			//M-auxilaiary functions.
			
            if (_Features.IsStdPostProcessorImplemented())
			{
                // Keywords come from the enum through the M-auxiliary table; if two enum values
                // resolved to the same keyword, the second Add would throw ArgumentException.
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.FixedSpindleDirection), new PointModeFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.VariableSpindleDirection), new PointModeFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.SelfLoaderEject), new PointModeFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.PostingInterruption), new PointModeFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.NCRotaryTableIndex), new PointModeFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.AxisotatedTable), new PointModeFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.Override52_Mode), new PointModeFunction());
            }
            else
            {
                // The same seven keywords are registered in both branches, so the set of keywords
                // does not depend on the feature flag, only the handler type does.
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.FixedSpindleDirection), new EmptyFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.VariableSpindleDirection), new EmptyFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.SelfLoaderEject), new EmptyFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.PostingInterruption), new EmptyFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.NCRotaryTableIndex), new EmptyFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.AxisotatedTable), new EmptyFunction());
                DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.Override52_Mode), new EmptyFunction());
            }
            // Added outside the branch, so this keyword gets an IgnoredFunction whatever the
            // feature flag says.
            DicOfFct.Add(LanguageKeywordTable.MAuxTable.GetMAuxByNumber(eUsualMAuxNumber.ReadM20_SpindleSpeed), new IgnoredFunction());

            //Post-managements functions.
            for (int i = 1001; i <= _NbChannel; i++)
            {
                // Keys run from 1001 up to and including _NbChannel, so _NbChannel acts as a key
                // value, not a count: with 1003 the keys are 1001, 1002 and 1003, and with
                // anything below 1001 nothing is added. A missing key receives this very DicOfFct
                // object, so every key filled this way shares one dictionary and a later change
                // made through one of them shows in all.
                if (!DicOfDics.ContainsKey(i))
                    DicOfDics[i] = DicOfFct;
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> kvp in DicOfFct)
                    {
                        // An existing inner dictionary is merged entry by entry; a keyword the
                        // base already put there makes Add throw.
                        DicOfDics[i].Add(kvp.Key, kvp.Value);
                    }
                }
            }
            // The object returned is the one obtained from the base call, now holding the added
            // entries.
            return DicOfDics;
        }



        /// <summary>
        /// Dictionnary with all the specific to this language G-codes functions.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(
            int _NbChannel)
        {
            // As in the M-auxiliary method, the base tables are extended in place; keys 0, 1, 2
            // and -2 must already exist, because the indexers below throw KeyNotFoundException for
            // a missing key.
            var DicOfDics = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Each of the next four dictionaries feeds one fixed key: DicOfFct goes to 1,
            // DicOfFct2 to 0, DicOfFct3 to 2 and DicOfFct4 to -2.
            var DicOfFct = new Dictionary<string, IInterpretableFunction>();
            var DicOfFct2 = new Dictionary<string, IInterpretableFunction>();
            var DicOfFct3 = new Dictionary<string, IInterpretableFunction>();
            var DicOfFct4 = new Dictionary<string, IInterpretableFunction>();
            // Entries collected here go to every key from 1001 through _NbChannel.
            var DicOfAllPosts = new Dictionary<string, IInterpretableFunction>();

            //Initialisation of the G-Codes table.
            DicOfFct.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.Arc3Dir0), new Arc3DirZeroGCodeFunction());
            DicOfFct.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.TapingDynamicConstant), new TapingDynamicConstantGCodeFunction());
            DicOfFct.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.TapingDynamicProgramm), new TapingDynamicProgGCodeFunction());
            // The same keyword may sit in several dictionaries because each targets a different
            // key; each Add creates its own handler, so keys 1 and 0 do not share one instance
            // here.
            DicOfFct2.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.TapingDynamicProgramm), new TapingDynamicProgGCodeFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.CylindricalCurvilinearAbscissa), new CylindricalCurvAbsGCodeFunction());

            // A literal keyword is used instead of a table lookup, so this entry does not depend
            // on what the G-code table maps.
            DicOfFct2.Add("C", new AbsoluteCModeGCodeFunction());
            DicOfFct2.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.LinearPlatter), new LinearGCodeFunction());

            DicOfAllPosts.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.DB), new AddActionDBFunction());
            DicOfAllPosts.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.DC), new AddActionDCFunction());
            DicOfAllPosts.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.MAux), new MFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.IncrementalPrepa), new IncrementalPrepGCodeFunction());
            DicOfAllPosts.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleSpeed), new ForbidToDoFunction());
            DicOfFct.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.DegreeUnit), new DegreeUnitGCodeFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.DegreeUnit), new DegreeUnitGCodeFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.CounterSpindleSpdOption), new CSGcodeFunction());
            DicOfAllPosts.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.AuxFonction), new AFunction());
            DicOfFct.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.Hexcond), new GCodeHexcondFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.Hexcond), new GCodeHexcondFunction());
            DicOfFct2.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.PtrBreaksCtrl), new CancelPtrBreaksCtrlFunction());
            DicOfFct3.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.PtrBreaksCtrl), new CancelPtrBreaksCtrlFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.PtrBreaksCtrl), new CancelPtrBreaksCtrlFunction());
            DicOfFct2.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleNbAbaques), new SpindleNbAbaquesGCodeFunction());
            DicOfFct3.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleNbAbaques), new SpindleNbAbaquesGCodeFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleNbAbaques), new SpindleNbAbaquesGCodeFunction());
            DicOfFct2.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleModeChange), new SpindleModeChgGCodeFunction());
            DicOfFct3.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleModeChange), new SpindleModeChgGCodeFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.SpindleModeChange), new SpindleModeChgGCodeFunction());
            DicOfFct2.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.Retraction_UNCFunction), new FigureInternalNameGCodeFunction());
            DicOfFct3.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.Retraction_UNCFunction), new FigureInternalNameGCodeFunction());
            DicOfFct4.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.Retraction_UNCFunction), new FigureInternalNameGCodeFunction());
            DicOfFct.Add(LanguageKeywordTable.GCodeTable.GetGCodeByNumber(eUsualGCodeNumber.DisableMArbo), new DisableMArboGCodeFunction());

            foreach (KeyValuePair<string, IInterpretableFunction> kvp in DicOfFct)
            {
                // Copying entry by entry keeps the base entries under key 1; a keyword the base
                // already registered there makes Add throw.
                DicOfDics[1].Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> kvp in DicOfFct2)
            {
                // Key 0 receives seven entries, among them the literal "C" keyword.
                DicOfDics[0].Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> kvp in DicOfFct3)
            {
                DicOfDics[2].Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> kvp in DicOfFct4)
            {
                // Key -2 receives the largest set, nine entries, including the four that keys 0
                // and 2 also get.
                DicOfDics[-2].Add(kvp.Key, kvp.Value);
            }

            //Post-management functions.
            for (int i = 1001; i <= _NbChannel; i++)
            {
                // Unlike the M-auxiliary loop there is no ContainsKey check: every key from 1001
                // through _NbChannel must already exist in the base result or the indexer throws;
                // with _NbChannel below 1001 the body never runs.
                foreach (KeyValuePair<string, IInterpretableFunction> kvp in DicOfAllPosts)
                {
                    // The handler objects in DicOfAllPosts were created once, so every post key
                    // holds the same instances, while each key's dictionary stays its own.
                    DicOfDics[i].Add(kvp.Key, kvp.Value);
                }
            }

            // The returned object is the base result with all five sets merged in.
            return DicOfDics;
        }

    }
}
