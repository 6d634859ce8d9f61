/*
 * Fills the cutting parameters of an initialization function, first from the analysed program
 * elements and then from stored settings. DecodeG800Function walks the code elements grouped by
 * key, parses the first element of each recognised key into the matching property and flags that
 * element as decoded. A second pass then calls LoadVariable on each property and, when it returns
 * false, replaces the value with the mwSettingLoader setting stored under the same key. The passes
 * must run in this order because the second one checks the values the first one wrote.
 * ProfileDepth, under key 9074, is handled only when the function is the derived
 * VariableInitializationPart.
 */
using Singletons;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    /// <summary>
    /// SwissDt26 Sin Arrastre en NC Entrelazada
    /// </summary>
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Descodificar la función del corte 
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        protected void DecodeG800Function(
            IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The cast is direct, so a function that is not a VariableInitializationPartBase
            // throws InvalidCastException before any element is read or flagged.
            TMCISOLanguageBase.VariableInitializationPartBase varInitializationPartBase
                = (TMCISOLanguageBase.VariableInitializationPartBase)_Function;

            // Keys not matched below are passed over, and their elements keep IsDecoded unchanged.
            foreach (var sytaxCodeElement in _SyntaxCodeElements)
            {
                // Each branch reads only the first element of its key's list. First() throws on an
                // empty list, and any further elements under the same key are neither parsed nor
                // flagged.
                if (sytaxCodeElement.Key == "4852")
                {
                    varInitializationPartBase.CylindricalCutAngle = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "4855")
                {
                    varInitializationPartBase.CylindricalCutDeepWork = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "2876")
                {
                    varInitializationPartBase.MillApp = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "9000")
                {
                    varInitializationPartBase.ProfileGrindingSpeed = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "9089")
                {
                    varInitializationPartBase.WorkingSpeed = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "8338")
                {
                    varInitializationPartBase.IncomingTime = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "9077")
                {
                    varInitializationPartBase.OutgoingTime = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "9080")
                {
                    // The wheel code here and the rotation speed under 9083 are parsed as int,
                    // while every other parameter in this loop is parsed as double.
                    varInitializationPartBase.AbrasiveWheelCode = GetFunctionParameter<int>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "9083")
                {
                    varInitializationPartBase.GrindingWheelRotationSpeed
                        = GetFunctionParameter<int>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());
                    sytaxCodeElement.Value.First().IsDecoded = true;
                }
                else if (sytaxCodeElement.Key == "9074")
                {
                    // When the function is only the base type, the 9074 element is neither parsed
                    // nor flagged, and no depth is stored.
                    if (varInitializationPartBase is TMCISOLanguageBase.InitializePart.VariableInitializationPart)
                    {
                        (varInitializationPartBase as TMCISOLanguageBase.InitializePart.VariableInitializationPart)
                            .ProfileDepth = GetFunctionParameter<double>(sytaxCodeElement.Key, sytaxCodeElement.Value.First());

                        sytaxCodeElement.Value.First().IsDecoded = true;

                    }
                }
            }

            //Cargar los datos del context
            if (!LoadVariable<double>(varInitializationPartBase.CylindricalCutAngle))
            {

                // This fallback, like the ones after it, overwrites whatever the property holds
                // whenever LoadVariable returns false, even a value just parsed from the program.
                // For example, if key 4852 was parsed into the angle but LoadVariable then returns
                // false for it, the angle becomes the 4852 setting. If key 4852 was absent, the
                // setting is used only when LoadVariable also returns false for the value left
                // from before this call.
                varInitializationPartBase.CylindricalCutAngle
                     = mwSettingLoader.GetDoubleValue("4852");
            }

            if (!LoadVariable<double>(varInitializationPartBase.CylindricalCutDeepWork))
            {

                varInitializationPartBase.CylindricalCutDeepWork
                     = mwSettingLoader.GetDoubleValue("4855");
            }

            if (!LoadVariable<double>(varInitializationPartBase.MillApp))
            {

                varInitializationPartBase.MillApp
                     = mwSettingLoader.GetDoubleValue("2876");
            }

            if (!LoadVariable<double>(varInitializationPartBase.ProfileGrindingSpeed))
            {

                varInitializationPartBase.ProfileGrindingSpeed
                     = mwSettingLoader.GetDoubleValue("9000");
            }

            if (!LoadVariable<double>(varInitializationPartBase.WorkingSpeed))
            {

                varInitializationPartBase.WorkingSpeed
                     = mwSettingLoader.GetDoubleValue("9089");
            }
            if (!LoadVariable<double>(varInitializationPartBase.IncomingTime))
            {

                varInitializationPartBase.IncomingTime
                     = mwSettingLoader.GetDoubleValue("8338");
            }
            if (!LoadVariable<double>(varInitializationPartBase.OutgoingTime))
            {

                varInitializationPartBase.OutgoingTime
                     = mwSettingLoader.GetDoubleValue("9077");
            }
            if (!LoadVariable<double>(varInitializationPartBase.AbrasiveWheelCode))
            {

                // The two int properties take their fallbacks from GetIntegerValue, read with the
                // same keys, 9080 and 9083, that the loop matched.
                varInitializationPartBase.AbrasiveWheelCode
                     = mwSettingLoader.GetIntegerValue("9080");
            }
            if (!LoadVariable<double>(varInitializationPartBase.GrindingWheelRotationSpeed))
            {

                varInitializationPartBase.GrindingWheelRotationSpeed
                     = mwSettingLoader.GetIntegerValue("9083");
            }

            // This repeats the type test from the loop, so ProfileDepth only ever gets a fallback
            // on the derived type. After the is check succeeds, the as cast cannot yield null.
            if (varInitializationPartBase is TMCISOLanguageBase.InitializePart.VariableInitializationPart)
            {
                var variableInitializationPart
                    = varInitializationPartBase as TMCISOLanguageBase.InitializePart.VariableInitializationPart;
                // The depth falls back to the 9074 setting under the same LoadVariable rule as the
                // base properties above.
                if (!LoadVariable<double>(variableInitializationPart.ProfileDepth))
                {

                    variableInitializationPart.ProfileDepth
                         = mwSettingLoader.GetDoubleValue("9074");
                }
            } 
        }
    }
}
