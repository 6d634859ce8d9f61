/*
 * Copies the activation parameters of a user socket management function call onto the function
 * object. For each named entry in the parameter map, the first code element is converted through
 * GetFunctionParameter and stored on the function under the same name. That element is then
 * flagged as used. Entries whose names fall outside the recognised set are passed over, and their
 * elements keep their previous Used state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    /// <summary>
    /// Clase para el lenguaje SwissDT 3.2.5. Lenguaje ISO de Fanuc
    /// </summary>
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Asigna los parámetros relativos a una función de uso de periféricos
        /// </summary>
        /// <param name="F">Función a interpretar</param>
        /// <param name="sp">Parámetros de la activación de la función</param>
        /// <param name="pContext">Información de contexto de la ejecución</param>
        private void ApplyFunctionParameters(IInterpretableFunction F, IDictionary<String, List<SyntaxAnalyserCodeElement>> sp, ProgramContext pContext)
        {
            // The cast throws InvalidCastException when F is any other function type, so only G949
            // socket-management functions may be passed here.
            G949_PP_ManagementUserSocket PMUS = (G949_PP_ManagementUserSocket)F;
            // Entries are processed in the dictionary's enumeration order, so parameters reach
            // PMUS in that order rather than in the order of the case labels.
            foreach (var item in sp)
            {
                // Each case reads only the first element of its list; extra elements are neither
                // converted nor marked used, and an empty list makes First() throw
                // InvalidOperationException.
                switch (item.Key)
                {
                    case "FUNCTION":
                        // The key text serves both as the stored parameter name and as the name
                        // handed to GetFunctionParameter along with the element it converts to
                        // int.
                        PMUS.AddParameter("FUNCTION", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        // Marking follows conversion, so if GetFunctionParameter throws, the
                        // element stays unmarked.
                        item.Value.First().Used = true;
                        break;

                    case "IOFUNCTION":
                        PMUS.AddParameter("IOFUNCTION", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    // Each FIRST and NUMBEROF key is handled on its own, with no cross-check, so a
                    // count may be stored without its start index or the reverse.
                    case "FIRSTDI":
                        PMUS.AddParameter("FIRSTDI", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "NUMBEROFDI":
                        PMUS.AddParameter("NUMBEROFDI", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "FIRSTDO":
                        PMUS.AddParameter("FIRSTDO", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "NUMBEROFDO":
                        PMUS.AddParameter("NUMBEROFDO", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "FIRSTAI":
                        PMUS.AddParameter("FIRSTAI", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "NUMBEROFAI":
                        PMUS.AddParameter("NUMBEROFAI", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "FIRSTAO":
                        PMUS.AddParameter("FIRSTAO", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "NUMBEROFAO":
                        // This entry is requested as double, unlike its neighbours, so the value
                        // stored under NUMBEROFAO has that converted type.
                        PMUS.AddParameter("NUMBEROFAO", GetFunctionParameter<double>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "FIRSTFN":
                        PMUS.AddParameter("FIRSTFN", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "NUMBEROFFN":
                        PMUS.AddParameter("NUMBEROFFN", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;

                    case "":
                        PMUS.AddParameter("", GetFunctionParameter<int>(item.Key, item.Value.First()));
                        item.Value.First().Used = true;
                        break;
                }
            }
        }
    }
}
