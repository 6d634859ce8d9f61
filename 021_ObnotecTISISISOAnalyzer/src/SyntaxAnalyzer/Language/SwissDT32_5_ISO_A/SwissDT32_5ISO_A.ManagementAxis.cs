/*
 * Copies parsed cycle arguments onto a G907_PP_ManagementAxis cycle inside the SwissDT32_5ISO_A
 * analyzer, which derives from ISOFanucTypeA. ApplyCycleParameters casts the interpreted function,
 * then walks the argument dictionary and matches each key against resource strings. On a match it
 * stores the typed value through ParameterSetter and marks the source code element through
 * BothHolder63, using a flag read from embedded data. Keys that match nothing are skipped without
 * error.
 */
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
   public partial class SwissDT32_5ISO_A: ISOFanucTypeA
    {
       
        /// <summary>
        /// Expects funcion to be a G907_PP_ManagementAxis and every list in parametres to hold at
        /// least one element. Only the first element of each list is read, and any further elements
        /// are ignored.
        /// </summary>
        private void ApplyCycleParameters(IInterpretableFunction funcion, IDictionary<string, List<SyntaxAnalyserCodeElement>> parametres, ProgramContext contextoPrograma)
        {
            // This is a direct cast, so any other IInterpretableFunction throws
            // InvalidCastException before a single parameter is set.
            G907_PP_ManagementAxis cicloManagementAxis = (G907_PP_ManagementAxis)funcion;
            // Each key is tested down the chain and the first matching branch handles it. First()
            // throws on an empty list partway through the loop, leaving parameters from earlier
            // keys already applied.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> valor in parametres)
            {
                // Each branch reads the same resource id twice, once for the comparison and once
                // as the name passed to SetParameter. Change both ids together so the matched key
                // and the stored name stay identical.
                if (valor.Key == StringResources.ReadString(2879))
                {
                    // GetFunctionParameter<int> receives the key and the wrapped first element and
                    // yields an integer. That value is applied to the cycle as seen through
                    // DateRange.AsCycle.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(2879), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    // The flag is true for any non-zero Int32 read at a fixed embedded offset.
                    // Each branch has its own offset, rising by four per branch from 46988 to
                    // 47028.
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(46988) != 0);
                }
                else if (valor.Key == StringResources.ReadString(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(2873), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(46992) != 0);
                }
                else if (valor.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(3165), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(46996) != 0);
                }
                else if (valor.Key == StringResources.ReadString(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(4852), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47000) != 0);
                }
                else if (valor.Key == StringResources.ReadString(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(4855), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47004) != 0);
                }
                else if (valor.Key == StringResources.ReadString(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(2876), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47008) != 0);
                }
                else if (valor.Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(8338), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47012) != 0);
                }
                else if (valor.Key == StringResources.ReadString(9074))
                {
                    // This key and the ReadString(9080) key are the only two converted with
                    // GetFunctionParameter<double>. Every other branch converts to int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(9074), GetFunctionParameter<double>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47016) != 0);
                }
                else if (valor.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(9077), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47020) != 0);
                }
                else if (valor.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(9080), GetFunctionParameter<double>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47024) != 0);
                }
                else if (valor.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cicloManagementAxis), StringResources.ReadString(9083), GetFunctionParameter<int>(valor.Key, ParameterValueWrapper.Wrap(valor.Value.First())));
                    // As in every branch, the flag is set after the parameter. If conversion
                    // throws, this element stays unflagged.
                    BothHolder63.SetFlag(valor.Value.First(), EmbeddedDataReader.ReadInt32(47028) != 0);
                }
            }
        }

    }
}
