/*
 * Fills three kinds of parsed ISO function objects (eccentric polygoning, managing without
 * material, part pick-off) from parameter code elements grouped by name. Each method casts the
 * generic function to its concrete type and matches the node identifier of each group's first
 * element against the FanUC grammar identifiers. For each match it stores the converted parameter
 * text and, for most parameters, marks it as present. It then compares stored values with entries
 * of the program context's global parameter assignments to set the used-as-global-variable flags.
 * The without-material and pick-off methods also fall back to a globally assigned parameter when a
 * value is not active.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using System;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    /// <summary>
    /// Implementation of the language for the SwissDT 26 machine with NCE
    /// </summary>
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        private void ApplyEccentricPolygoning(IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>> parameterElementsPerName, ProgramContext programContext)
        {
            // The cast throws InvalidCastException if the caller passes any other function type.
            var myFunction = (TMCISOLanguageBase.EccentricPolygoning)function;

            // Only the first element of each group chooses the branch and supplies the value, so
            // an empty list throws. Groups matching no identifier are ignored. If two groups share
            // an identifier, the later one in enumeration order overwrites the earlier value.
            foreach (var parameterElements in parameterElementsPerName)
            {
                if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.FRead.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    // The group key is passed together with the element text. The type argument
                    // differs per parameter: F, C, U, K and V use double, while R uses int.
                    myFunction.FPolygoning = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.FpolygoningParameterPresent = true;
                }
                else if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.RRead.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.RPolygoning = GetFunctionParameter<int>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.RpolygoningParameterPresent = true;
                }
                else if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.CAngle.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.CAngle = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.CAngleParameterPresent = true;
                }
                else if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.UDistance.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.UDistance = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.UDistanceParameterPresent = true;
                }
                else if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.KAngle.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.KAngle = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.KAngleParameterPresent = true;
                }
                else if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.VDistance.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.VDistance = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.VDistanceParameterPresent = true;
                }
            }

            // The global-variable checks run after the loop, so they test the final value of each
            // parameter. A flag is set only when its value is non-empty, otherwise it keeps its
            // previous state. Each parameter is compared with its own fixed entry of
            // GlobalParametersAssignation. For example, the F flag becomes true only when entry
            // 3066 holds exactly the same text as FPolygoning (string.Compare returns 0).
            if (!string.IsNullOrEmpty(myFunction.FPolygoning))
            {
                myFunction.FPolygoningUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3066], myFunction.FPolygoning);
            }

            if (!string.IsNullOrEmpty(myFunction.RPolygoning))
            {
                myFunction.RPolygoningUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3067], myFunction.RPolygoning);
            }

            if (!string.IsNullOrEmpty(myFunction.CAngle))
            {
                myFunction.CAngleUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3156], myFunction.CAngle);
            }

            if (!string.IsNullOrEmpty(myFunction.UDistance))
            {
                myFunction.UDistanceUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3160], myFunction.UDistance);
            }

            if (!string.IsNullOrEmpty(myFunction.KAngle))
            {
                myFunction.KAngleUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3164], myFunction.KAngle);
            }

            if (!string.IsNullOrEmpty(myFunction.VDistance))
            {
                myFunction.VDistanceUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3168], myFunction.VDistance);
            }
        }

        private void ApplyWithoutMaterial(IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>> parameterElementsPerName, ProgramContext programContext)
        {
            // The cast throws InvalidCastException for any other function type. Only the
            // C41Constant group is read here.
            var myFunction = (TMCISOLanguageBase.ManageWithoutMaterial)function;

            foreach (var parameterElements in parameterElementsPerName)
            {
                if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.C41Constant.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    // Unlike the other methods, the name passed is the short string of NC2271
                    // rather than the group key.
                    myFunction.C = GetFunctionParameter<double>(Obnotec.BusinessDomain.Alias.Types.VariableType.NC2271.ToShortString(), parameterElements.Value.First().ElementAsString);
                    // The flag is true when the stored C text equals that short string itself,
                    // meaning C refers to the variable by its name.
                    myFunction.CUsedAsGlobalVariable = 0 == string.Compare(myFunction.C, Obnotec.BusinessDomain.Alias.Types.VariableType.NC2271.ToShortString());
                }
            }

            // The fallback runs after the loop, so it replaces C both when no C41Constant group
            // was read and when the read value is reported inactive. The global-variable flag is
            // not recomputed for the fallback value.
            if (!IsStringParameterActiveInFunction(myFunction.C))
            {
                myFunction.C = programContext.GetGlobalParameterAssignatedTo(Obnotec.BusinessDomain.Alias.Types.VariableType.NC2271);
            }
        }

        private void ApplyPartPickOff(IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>> parameterElementsPerName, ProgramContext programContext)
        {
            var myFunction = (TMCISOLanguageBase.PartPickOff)function;

            // The NC2273 control is added before any parameter is read, so it is added even when
            // no X or Z group is present.
            myFunction.AppliedControls.Add(Obnotec.BusinessDomain.Alias.Types.VariableType.NC2273);

            foreach (var parameterElements in parameterElementsPerName)
            {
                if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.XRead.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.X = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.XParameterPresent = true;
                    // The flag is computed only when X was read, by comparing it with entry 3169.
                    // The fallback below does not update it.
                    myFunction.XUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3169], myFunction.X);
                }
                // This is a separate if rather than an else-if, so both checks are made for every
                // group.
                if (SyntaxAnalyzerGrammar.NodeIdentifiersFanUC.ZRead.Equals(parameterElements.Value[0].NodeIdentifier))
                {
                    myFunction.Z = GetFunctionParameter<double>(parameterElements.Key, parameterElements.Value.First().ElementAsString);
                    myFunction.ZParameterPresent = true;
                    // Z is compared with entry 3165 in the same way as X is compared with entry
                    // 3169 above.
                    myFunction.ZUsedAsGlobalVariable = 0 == string.Compare(programContext.GlobalParametersAssignation[3165], myFunction.Z);
                }
            }

            // When X is absent or inactive, it is taken from the global parameter assigned to
            // NC2219, and Z in the same way from NC2211. The flags set in the loop stay unchanged.
            if (!IsStringParameterActiveInFunction(myFunction.X))
            {
                myFunction.X = programContext.GetGlobalParameterAssignatedTo(Obnotec.BusinessDomain.Alias.Types.VariableType.NC2219);
            }

            if (!IsStringParameterActiveInFunction(myFunction.Z))
            {
                myFunction.Z = programContext.GetGlobalParameterAssignatedTo(Obnotec.BusinessDomain.Alias.Types.VariableType.NC2211);
            }
        }
    }
}
