/*
 * Decodes the parameters of a G800 call into a variable-initialization function object and fills
 * anything the program left unset from machine constants. The syntax elements arrive grouped by
 * parameter name, and each name matching a TMCInitFunctions member is parsed with
 * GetFunctionParameter and stored on the function. A second pass then reads AnalyzerMachine
 * constants for each property still not defined. Values written in the program therefore always
 * win over machine defaults. Lp is handled only when the function is the more specific
 * VariableInitializationPart.
 */
using Singletons;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S {
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA {

        #region Protected Members

        /// <summary>
        /// _Function must be a VariableInitializationPartBase, and it is changed in place: its
        /// parameter properties are set and the consumed syntax elements are flagged as used.
        /// </summary>
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
          ProgramContext _ProgramContext) {
            // A direct cast, so any other function type makes this line throw InvalidCastException
            // before any element is read.
            TMCISOLanguageBase.VariableInitializationPartBase VariableInitializationFunction = (TMCISOLanguageBase.VariableInitializationPartBase)_Function;
            // Each key is a parameter name, and its list holds the elements written for that name;
            // an empty dictionary leaves every property to the constant fallback below.
            foreach (var item in _SyntaxCodeElements) {
                switch (item.Key) {
                    // Keys are matched by exact, case-sensitive string equality against the enum
                    // member's name, so a key differing only in case falls through to default.
                    case var s when s == TMCInitFunctions.CvsX.ToString():
                        // Only the first element of the list is parsed and flagged; if the name
                        // appears twice, the later elements are neither read nor marked used.
                        VariableInitializationFunction.CvsX = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        // The used flag is set only on the element that was actually consumed, so
                        // unmatched or surplus elements keep their unused state.
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.CvsY.ToString():
                        VariableInitializationFunction.CvsY = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.CvsZi.ToString():
                        VariableInitializationFunction.CvsZi = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.B.ToString():
                        VariableInitializationFunction.B = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.Ts.ToString():
                        VariableInitializationFunction.Ts = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.W.ToString():
                        VariableInitializationFunction.W = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.Ls.ToString():
                        VariableInitializationFunction.Ls = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.Is.ToString():
                        // Is and It are parsed as int, unlike the other parameters, which are
                        // double.
                        VariableInitializationFunction.Is = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case var s when s == TMCInitFunctions.It.ToString():
                        VariableInitializationFunction.It = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // The type check is part of the case guard, so on the plain base type an Lp
                    // key drops to default and its element stays unused.
                    case var s when VariableInitializationFunction is TMCISOLanguageBase.InitializePart.VariableInitializationPart && s == TMCInitFunctions.Lp.ToString():
                        (VariableInitializationFunction as TMCISOLanguageBase.InitializePart.VariableInitializationPart).Lp = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // Names not listed here are skipped without error and left unmarked.
                    default: break;
                }
            }
            // Runs after the whole loop, so a value parsed from the program is never overwritten.
            // Only a property with IsDefined false reads the machine constant of the same name.
            if (!VariableInitializationFunction.CvsX.IsDefined) {
                VariableInitializationFunction.CvsX = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.CvsX.ToString());
            }
            if (!VariableInitializationFunction.CvsY.IsDefined) {
                VariableInitializationFunction.CvsY = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.CvsY.ToString());
            }
            if (!VariableInitializationFunction.CvsZi.IsDefined) {
                VariableInitializationFunction.CvsZi = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.CvsZi.ToString());
            }
            if (!VariableInitializationFunction.B.IsDefined) {
                VariableInitializationFunction.B = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.B.ToString());
            }
            if (!VariableInitializationFunction.Ts.IsDefined) {
                VariableInitializationFunction.Ts = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.Ts.ToString());
            }
            if (!VariableInitializationFunction.W.IsDefined) {
                VariableInitializationFunction.W = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.W.ToString());
            }
            if (!VariableInitializationFunction.Ls.IsDefined) {
                VariableInitializationFunction.Ls = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.Ls.ToString());
            }
            // The constant is read as int to match the property type.
            if (!VariableInitializationFunction.Is.IsDefined) {
                VariableInitializationFunction.Is = AnalyzerMachine.ReadConstant<int>(TMCInitFunctions.Is.ToString());
            }
            if (!VariableInitializationFunction.It.IsDefined) {
                VariableInitializationFunction.It = AnalyzerMachine.ReadConstant<int>(TMCInitFunctions.It.ToString());
            }
            // Lp gets the same fallback only for VariableInitializationPart, mirroring the guarded
            // case in the loop.
            if (VariableInitializationFunction is TMCISOLanguageBase.InitializePart.VariableInitializationPart) {
                TMCISOLanguageBase.InitializePart.VariableInitializationPart Initialize = VariableInitializationFunction as TMCISOLanguageBase.InitializePart.VariableInitializationPart;
                if (!Initialize.Lp.IsDefined) {
                    Initialize.Lp = AnalyzerMachine.ReadConstant<double>(TMCInitFunctions.Lp.ToString());
                }
            }
        }

        #endregion Protected Members
    }

}
