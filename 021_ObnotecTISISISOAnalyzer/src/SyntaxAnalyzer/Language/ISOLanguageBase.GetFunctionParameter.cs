/*
 * Turns one parsed code element into a typed function parameter and exposes the language's machine
 * definition and function tables. GetFunctionParameter picks the parameter kind from the element's
 * token type and text: a constant converted to T, an operation string, or a numbered variable
 * reference. Conversion failures are either recorded in the shared m_SintaxExceptions collection
 * or quietly produce an empty parameter. InitializeMachineDefinition stores the definition in
 * m_MachineDefinition, and the two getters hand out the stored function dictionaries.
 */
#region References
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
#endregion References

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
    {
    public abstract partial class ISOLanguageBase : ILanguage
        {

        #region Protected methods
        /// <summary>
        /// Falls back to an empty FunctionParameter (key only) when the value is null, its text is
        /// empty, or no branch matches.
        /// </summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(string _Key, CodeElement _CodeElement)
            {
            if (_CodeElement.Value.Value != null && !String.IsNullOrEmpty(_CodeElement.Value.Value.ToString()))
                {
                // Variable and V calls skip constant conversion, because their text names a
                // variable rather than holding a value. Expressions and "!=" / "!> " comparisons
                // skip it too, because their text is handled below.
                if (_CodeElement.Token().TokenType != EnumTokenType.ParameterCall_Variable)
                    if (_CodeElement.Token().TokenType != EnumTokenType.ParameterCall_V)
                    if (_CodeElement.Token().TokenType != EnumTokenType.ParameterCall_Expression)
                    if (_CodeElement.Token().TokenType != EnumTokenType.Parameter_Operation ||
                        !(_CodeElement.Value.Value.ToString().StartsWith("!=") ||
                          _CodeElement.Value.Value.ToString().StartsWith("!> ")))
                        try
                            {
                            FunctionParameter<T> l_fpParameter = null;
                            try
                                {
                                // Tries the culture-independent parse first, so a text like "1.5"
                                // reads as one and a half whatever the machine's locale.
                                l_fpParameter =
                                    new FunctionParameter<T>(_Key, (T)
                                    Convert.ChangeType(_CodeElement.Value.Value.ToString(), typeof(T),
                                    System.Globalization.CultureInfo.InvariantCulture), _CodeElement);
                                }
                            catch (FormatException)
                                {
                                // A FormatException from the invariant parse gets one retry with
                                // the current culture; if that also throws FormatException, the
                                // outer catch reports it.
                                l_fpParameter =
                                    new FunctionParameter<T>(_Key,
                                    (T)Convert.ChangeType(_CodeElement.Value.Value.ToString(), typeof(T)), _CodeElement);
                                }
                            return l_fpParameter;
                            }
                        catch (Exception l_SyntaxException)
                            {
                            // Other conversion errors, such as a cast or overflow failure, yield
                            // an empty parameter without recording any syntax error.
                            if (!(l_SyntaxException is FormatException))
                                return new FunctionParameter<T>(_Key);
                            // The error carries the element's token so the message can point at
                            // the offending source, and it is collected rather than thrown, so
                            // analysis continues.
                            SyntaxException l_SintaxException = new SyntaxException("TISIS_SYNTAX_ERROR_MESSAGE_NO_SUCH_METHOD");
                            l_SintaxException.AddToken(_CodeElement.ForteToken());
                            m_SintaxExceptions.Exceptions.Add(l_SintaxException);
                            return new FunctionParameter<T>(_Key);
                            }

                if (_CodeElement.Token().TokenType == EnumTokenType.ParameterCall_Expression)
                    {
                    // Braces in the expression text become parentheses, so "{A+B}" is stored as
                    // "(A+B)".
                    return new OperationParameter<T>(_Key,
                        _CodeElement.Value.Value.ToString().Replace("{", "(").Replace("}", ")"), _CodeElement);
                    }

                if (_CodeElement.Token().TokenType == EnumTokenType.Parameter_Operation)
                    {
                    if (_CodeElement.Value.Value.ToString().StartsWith("!=") ||
                        _CodeElement.Value.Value.ToString().StartsWith("!> "))
                        {
                        // Wraps the whole comparison in parentheses, so "!=5" becomes "(!=5)".
                        String l_sValue = _CodeElement.Value.Value.ToString();
                        l_sValue = l_sValue.Insert(0, "(");
                        l_sValue = l_sValue.Insert(l_sValue.Length, ")");
                        _CodeElement.Token().TokenType = EnumTokenType.Parameter_Operation;
                        return new OperationParameter<T>(_Key, l_sValue, _CodeElement);
                        }
                    }

                // Reached only for Variable and V calls; dropping the first character leaves the
                // entity number, so a one-character prefix followed by "12" gives entity 12, and
                // non-numeric text falls through to the empty parameter.
                int l_iEntity; 
                if (Int32.TryParse(_CodeElement.Value.Value.ToString().Substring(1), out l_iEntity)) 
                    return new VariableParameter<T>(_Key, l_iEntity, _CodeElement);
                }
            return new FunctionParameter<T>(_Key);
            }
        #endregion Protected methods
        #region Public methods
        /// <summary>
        /// Only stores the reference.
        /// </summary>
        public void InitializeMachineDefinition(MachineDefinition _MachineDefinition)
            {
            m_MachineDefinition = _MachineDefinition;
            }

        /// <summary>
        /// Returns the stored dictionary itself, so callers see and share any later changes to it.
        /// </summary>
        public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> GetMainFunctions()
            {
            return functionsByContext;
            }

        public IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> GetAuxFunctions()
            {
            return auxFunctions;
            }
        #endregion Public methods
        }
    }
