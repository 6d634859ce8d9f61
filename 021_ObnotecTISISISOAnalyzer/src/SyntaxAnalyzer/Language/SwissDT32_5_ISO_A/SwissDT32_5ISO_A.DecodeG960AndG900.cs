/*
 * Decodes the operands of an inclined thread milling cycle and of two program-initialisation
 * cycles from a syntax-analysed block into their cycle function objects. DecodeG960Function walks
 * every code element and maps the letter operands I, J, Q and A and the O9000, O9089 and O9074
 * operand functions onto cycle properties. It reads the first parameter of each matched element's
 * first code element and marks that element decoded. Afterwards it fills each property that is
 * still unset from a macro value. DecodeG900C1Function only hands the O9074 operand function to
 * the cycle's correction decoder, while DecodeG900C2Function does the same and then reads Z into
 * the pick wait time, falling back to Z's default parameter; none of the three reads
 * _ProgramContext.
 */
using Singletons;
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        #region [Methods]

        #region Produce simulation

        /// <summary>
        /// _Function must be an InclinedThreadMilling: the `as` cast yields null for any other
        /// type, and the first property assignment in the loop would then throw a
        /// NullReferenceException.
        /// </summary>
        protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InclinedThreadMilling _CycleFunction = _Function as InclinedThreadMilling;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element in _SyntaxCodeElements)
            {
                // The else-if chain assigns each element to at most one property, tested in the
                // order I, J, Q, O9000, O9089, A, O9074. An element matching none of them is left
                // untouched and keeps its IsDecoded state.
                if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.SpecificFunctions[FunctionsSpecific.I]))
                {
                    // Only the first parameter of the first code element under this key is used.
                    // Enumerable.First throws InvalidOperationException if that element has no
                    // parameters.
                    _CycleFunction.LineDistances = GetFunctionParameter<int>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    // IsDecoded records that this element was consumed by the cycle, so the flag
                    // is set only on the element whose parameter was actually read.
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
                else if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.SpecificFunctions[FunctionsSpecific.J]))
                {
                    _CycleFunction.Depth = GetFunctionParameter<double>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
                else if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.SpecificFunctions[FunctionsSpecific.Q]))
                {
                    _CycleFunction.CutWidth = GetFunctionParameter<double>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
                else if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.OperandFunctions[OperandsFunction.O9000]))
                {
                    _CycleFunction.TurnDiameter = GetFunctionParameter<int>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
                else if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.OperandFunctions[OperandsFunction.O9089]))
                {
                    _CycleFunction.ForwardPass = GetFunctionParameter<int>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
                else if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.SpecificFunctions[FunctionsSpecific.A]))
                {
                    _CycleFunction.ApproachCutAngle = GetFunctionParameter<double>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
                else if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.OperandFunctions[OperandsFunction.O9074]))
                {
                    _CycleFunction.SaU = GetFunctionParameter<double>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
            }
            if (!IsParameterNameSet(_CycleFunction.LineDistances))
            {
                // LineDistances, TurnDiameter and ForwardPass are read as int, both here and in
                // the loop; the other four properties are read as double.
                _CycleFunction.LineDistances = GetMacroAppliedValue<int>(Macros.MacroPF51INC_OFF);
            }
            if (!IsParameterNameSet(_CycleFunction.Depth))
            {
                _CycleFunction.Depth = GetMacroAppliedValue<double>(Macros.MacroPF51INC_DEPTH);
            }
            if (!IsParameterNameSet(_CycleFunction.CutWidth))
            {
                _CycleFunction.CutWidth = GetMacroAppliedValue<double>(Macros.MacroPF51INC_CUTW);
            }
            if (!IsParameterNameSet(_CycleFunction.TurnDiameter))
            {
                _CycleFunction.TurnDiameter = GetMacroAppliedValue<int>(Macros.MacroPF51INC_DIAM);
            }
            if (!IsParameterNameSet(_CycleFunction.ForwardPass))
            {
                _CycleFunction.ForwardPass = GetMacroAppliedValue<int>(Macros.MacroPF51INC_PASS);
            }
            if (!IsParameterNameSet(_CycleFunction.ApproachCutAngle))
            {
                _CycleFunction.ApproachCutAngle = GetMacroAppliedValue<double>(Macros.MacroPF51INC_AANG);
            }
            if (!IsParameterNameSet(_CycleFunction.SaU))
            {
                _CycleFunction.SaU = GetMacroAppliedValue<double>(Macros.MacroPF51INC_SAU);
            }
        }


        #endregion

        #region Cycle list

        /// <summary>
        /// _Function must be a ProgramInitialisationCuttingC1, or DecodeCorrections is called on
        /// null. This variant reads no syntax elements and marks none of them decoded; only the
        /// O9074 operand function reaches the correction decoder.
        /// </summary>
        public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            ProgramInitialisationCuttingC1 _CycleFunction = _Function as ProgramInitialisationCuttingC1;

            _CycleFunction.DecodeCorrections(GetOperandFunction(OperandFunctions(OperandsFunction.O9074)));
        }

        public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The `as` cast requires a ProgramInitialisationCounterSpindleChannel. Any other type
            // leaves _CycleFunction null and makes the next call throw.
            ProgramInitialisationCounterSpindleChannel _CycleFunction = _Function as ProgramInitialisationCounterSpindleChannel;

            // Corrections are decoded from O9074 before the Z loop, so they do not depend on
            // whether Z is present in the block.
            _CycleFunction.DecodeCorrections(GetOperandFunction(OperandFunctions(OperandsFunction.O9074)));

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element in _SyntaxCodeElements)
            {
                // Z is the only operand this cycle reads from the block, and every other element
                // stays undecoded here. If several keys match Z, the last one visited sets
                // PickWaitTime.
                if (FunctionDecodingProcessor.IsOperandFunction(GetSyntaxCodeElementFunctionName(_Element), FunctionDecode.SpecificFunctions[FunctionsSpecific.Z]))
                {
                    // As in DecodeG960Function, only the first parameter of the first code element
                    // is read, and First throws when that list is empty.
                    _CycleFunction.PickWaitTime = GetFunctionParameter<int>(GetSyntaxCodeElementFunctionName(_Element), GetFirstSyntaxCodeElement(_Element).FunctionParameters.First());
                    GetFirstSyntaxCodeElement(_Element).IsDecoded = true;
                }
            }

            // The default parameter of Z is used only when Z did not set PickWaitTime.
            if (!IsParameterNameSet(_CycleFunction.PickWaitTime))
            {
                _CycleFunction.PickWaitTime = GetDefaultFunctionParameter<int>(FunctionDecode.SpecificFunctions[FunctionsSpecific.Z]);
            }
        }

        #endregion
        #endregion
    }
}
