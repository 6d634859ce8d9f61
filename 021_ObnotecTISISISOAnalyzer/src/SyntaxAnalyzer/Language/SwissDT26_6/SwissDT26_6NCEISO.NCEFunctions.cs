/*
 * Decodes the address words of several DT 26.6 NCE G-code functions into the typed function
 * objects they describe. Each decoder casts the incoming IInterpretableFunction to one concrete
 * type, so passing a function of any other type throws InvalidCastException. DecodeG990Function
 * and DecodeCleaningBackSpindleParameters walk the parsed elements keyed by address letter. They
 * convert the first element under each letter to an int or a double with GetFunctionParameter and
 * hand it to a writer. The G940, G942 and G915 decoders instead pass one integer read from
 * EmbeddedDataReader to a single writer.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        #region DT 26.6 NCE Functions

        /// <summary>
        /// Fills the five G990 slots, with X, Y and Q as integers and U and V as reals. It then
        /// writes defaults into slots depending on each slot's presence check.
        /// </summary>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G990Function = (InputOutputStateReading)_Function;

            // Letters other than X, Y, Q, U and V are skipped. Because each letter is a single
            // dictionary key, this loop writes each slot at most once.
            foreach (var parsedLine in _SyntaxCodeElements)
            {
                if (parsedLine.Key == "X")
                {
                    // Only the first element under the letter is read, and First throws if that
                    // list is empty. After the value is written, the same element gets a flag set
                    // from whether an embedded integer is nonzero. Each letter reads its own
                    // embedded entry.
                    Sentinel9.WriteIntParameter(_G990Function, this.GetFunctionParameter<int>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59620) != 0);
                }
                else if (parsedLine.Key == "Y")
                {
                    SelfHolder048.WriteSecondParameter(_G990Function, this.GetFunctionParameter<int>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59624) != 0);
                }
                else if (parsedLine.Key == "Q")
                {
                    InstanceHolder06.WriteThirdParameter(_G990Function, this.GetFunctionParameter<int>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59628) != 0);
                }
                else if (parsedLine.Key == "U")
                {
                    StaticHolder099.WriteRealParameter(_G990Function, this.GetFunctionParameter<double>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59632) != 0);
                }
                else if (parsedLine.Key == "V")
                {
                    SingletonHolder0492.WriteSecondRealParameter(_G990Function, this.GetFunctionParameter<double>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59636) != 0);
                }
            }

            // This runs after the loop, so parsed values are already in place when the checks run.
            // Each check's result passes through SelfHolder0052.Negate and the leading ! before a
            // default is built from the slot's letter and written.
            if (!SelfHolder0052.Negate(FirstParameterPresenceCheck.IsFirstValueSet(_G990Function)))
            {
                Sentinel9.WriteIntParameter(_G990Function, InstanceHolder0774.CreateDefaultToolSet("X"));
            }
            if (!SelfHolder0052.Negate(Holder25.IsSecondValueSet(_G990Function)))
            {
                SelfHolder048.WriteSecondParameter(_G990Function, InstanceHolder0774.CreateDefaultToolSet("Y"));
            }
            if (!SelfHolder0052.Negate(InstanceHolder952.IsThirdValueSet(_G990Function)))
            {
                InstanceHolder06.WriteThirdParameter(_G990Function, InstanceHolder0774.CreateDefaultToolSet("Q"));
            }
            // The two real slots take their defaults from InstanceHolder0745.CreateDefaultValue,
            // while the integer slots above use CreateDefaultToolSet.
            if (!SelfHolder0052.Negate(Grove2.IsRealValueSet(_G990Function)))
            {
                StaticHolder099.WriteRealParameter(_G990Function, InstanceHolder0745.CreateDefaultValue("U"));
            }
            if (!SelfHolder0052.Negate(PulseGate.IsSecondRealValueSet(_G990Function)))
            {
                SingletonHolder0492.WriteSecondRealParameter(_G990Function, InstanceHolder0745.CreateDefaultValue("V"));
            }
        }

        /// <summary>
        /// Channel one preparation gets its value from the embedded integer alone, whatever
        /// elements were parsed.
        /// </summary>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            Umber.WritePreparingChannelOne((PreparingCuttingChannel1)_Function, EmbeddedDataReader.GetInt(59640));
        }
        
        /// <summary>
        /// Works like the channel one decoder, but writes channel two preparation from a different
        /// embedded entry.
        /// </summary>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InstanceHolder0384.WritePreparingChannelTwo((PreparingCuttingChannel2)_Function, EmbeddedDataReader.GetInt(59644));
        }

        /// <summary>
        /// Writes the channel two bar feed from a single embedded integer, so the parsed letters
        /// play no part.
        /// </summary>
        public void DecodeG942C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InstanceHolder0525.WriteBarFeedChannelTwo((BarFeedAndCuttingChannel2)_Function, EmbeddedDataReader.GetInt(59648));
        }

        #endregion
        /// <summary>
        /// The shifting value is computed from one embedded integer handed to BothHolder66.
        /// </summary>
        public void DecodeG915Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            BothHolder66.CalculateShiftingValue((CalculateShifting)_Function, EmbeddedDataReader.GetInt(59652));
        }

        /// <summary>
        /// Sets the cleaning back spindle cycle's parameters by name, with X and Y as integers and
        /// Q as a double. Any other letter is skipped, and unlike G990 an absent letter gets no
        /// default.
        /// </summary>
        private void DecodeCleaningBackSpindleParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {           
            var _G945_PP_DT_CleaningBackSpindleManagement = (G945_PP_DT_CleaningBackSpindleManagement)_Function;            

            foreach (var parsedLine in _SyntaxCodeElements)
            {
                if (parsedLine.Key == "X")
                {
                    // Each write views the function through DateRange.AsCycle again before
                    // ParameterSetter stores the value under the letter's name. The first element
                    // is then flagged the same way as in DecodeG990Function.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G945_PP_DT_CleaningBackSpindleManagement), "X", this.GetFunctionParameter<int>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59656) != 0);
                }
                else if (parsedLine.Key == "Y")
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G945_PP_DT_CleaningBackSpindleManagement), "Y", this.GetFunctionParameter<int>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59660) != 0);
                }
                else if (parsedLine.Key == "Q")
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G945_PP_DT_CleaningBackSpindleManagement), "Q", this.GetFunctionParameter<double>(parsedLine.Key, ParameterValueWrapper.Wrap(parsedLine.Value.First())));
                    BothHolder63.SetFlag(parsedLine.Value.First(), EmbeddedDataReader.GetInt(59664) != 0);
                }
            }
        }
    }
}
