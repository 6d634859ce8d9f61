/*
 * Takes parsed parameters for a G908_PP_BASE_ASIA_CoolantManagement function and hands each
 * recognised one to ParameterSetter. ApplyFunctionParameters walks the map from parameter name to
 * code elements and tests each key against eleven fixed names. On a match it reads an int through
 * GetFunctionParameter and stores it under that same name on the cycle from DateRange.AsCycle. It
 * then calls BothHolder63.SetFlag on the first code element, with a boolean from
 * EmbeddedDataReader.ReadInt32. Keys that match none of the names are skipped without error.
 */
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Singletons;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
{
    /// <summary>
    /// Each key in parametersSet appears once, because it is a dictionary key, so each name is
    /// handled at most once per call.
    /// </summary>
    private void ApplyFunctionParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parametersSet, ProgramContext context)
    {
        // A direct cast, so passing any other IInterpretableFunction type throws
        // InvalidCastException before any parameter is applied.
        G908_PP_BASE_ASIA_CoolantManagement cycle = (G908_PP_BASE_ASIA_CoolantManagement)function;
        // The loop follows the dictionary's enumeration order, and the branches do not depend on
        // one another.
        foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameters in parametersSet)
        {
            // Matching is ordinal and case-sensitive, so "yng_afuse_on" would fall through every
            // branch and be ignored.
            if ("YNG_AFUSE_ON" == parameters.Key)
            {
                // First() throws InvalidOperationException when the element list is empty. Only
                // the first element's Text is passed as the second argument, although the whole
                // list is passed as the first.
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "YNG_AFUSE_ON", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                // The flag is true exactly when the integer read is nonzero. Only the first
                // element gets the flag, so any further elements in the list keep their current
                // state.
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68128) != 0);
            }
            else if ("VHB_AFU_ON" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "VHB_AFU_ON", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                // The ReadInt32 arguments go up by 4 from one branch to the next, from 68128 for
                // YNG_AFUSE_ON to 68168 for G8332.
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68132) != 0);
            }
            else if ("VHB_AFU_OFF" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "VHB_AFU_OFF", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68136) != 0);
            }
            else if ("X_F_AIR_ON" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "X_F_AIR_ON", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68140) != 0);
            }
            else if ("X_F_KSS_ON_DWL" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "X_F_KSS_ON_DWL", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68144) != 0);
            }
            else if ("X_F_KSS_OFF" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "X_F_KSS_OFF", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68148) != 0);
            }
            else if ("X_F_KSS_ON" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "X_F_KSS_ON", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68152) != 0);
            }
            else if ("G9003" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "G9003", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68156) != 0);
            }
            else if ("G1480" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "G1480", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68160) != 0);
            }
            else if ("G8329" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "G8329", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68164) != 0);
            }
            else if ("G8332" == parameters.Key)
            {
                ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "G8332", GetFunctionParameter<int>(parameters.Value, parameters.Value.First().Text));
                // After the last name there is no else branch, so an unknown key changes neither
                // the cycle nor any element.
                BothHolder63.SetFlag(parameters.Value.First(), EmbeddedDataReader.ReadInt32(68168) != 0);
            }
        }
    }
}
}
