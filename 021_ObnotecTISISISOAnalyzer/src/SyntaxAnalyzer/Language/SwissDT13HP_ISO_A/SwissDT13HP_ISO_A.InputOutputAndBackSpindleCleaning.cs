/*
 * Decodes the parameters of several function objects for this machine language, with one handler
 * per function. Each handler receives the function, a dictionary of code elements keyed by
 * parameter name, and a program context, which none of the handlers shown here read. The G990 and
 * G945 handlers loop over the dictionary, match each key against resource strings, convert the
 * key's first code element to int or double, store it on the function and set a flag on that
 * element. G990 then fills parameters the loop left unset. The remaining handlers ignore the
 * dictionary and pass the cast function with an embedded integer to a helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        #region "Tractamiento funciones WORK"

        /// <summary>
        /// Método que realiza el tractamiento de las variables de la función de lectura de estados Input/Output
        /// </summary>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any other function type, before any
            // parameter is written.
            InputOutputStateReading InputOutputReading = (InputOutputStateReading)_Function;
            // Keys that match none of the five resource strings are skipped. Dictionary keys are
            // unique, so each branch runs at most once per call.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
            {
                // Only the first element of each list is used and any others are ignored. An empty
                // list makes First() throw InvalidOperationException.
                var CodeElements = keyValue.Value;
                if (keyValue.Key.Equals(StringResources.ReadString(4852)))
                {
                    // The key is passed to GetFunctionParameter along with the wrapped element, so
                    // the int conversion can depend on which parameter is being read.
                    Sentinel9.WriteIntParameter(InputOutputReading, GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    // The element's flag is true when the embedded integer at this offset is
                    // nonzero. Each branch reads its own offset, and the offsets step by four:
                    // 68636, 68640, 68644, 68648, 68652.
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68636) != 0);
                }
                else if (keyValue.Key.Equals(StringResources.ReadString(4855)))
                {
                    SelfHolder048.WriteSecondParameter(InputOutputReading, GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68640) != 0);
                }
                else if (keyValue.Key.Equals(StringResources.ReadString(2876)))
                {
                    InstanceHolder06.WriteThirdParameter(InputOutputReading, GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68644) != 0);
                }
                else if (keyValue.Key.Equals(StringResources.ReadString(2879)))
                {
                    // The fourth and fifth keys are converted to double, while the first three are
                    // converted to int.
                    StaticHolder099.WriteRealParameter(InputOutputReading, GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68648) != 0);
                }
                else if (keyValue.Key.Equals(StringResources.ReadString(2873)))
                {
                    SingletonHolder0492.WriteSecondRealParameter(InputOutputReading, GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68652) != 0);
                }
            }
            // These five checks run after the loop, so they see any values the loop wrote.
            // Depending on each check's result, the parameter is overwritten with a default built
            // from the same resource key used in the loop.
            if (!SelfHolder0052.Negate(FirstParameterPresenceCheck.IsFirstValueSet(InputOutputReading)))
                Sentinel9.WriteIntParameter(InputOutputReading,
                InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            if (!SelfHolder0052.Negate(Holder25.IsSecondValueSet(InputOutputReading)))
                SelfHolder048.WriteSecondParameter(InputOutputReading,
                InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            if (!SelfHolder0052.Negate(InstanceHolder952.IsThirdValueSet(InputOutputReading)))
                InstanceHolder06.WriteThirdParameter(InputOutputReading,
                InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            // The two double parameters take their defaults from a different factory than the
            // three int parameters.
            if (!SelfHolder0052.Negate(Grove2.IsRealValueSet(InputOutputReading)))
                StaticHolder099.WriteRealParameter(InputOutputReading,
                InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
            if (!SelfHolder0052.Negate(PulseGate.IsSecondRealValueSet(InputOutputReading)))
                SingletonHolder0492.WriteSecondRealParameter(InputOutputReading,
                InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2873)));
        }

        /// <summary>
        /// Método que realiza el tractamiento de las variables Input/Output de la función que controla el proceso de Preparación del Canal 1 para Torneado
        /// </summary>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The dictionary and context are not read. The result depends only on the cast
            // function and the embedded integer at 68656, and a wrong function type throws
            // InvalidCastException.
            Umber.WritePreparingChannelOne((PreparingCuttingChannel1)_Function, EmbeddedDataReader.ReadInt32(68656));
        }

        /// <summary>
        /// Método que realiza el tractamiento de las variables Input/Output de la función que controla el proceso de Preparación del Canal 2 para Torneado
        /// </summary>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This is the same pattern as the channel-one handler, using offset 68660 and the
            // channel-two function type.
            InstanceHolder0384.WritePreparingChannelTwo((PreparingCuttingChannel2)_Function, EmbeddedDataReader.ReadInt32(68660));
        }

        /// <summary>
        /// Método que realiza el tractamiento de las variables Input/Output de la función que controla el proceso de alimentación de barra y mecanizado del Canal 2 para Torneado
        /// </summary>
        public void DecodeG942C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Only the cast function and the integer at offset 68664 reach the helper.
            InstanceHolder0525.WriteBarFeedChannelTwo((BarFeedAndCuttingChannel2)_Function, EmbeddedDataReader.ReadInt32(68664));
        }

        /// <summary>
        /// Método que realiza el tractamiento de las variables Input/Output de la función que controla el proceso de Calculación del Shifting
        /// </summary>
        public void DecodeG915Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The shifting calculation receives only the cast function and the integer at offset
            // 68668.
            BothHolder66.CalculateShiftingValue((CalculateShifting)_Function, EmbeddedDataReader.ReadInt32(68668));
        }
        #endregion "Tractamiento funciones WORK"

        #region "Tractamiento funciones MASTER TURNING PROCESSES"

        /// <summary>
        /// Método que realiza el tractamiento las variables del módulo de Limpieza del Huso Trasero
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This handler is private, unlike the public handlers above. It throws
            // InvalidCastException for any other function type.
            G945_PP_DT_CleaningBackSpindleManagement CleaningBackSpindleManagementCycle = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
            {
                // As in G990, only the first element is read, and an empty list throws from
                // First().
                var CodeElements = keyValue.Value;
                if (keyValue.Key.Equals(StringResources.ReadString(4852)))
                {
                    // Values are stored by name through ParameterSetter on the cycle view, using
                    // the key's resource string as the name. No default pass follows, so a key
                    // missing from the dictionary leaves that parameter as it was.
                    ParameterSetter.SetParameter(DateRange.AsCycle(CleaningBackSpindleManagementCycle), StringResources.ReadString(4852), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    // This continues the four-step offset series at 68672, 68676 and 68680,
                    // separate from the G990 offsets.
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68672) != 0);
                }
                else if (keyValue.Key.Equals(StringResources.ReadString(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(CleaningBackSpindleManagementCycle), StringResources.ReadString(4855), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68676) != 0);
                }
                else if (keyValue.Key.Equals(StringResources.ReadString(2876)))
                {
                    // The third key is converted to double here, while in G990 the same resource
                    // key is converted to int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(CleaningBackSpindleManagementCycle), StringResources.ReadString(2876), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(CodeElements.First())));
                    BothHolder63.SetFlag(CodeElements.First(), EmbeddedDataReader.ReadInt32(68680) != 0);
                }
            }
        }

        #endregion "Tractamiento funciones MASTER TURNING PROCESSES"
    }
}
