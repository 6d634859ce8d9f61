/*
 * Decodes several Swiss DT13 macro blocks into their typed function objects. DecodeG990Function
 * walks the block's parameter dictionary. For each of five recognised keys it copies the first
 * code element into an int or double slot of an InputOutputStateReading and flags that element
 * through BothHolder63. It then writes defaults for slots that are still reported as unfilled. The
 * G940, G942 and G915 decoders ignore the syntax elements and the context, cast the function to
 * its concrete type, and pass it with an integer read from EmbeddedDataReader to a single helper
 * call. Every decoder casts without a type check, so a function of another type throws
 * InvalidCastException.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    /// <summary>
    /// Implmentation of the ISO Analyzer for a DT13 5 axis.
    /// </summary>
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// Decodes a G990 Macro
        /// </summary>
        /// <param name="_Function">Parameter dictionary.</param>
        /// <param name="_SyntaxCodeElements">Codes in the single line.</param>
        /// <param name="_ProgramContext">Current program context.</param>
        public void DecodeG990Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The hard cast throws InvalidCastException when the caller passes any other
            // IInterpretableFunction. All later writes in the method go through _CastedFunction.
            InputOutputStateReading _CastedFunction = (InputOutputStateReading)_Function;

            // Each dictionary key is compared against five resource strings in turn, and the first
            // match wins. Keys matching none of them are skipped without error and leave their
            // slot for the default pass below.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CurrentParameter in _SyntaxCodeElements)
            {
                // Only the first element of each list is used. An empty list makes First() throw
                // InvalidOperationException, and any further elements are ignored.
                List<SyntaxAnalyserCodeElement> _ParameterList = _CurrentParameter.Value;

                if (_CurrentParameter.Key == StringResources.GetMessage(4852))
                {
                    // The first three keys are converted with GetFunctionParameter<int> and the
                    // last two with GetFunctionParameter<double>, so the slot being written
                    // decides the numeric type.
                    Sentinel9.WriteIntParameter(_CastedFunction,
                        GetFunctionParameter<int>(_CurrentParameter.Key, ParameterValueWrapper.Wrap(_ParameterList.First())));

                    // After the value is stored, the same source element is passed to
                    // BothHolder63.SetFlag with a boolean that is true when an embedded integer is
                    // non-zero. Each branch reads its own offset, stepping by four from 70560 up
                    // to 70576.
                    BothHolder63.SetFlag(_ParameterList.First(), EmbeddedDataReader.GetInt(70560) != 0);
                }

                else if (_CurrentParameter.Key == StringResources.GetMessage(4855))
                {
                    SelfHolder048.WriteSecondParameter(_CastedFunction,
                        GetFunctionParameter<int>(_CurrentParameter.Key, ParameterValueWrapper.Wrap(_ParameterList.First())));

                    BothHolder63.SetFlag(_ParameterList.First(), EmbeddedDataReader.GetInt(70564) != 0);
                }

                else if (_CurrentParameter.Key == StringResources.GetMessage(2876))
                {
                    InstanceHolder06.WriteThirdParameter(_CastedFunction,
                                        GetFunctionParameter<int>(_CurrentParameter.Key, ParameterValueWrapper.Wrap(_ParameterList.First())));

                    BothHolder63.SetFlag(_ParameterList.First(), EmbeddedDataReader.GetInt(70568) != 0);
                }

                else if (_CurrentParameter.Key == StringResources.GetMessage(2879))
                {
                    StaticHolder099.WriteRealParameter(_CastedFunction,
                        GetFunctionParameter<double>(_CurrentParameter.Key, ParameterValueWrapper.Wrap(_ParameterList.First())));

                    BothHolder63.SetFlag(_ParameterList.First(), EmbeddedDataReader.GetInt(70572) != 0);
                }
                else if (_CurrentParameter.Key == StringResources.GetMessage(2873))
                {
                    SingletonHolder0492.WriteSecondRealParameter(_CastedFunction,
                        GetFunctionParameter<double>(_CurrentParameter.Key, ParameterValueWrapper.Wrap(_ParameterList.First())));

                    BothHolder63.SetFlag(_ParameterList.First(), EmbeddedDataReader.GetInt(70576) != 0);
                }
            }

            // This runs after the loop, so values taken from the block are written first. A
            // default goes in only when this condition is true, that is, when the slot's presence
            // check passed through SelfHolder0052.Negate and then negated again comes out true.
            if (!SelfHolder0052.Negate(FirstParameterPresenceCheck.IsFirstValueSet(_CastedFunction)))
                Sentinel9.WriteIntParameter(_CastedFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852)));

            if (!SelfHolder0052.Negate(Holder25.IsSecondValueSet(_CastedFunction)))
                SelfHolder048.WriteSecondParameter(_CastedFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855)));

            if (!SelfHolder0052.Negate(InstanceHolder952.IsThirdValueSet(_CastedFunction)))
                InstanceHolder06.WriteThirdParameter(_CastedFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2876)));

            // The two real slots take defaults from InstanceHolder0745.CreateDefaultValue, while
            // the three int slots above use InstanceHolder0774.CreateDefaultToolSet. Each default
            // is keyed by the same resource string as the branch that would have parsed it.
            if (!SelfHolder0052.Negate(Grove2.IsRealValueSet(_CastedFunction)))
                StaticHolder099.WriteRealParameter(_CastedFunction, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2879)));

            if (!SelfHolder0052.Negate(PulseGate.IsSecondRealValueSet(_CastedFunction)))
                SingletonHolder0492.WriteSecondRealParameter(_CastedFunction, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2873)));
        }

        /// <summary>
        /// Decodes a {C1 Canal settings} Macro
        /// </summary>
        /// <param name="_Function">Interpretable function.</param>
        /// <param name="_SyntaxCodeElements">Codes in the single block.</param>
        /// <param name="_ProgramContext">Current program context.</param>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function,
           IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
           ProgramContext _ProgramContext)
            => Umber.WritePreparingChannelOne((PreparingCuttingChannel1)_Function, EmbeddedDataReader.GetInt(70580));

        /// <summary>
        /// Decodes a {C2 Canal settings} Macro
        /// </summary>
        /// <param name="_Function">Interpretable function.</param>
        /// <param name="_SyntaxCodeElements">Codes in the single block.</param>
        /// <param name="_ProgramContext">Current program context.</param>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
            => InstanceHolder0384.WritePreparingChannelTwo((PreparingCuttingChannel2)_Function, EmbeddedDataReader.GetInt(70584));

        /// <summary>
        /// Decodes a {C2 Canal settings} Macro
        /// </summary>
        /// <param name="_Function">Interpretable function.</param>
        /// <param name="_SyntaxCodeElements">Codes in the single block.</param>
        /// <param name="_ProgramContext">Current program context.</param>
        public void DecodeG942C2Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
            => InstanceHolder0525.WriteBarFeedChannelTwo((BarFeedAndCuttingChannel2)_Function, EmbeddedDataReader.GetInt(70588));

        /// <summary>
        /// Decodes a G915 function on the Swiss.
        /// </summary>
        /// <param name="_Function">Interpretable function.</param>
        /// <param name="_SyntaxCodeElements">Codes in the single block.</param>
        /// <param name="_ProgramContext">Current program context.</param>
        public void DecodeG915Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
            => BothHolder66.CalculateShiftingValue((CalculateShifting)_Function, EmbeddedDataReader.GetInt(70592));
    }
}
