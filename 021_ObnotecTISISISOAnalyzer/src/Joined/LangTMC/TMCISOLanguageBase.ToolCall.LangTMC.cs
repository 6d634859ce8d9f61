// What the TMC language parts TMCISOLanguageBase.cs, TMCISOLanguageBase.G900C2AndG904Functions.cs and TMCISOLanguageBase.DecodeG987Function.cs call on the class
// that no part declares. Hidden codes, keys and colours (values not in the source) throw, like the other readers:
//   FunctionConstants.ActivateMultitoolingModeSlave, ISOCode.F, SourceCode.ParameterDescriptorEnum.*,
//   SyntaxAnalyserEntity.Language.Spanish, g987_*_LabelColor.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase
    {
        #region Variables (InitProgramVariables)

        /// <summary>The highest variable number of the language (<see cref="ISOLanguageBase.ValueNumberMaxVar"/>).</summary>
        protected int MaximumVariableNumber
        {
            get { return this.ValueNumberMaxVar(); }
        }

        /// <summary>Main tool geometry variables (<see cref="VariableSettings.ToolGeometryMainVariables"/>).</summary>
        protected static IDictionary<int, VariableValue> GetToolGeometryMainVariables(VariableSettings _Variables)
        {
            return _Variables.ToolGeometryMainVariables;
        }

        /// <summary>Tool geometry variables (<see cref="VariableSettings.ToolGeometryVariables"/>).</summary>
        protected static IDictionary<int, IDictionary<int, VariableValue>> GetToolGeometryVariables(VariableSettings _Variables)
        {
            return _Variables.ToolGeometryVariables;
        }

        /// <summary>Tool geometry parameters (<see cref="VariableSettings.ToolGeometryParameters"/>).</summary>
        protected static IDictionary<int, IDictionary<int, VariableValue>> GetToolGeometryParameters(VariableSettings _Variables)
        {
            return _Variables.ToolGeometryParameters;
        }

        #endregion

        #region Parameters

        /// <summary>Reads a typed parameter from the element under the parameter's name (G987: the label of the argument).</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(SyntaxAnalyserCodeElement _Element, string _Name)
        {
            return this.GetFunctionParameter<T>(_Name, _Element.CodeElement);
        }

        /// <summary>Kinds of parameter the tool call reads; the name is the parameter's key.</summary>
        private enum FunctionParameterType
        {
            ToolParameter
        }

        /// <summary>Keys of the tool call's parameters: hidden values.</summary>
        private static class FunctionConstants
        {
            internal static string ActivateMultitoolingModeSlave
            {
                get { throw new NotSupportedException("FunctionConstants.ActivateMultitoolingModeSlave: hidden constant, not available."); }
            }
        }

        /// <summary>ISO codes: hidden values.</summary>
        private static class ISOCode
        {
            internal static int F
            {
                get { throw new NotSupportedException("ISOCode.F: hidden constant, not available."); }
            }
        }

        /// <summary>Descriptors of the program parameters (G900 C2, G904): hidden values.</summary>
        private static class SourceCode
        {
            internal static class ParameterDescriptorEnum
            {
                internal static int ProgramNumber { get { throw new NotSupportedException("SourceCode.ParameterDescriptorEnum.ProgramNumber: hidden constant, not available."); } }

                internal static int YAxis { get { throw new NotSupportedException("SourceCode.ParameterDescriptorEnum.YAxis: hidden constant, not available."); } }

                internal static int ChamferOr4GangExecutionNumber { get { throw new NotSupportedException("SourceCode.ParameterDescriptorEnum.ChamferOr4GangExecutionNumber: hidden constant, not available."); } }
            }
        }

        /// <summary>Languages of the function descriptions: hidden values.</summary>
        private static class SyntaxAnalyserEntity
        {
            internal static class Language
            {
                internal static int Spanish { get { throw new NotSupportedException("SyntaxAnalyserEntity.Language.Spanish: hidden constant, not available."); } }
            }
        }

        #endregion

        #region G987 label colours (hidden values)

        private static Color g987_AN_LabelColor { get { throw new NotSupportedException("TMCISOLanguageBase.g987_AN_LabelColor: hidden constant, not available."); } }

        private static Color g987_EXBLO_LabelColor { get { throw new NotSupportedException("TMCISOLanguageBase.g987_EXBLO_LabelColor: hidden constant, not available."); } }

        private static Color g987_ASR_LabelColor { get { throw new NotSupportedException("TMCISOLanguageBase.g987_ASR_LabelColor: hidden constant, not available."); } }

        private static Color g987_Y_LabelColor { get { throw new NotSupportedException("TMCISOLanguageBase.g987_Y_LabelColor: hidden constant, not available."); } }

        private static Color g987_X_LabelColor { get { throw new NotSupportedException("TMCISOLanguageBase.g987_X_LabelColor: hidden constant, not available."); } }

        private static Color g987_ZES_LabelColor { get { throw new NotSupportedException("TMCISOLanguageBase.g987_ZES_LabelColor: hidden constant, not available."); } }

        #endregion
    }
}
