/*
 * Copies values from an initialisation dictionary into the typed fields of a
 * VariableInitializationCut function, then fills every field still uninitialised with a default.
 * The loop compares each dictionary key with ten resource strings. On a match it converts the
 * first code element's semantic value through GetFunctionParameter and sets that element's
 * IsHandled flag from an embedded integer. Keys that match none of the ten are skipped, and their
 * elements are left unchanged. The default pass runs only after the loop, so a parsed value that
 * IsParameterInitialised accepts is never overwritten by a default.
 */
using System.Linq;
using System.Collections.Generic;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Applies the initialisation values to the function parameters and sets defaults for those left unset.
        /// </summary>
        /// <param name="function">Interpretable function</param>
        /// <param name="initialisation">Initialisation code elements</param>
        /// <param name="programmingContext">Program context</param>
        private void ApplyFunctionParameters(IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> initialisation, ProgramContext programmingContext)
        {
            // The direct cast is a precondition: if the function is not a
            // VariableInitializationCut, it throws InvalidCastException before any field is
            // touched.
            var databaseFunction = (TMCISOLanguageBase.VariableInitializationCut)function;
            // Dictionary keys are unique, so each field is assigned at most once per call. Each
            // branch ends in continue, which makes the chain behave like if/else.
            foreach (var element in initialisation) {
                // The keys are compared with string ==, which is ordinal and case-sensitive. A key
                // differing only in case falls through every branch and leaves that field to the
                // default pass.
                if (element.Key == StringResources.ReadString(4852)) {
                    // Only the first element of each list is read; any further elements are
                    // neither parsed nor marked handled. An empty list makes First() throw
                    // InvalidOperationException. This parameter is converted as int, while the
                    // other nine are converted as double.
                    databaseFunction.SpindleREVolume = GetFunctionParameter<int>(
                        element.Key, element.Value.First().SemanticValue);
                    // IsHandled is true only when the embedded integer is nonzero. The offsets go
                    // up by 4 for each parameter, from 55936 here to 55972 for the tenth, so each
                    // parameter reads its own consecutive 32-bit slot.
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55936) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(4855)) {
                    databaseFunction.SpindleRepeat = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55940) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(2876)) {
                    databaseFunction.measuringPointData = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55944) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(9000)) {
                    databaseFunction.minimumVoltage = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55948) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(9089)) {
                    databaseFunction.minimumCutOutOfWorkPieceTime = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55952) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(8338)) {
                    databaseFunction.turningCorrection = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55956) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(9077)) {
                    databaseFunction.softSigTestRange = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55960) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(9080)) {
                    databaseFunction.millRepeat = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55964) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(9083)) {
                    databaseFunction.toolWashtingPeriod = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55968) != 0;
                    continue;
                }
                if (element.Key == StringResources.ReadString(7801)) {
                    databaseFunction.pressureTestPressure = GetFunctionParameter<double>(
                        element.Key, element.Value.First().SemanticValue);
                    element.Value.First().IsHandled = EmbeddedDataReader.ReadInt32(55972) != 0;
                    continue;
                }
            }
            // The default pass checks each field's current value rather than whether its key was
            // present. A key that was present but gave a value IsParameterInitialised rejects
            // still gets a default.
            if (!function.IsParameterInitialised(databaseFunction.SpindleREVolume))
                databaseFunction.SpindleREVolume =
                    InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852));
            if (!function.IsParameterInitialised(databaseFunction.SpindleRepeat))
                databaseFunction.SpindleRepeat =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855));
            if (!function.IsParameterInitialised(databaseFunction.measuringPointData))
                databaseFunction.measuringPointData =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876));
            if (!function.IsParameterInitialised(databaseFunction.minimumVoltage))
                databaseFunction.minimumVoltage =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000));
            if (!function.IsParameterInitialised(databaseFunction.minimumCutOutOfWorkPieceTime))
                databaseFunction.minimumCutOutOfWorkPieceTime =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089));
            if (!function.IsParameterInitialised(databaseFunction.turningCorrection))
                databaseFunction.turningCorrection =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338));
            if (!function.IsParameterInitialised(databaseFunction.softSigTestRange))
                databaseFunction.softSigTestRange =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077));
            if (!function.IsParameterInitialised(databaseFunction.millRepeat))
                databaseFunction.millRepeat =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080));
            if (!function.IsParameterInitialised(databaseFunction.toolWashtingPeriod))
                databaseFunction.toolWashtingPeriod =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9083));
            // This is the last of the ten default checks. Each check has the same shape: when
            // IsParameterInitialised is false, the field gets
            // InstanceHolder0745.CreateDefaultValue for the field's own resource key. When the
            // method returns, every field has either a parsed value or a default.
            if (!function.IsParameterInitialised(databaseFunction.pressureTestPressure))
                databaseFunction.pressureTestPressure =
                    InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801));
        }
    }
}
