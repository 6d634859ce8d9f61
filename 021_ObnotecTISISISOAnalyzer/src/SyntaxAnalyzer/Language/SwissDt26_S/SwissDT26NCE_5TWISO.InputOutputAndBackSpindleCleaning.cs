/*
 * Decoding handlers for a Fanuc-style ISO language that fill specific function objects from parsed
 * block addresses. Each handler casts the generic function to its concrete type and fills it
 * either from the parsed code elements or from integers read through EmbeddedDataReader. The G990
 * handler parses each recognised address and flags its element, then fills every value still unset
 * from configuration defaults, so explicit block values win. The G940, G942 and G915 handlers read
 * no addresses and pass a single embedded integer to a Singletons writer. The back-spindle
 * cleaning handler stores up to three named cycle parameters and applies no defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    #region Fanuc Kernel
    /// <summary>
    /// Define un lenguaje de tipo Fanuc, responsables de la informacion G Code
    /// </summary>
    public partial class SwissDT26NCE_5TWISO:ISOFanucTypeA
    {
        #region Interface Decoding Methods

        /// <summary>
        /// Decodifica la funcion G990
        /// </summary>
        /// <param name="_Function">Funcion Actual</param>
        /// <param name="_SyntaxCodeElements">Lista de elementos analizados</param>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function is not an
            // InputOutputStateReading; every later write goes to this object.
            var Control = (InputOutputStateReading)_Function;
            // Keys that match no branch are ignored, and each matched key uses only the first
            // element of its list, so later repeats of the same address are not read.
            foreach (var Item in _SyntaxCodeElements)
            {
                if (Item.Key == _G_RotaryCuttingTRANSF)
                {
                    Control.KindOfState = GetFunctionParameter<int>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First()));
                    // The element is flagged with whether the embedded integer at this key is
                    // nonzero; each branch repeats this pattern with its own key.
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61500) != 0);
                }
                else if (Item.Key == _G_RotaryCuttingCYCLE1)
                {
                    // Unlike KindOfState, Q and R, the second and third values are written through
                    // Singletons writers rather than properties.
                    Singletons.SelfHolder048.WriteSecondParameter(Control, GetFunctionParameter<int>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First())));
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61504) != 0);
                }
                else if (Item.Key == _G_RotaryCuttingCYCLE2)
                {
                    Singletons.InstanceHolder06.WriteThirdParameter(Control, GetFunctionParameter<int>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First())));
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61508) != 0);
                }
                else if (Item.Key == _G_Q)
                {
                    // Q and R are parsed as double while the first three addresses are parsed as
                    // int.
                    Control.Q = GetFunctionParameter<double>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First()));
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61512) != 0);
                }
                else if (Item.Key == _G_R)
                {
                    Control.R = GetFunctionParameter<double>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First()));
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61516) != 0);
                }

            }
            // Defaults run only after the loop, so a value parsed from the block is never
            // overwritten; for example, a block with Q but no R keeps its parsed Q and takes R
            // from the configuration default for _G_R.
            if (!IsValueHasBeenSet(Control.KindOfState))
            {
                Control.KindOfState = GetDefaultParameterFromConfigurationBasicTypeAsInt(_G_RotaryCuttingTRANSF);
            }
            // The second value is tested through Holder25 but written through SelfHolder048, and
            // the third is tested through InstanceHolder952 but written through InstanceHolder06,
            // so each pair must refer to the same value.
            if (!IsValueHasBeenSet(Singletons.Holder25.IsSecondValueSet(Control)))
            {
                Singletons.SelfHolder048.WriteSecondParameter(Control, GetDefaultParameterFromConfigurationBasicTypeAsInt(_G_RotaryCuttingCYCLE1));
            }
            if (!IsValueHasBeenSet(Singletons.InstanceHolder952.IsThirdValueSet(Control)))
            {
                Singletons.InstanceHolder06.WriteThirdParameter(Control, GetDefaultParameterFromConfigurationBasicTypeAsInt(_G_RotaryCuttingCYCLE2));
            }
            if (!IsValueHasBeenSet(Control.Q))
            {
                Control.Q = GetDefaultParameterFromConfigurationBasicTypeAsDouble(_G_Q);
            }
            if (!IsValueHasBeenSet(Control.R))
            {
                Control.R = GetDefaultParameterFromConfigurationBasicTypeAsDouble(_G_R);
            }


        }

        /// <summary>
        /// Decodifica la funcion G940 C1
        /// </summary>
        /// <param name="_Function">Funcion Actual</param>
        /// <param name="_SyntaxCodeElements">Lista de elementos analizados</param>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // No syntax elements are read here; the result depends only on the embedded integer
            // passed to WritePreparingChannelOne.
            var Control = (PreparingCuttingChannel1)_Function;
            Singletons.Umber.WritePreparingChannelOne(Control, Singletons.EmbeddedDataReader.GetInt(61520));
        }

        /// <summary>
        /// Decodifica el tipo de funcion G940 C2
        /// </summary>
        /// <param name="_Function">Funcion Actual</param>
        /// <param name="_SyntaxCodeElements">Lista de elementos analizados</param>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Same pattern as the channel 1 handler, using a different embedded key and the
            // channel 2 writer.
            var Control = (PreparingCuttingChannel2)_Function;
            Singletons.InstanceHolder0384.WritePreparingChannelTwo(Control, Singletons.EmbeddedDataReader.GetInt(61524));
        }

        /// <summary>
        /// Decodifica el tipo de funcion G942 C2
        /// </summary>
        /// <param name="_Function">Funcion Actual</param>
        /// <param name="_SyntaxCodeElements">Lista de elementos analizados</param>
        public void DecodeG942C2Function(IInterpretableFunction _Function, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Only the embedded integer reaches WriteBarFeedChannelTwo; parsed addresses are
            // ignored.
            var Control = (BarFeedAndCuttingChannel2)_Function;
            Singletons.InstanceHolder0525.WriteBarFeedChannelTwo(Control, Singletons.EmbeddedDataReader.GetInt(61528));
        }

        /// <summary>
        /// Decodifica el tipo de funcion G915
        /// </summary>
        /// <param name="_Function">Funcion Actual</param>
        /// <param name="_SyntaxCodeElements">Lista de elementos analizados</param>
        public void DecodeG915Function(IInterpretableFunction _Function, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The shifting value is computed by BothHolder66 from the cast function and one
            // embedded integer, not from block addresses.
            var Control = (CalculateShifting)_Function;
            Singletons.BothHolder66.CalculateShiftingValue(Control, Singletons.EmbeddedDataReader.GetInt(61532));
        }
		#endregion

		#region Cycles

		/// <summary>
		/// Decodifica el ciclo G945-PP_DT
		/// </summary>
		/// <param name="_Function">función</param>
		/// <param name="_SyntaxCodeElements">Elementos</param>
		/// <param name="_ProgramContext">Contexto</param>
		private void ApplyCleaningBackSpindleCodes(IInterpretableFunction _Function, IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
		{
            // The cast throws InvalidCastException if the function is not a
            // G945_PP_DT_CleaningBackSpindleManagement.
            G945_PP_DT_CleaningBackSpindleManagement Control = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
			foreach (KeyValuePair<string, List<Data.SyntaxAnalyserCodeElement>> Item in _SyntaxCodeElements)
			{
				if (Item.Key == _PART_DATA)
				{
					// Each parameter is stored under its own address name on the cycle view from
					// DateRange.AsCycle; part data and blank material are parsed as int.
					Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(Control), _PART_DATA, GetFunctionParameter<int>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First())));
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61536) != 0);
				}
				else if (Item.Key == _BLANK_MATERIAL)
				{
					Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(Control), _BLANK_MATERIAL, GetFunctionParameter<int>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First())));
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61540) != 0);
				}
				else if (Item.Key == _FINAL_WORKPIECE_1)
				{
					// The final workpiece value is parsed as double, unlike the two integer
					// parameters above.
					Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(Control), _FINAL_WORKPIECE_1, GetFunctionParameter<double>(Item.Key, Singletons.ParameterValueWrapper.Wrap(Item.Value.First())));
                    // No default pass follows this loop, so any of the three addresses missing
                    // from the block is not set by this method.
                    Singletons.BothHolder63.SetFlag(Item.Value.First(), Singletons.EmbeddedDataReader.GetInt(61544) != 0);
				}
			}
        }

        #endregion

    }
    #endregion
}
