/*
 * Maps the parameter elements of a G951 call onto a PolygoningFunction object, then fills any
 * parameter the call did not set with a default. A single loop walks the caller's dictionary of
 * element lists, keyed by parameter name. It compares each key with ten names read from
 * StringResources by numeric id. On a match it converts the code element with GetFunctionParameter
 * and marks the element as decoded. A second pass checks each parameter's Is...Initialized flag
 * and asks GetDefaultValue for the value under the same resource key.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The explicit cast requires _Function to be a PolygoningFunction; any other type throws
        /// InvalidCastException before any parameter is touched. _ProgramContext is not read here.
        /// </summary>
        public override void DecodeG951Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Obtengo la función G951
            TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.PolygoningFunction function = (TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.PolygoningFunction)_Function;

            // Dictionary keys are unique, so each parameter name is seen at most once. Keys that
            // match none of the ten names are skipped, and their elements keep their IsDecoded
            // state.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> kpair in _SyntaxCodeElements)
            {
                // String == compares by value and is case-sensitive, so a key must equal the
                // resource text exactly. The resource is read again for each key and branch.
                if (kpair.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is used; if a name carries several
                    // elements, the rest are neither read nor marked. First() throws
                    // InvalidOperationException on an empty list.
                    function.PolishUndercut = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    // IsDecoded is set only after the conversion returns, so an element whose
                    // conversion throws stays unmarked.
                    kpair.Value.First().IsDecoded = true;
                }
                // Sobremedida de pulido
                else if (kpair.Key == StringResources.ReadString(4855))
                {
                    function.PolishStock = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Paso de desbaste
                else if (kpair.Key == StringResources.ReadString(2876))
                {
                    function.UDGCutDepth = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Tipo de mecanizado
                else if (kpair.Key == StringResources.ReadString(7801))
                {
                    function.UDGType = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Tolerancia del perfil
                else if (kpair.Key == StringResources.ReadString(9003))
                {
                    // ProfileTolerance, ProfileAccuracy and ToolHead are converted as double; the
                    // other seven parameters are converted as int.
                    function.ProfileTolerance = GetFunctionParameter<double>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Zona de propagación
                else if (kpair.Key == StringResources.ReadString(9089))
                {
                    function.PropagationZone = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Precisión de perfil
                else if (kpair.Key == StringResources.ReadString(8338))
                {
                    function.ProfileAccuracy = GetFunctionParameter<double>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Avance de desbaste
                else if (kpair.Key == StringResources.ReadString(1480))
                {
                    function.UnfinishedCutFeed = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Incremento radial/Longitudinal
                else if (kpair.Key == StringResources.ReadString(9000))
                {
                    function.RadialLongitudinal = GetFunctionParameter<int>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
                // Configuración de la cabeza portaherramientas
                else if (kpair.Key == StringResources.ReadString(9101))
                {
                    function.ToolHead = GetFunctionParameter<double>(kpair.Key, kpair.Value.First().CodeElement);
                    kpair.Value.First().IsDecoded = true;
                }
            }

            // The default pass runs after the loop, so it only fills parameters whose flag is
            // still false once every element has been handled. Each default is looked up with the
            // same resource id as its matching branch, e.g. 4852 for PolishUndercut in both
            // places.
            if (!function.IsPolishUndercutInitialized)
            {
                function.PolishUndercut = GetDefaultValue<int>(StringResources.ReadString(4852));
            }

            if (!function.IsPolishStockInitialized)
            {
                function.PolishStock = GetDefaultValue<int>(StringResources.ReadString(4855));
            }

            if (!function.IsUDGCutDepthInitialized)
            {
                function.UDGCutDepth = GetDefaultValue<int>(StringResources.ReadString(2876));
            }

            if (!function.IsUDGTypeInitialized)
            {
                function.UDGType = GetDefaultValue<int>(StringResources.ReadString(7801));
            }

            if (!function.IsProfileToleranceInitialized)
            {
                function.ProfileTolerance = GetDefaultValue<double>(StringResources.ReadString(9003));
            }

            if (!function.IsPropagationZoneInitialized)
            {
                function.PropagationZone = GetDefaultValue<int>(StringResources.ReadString(9089));
            }

            if (!function.IsProfileAccuracyInitialized)
            {
                function.ProfileAccuracy = GetDefaultValue<double>(StringResources.ReadString(8338));
            }

            if (!function.IsUnfinishedCutFeedInitialized)
            {
                function.UnfinishedCutFeed = GetDefaultValue<int>(StringResources.ReadString(1480));
            }

            if (!function.IsRadialLongitudinalInitialized)
            {
                function.RadialLongitudinal = GetDefaultValue<int>(StringResources.ReadString(9000));
            }

            if (!function.IsToolHeadInitialized)
            {
                // Every default uses the same generic type as its branch in the loop: int for
                // seven parameters, double for ProfileTolerance, ProfileAccuracy and ToolHead.
                function.ToolHead = GetDefaultValue<double>(StringResources.ReadString(9101));
            }
        }
    }
}
