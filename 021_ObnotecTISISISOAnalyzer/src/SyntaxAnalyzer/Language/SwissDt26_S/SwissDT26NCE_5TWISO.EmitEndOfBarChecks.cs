/*
 * Fills the fields of an end-of-bar test function from the parameters written in a program block
 * for the SwissDT26NCE_5TWISO language. EmitEndOfBarChecks first runs the shared dry-run step. It
 * then walks the parsed parameter map, converts the first code element of each recognised key to a
 * double or int on the matching field, and passes that element to
 * TextInterpretableFunctionBase_PrintIfExist. A second pass gives every field still at its type's
 * default a value read through DbValue under the matching model-program key, so explicit nonzero
 * parameters win and stored values fill the gaps.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// function must be a TMCISOLanguageBase.EndOfBarTest, because the cast below throws
        /// InvalidCastException for any other type; functionParameters maps each parameter key to
        /// the code elements found for it.
        /// </summary>
        private void EmitEndOfBarChecks(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> functionParameters, ProgramContext context)
        {
            var self = (TMCISOLanguageBase.EndOfBarTest) function;
            TextInterpretableFunctionBase__DryRun(function, context);
            // A key that matches none of the branches is skipped without error. Each key appears
            // once in the dictionary, and only the first element of its list is read, so further
            // elements under the same key are ignored. First() throws InvalidOperationException if
            // a key's list is empty.
            foreach (var prs in functionParameters)
            {
                if (prs.Key == "B")
                {
                    // The field is assigned rather than accumulated, so whatever it held before
                    // this call is replaced by the parsed value.
                    self.ConsideredValue = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == "D")
                {
                    self.DiameterConsideredHeadAndStep = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == "H")
                {
                    self.HeightWorkpiece = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == "I")
                {
                    self.HeightToStartMeasurement = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == "J")
                {
                    self.HeightSecondMeasurement = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.SafetyDistanceBetweenBarParts)
                {
                    self.SafetyDistanceBetweenBarParts = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.MeasuringOffsetForQuietAndBarCollet)
                {
                    self.MeasuringOffsetForQuietAndBarCollet = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.BarMaterialType)
                {
                    // BarMaterialType is the only field parsed as int; every other field is parsed
                    // as double.
                    self.BarMaterialType = GetFunctionParameter<int>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
                else if (prs.Key == SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.DistanceBackPlaneBarMaterial)
                {
                    self.DistanceBackPlaneBarMaterial = GetFunctionParameter<double>(prs.Key, prs.Value.First());
                    TextInterpretableFunctionBase_PrintIfExist(prs.Value.First(), false);
                }
            }

            // The fallbacks run after the loop so that a nonzero value taken from the block is
            // kept. The test is against default, meaning 0.0 or 0, so a parameter written as 0 is
            // treated like a missing one. For example, B given as 0 leaves ConsideredValue at 0
            // after the loop, and this branch then loads the DbValue stored for ConsideredValue.
            if (self.ConsideredValue == default)
            {
                self.ConsideredValue = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.ConsideredValue);
            }

            if (self.DiameterConsideredHeadAndStep == default)
            {
                self.DiameterConsideredHeadAndStep = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.DiameterConsideredHeadAndStep);
            }

            if (self.HeightWorkpiece == default)
            {
                self.HeightWorkpiece = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.HeightWorkpiece);
            }

            if (self.HeightToStartMeasurement == default)
            {
                self.HeightToStartMeasurement = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.HeightToStartMeasurement);
            }

            if (self.HeightSecondMeasurement == default)
            {
                self.HeightSecondMeasurement = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.HeightSecondMeasurement);
            }

            if (self.SafetyDistanceBetweenBarParts == default)
            {
                self.SafetyDistanceBetweenBarParts = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.SafetyDistanceBetweenBarParts);
            }

            if (self.MeasuringOffsetForQuietAndBarCollet == default)
            {
                self.MeasuringOffsetForQuietAndBarCollet = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.MeasuringOffsetForQuietAndBarCollet);
            }

            // For the int field, default is 0, so a material type of 0 given in the block is
            // likewise replaced by the stored value.
            if (self.BarMaterialType == default)
            {
                self.BarMaterialType = DbValue<int>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.BarMaterialType);
            }

            if (self.DistanceBackPlaneBarMaterial == default)
            {
                // This is the last fallback; once it has run, every field holds either a nonzero
                // value from the block or whatever DbValue returned for its key.
                self.DistanceBackPlaneBarMaterial = DbValue<double>(SwissDT26NCE_5TWISO_ModelProgram.TMC_EndOfBarTest.DistanceBackPlaneBarMaterial);
            }
        }
    }
}
