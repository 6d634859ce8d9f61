using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Antlr4.Runtime;
using ExpressionInterpreter.Exceptions;
using ExpressionInterpreter.Results;

namespace ExpressionInterpreter
{
    public class ExpressionManager
    {
        /// <summary>
        /// Opening and closing marks of a computed variable number, as in #[...].
        /// </summary>
        public const char BEGIN_EXPRESSION = '[';
        public const char END_EXPRESSION = ']';
        /// <summary>
        /// Mark in front of a variable number (#12); variables are replaced by their values before
        /// the text is interpreted.
        /// </summary>
        public const string VARIABLE_BEGIN_MARK = "#";
        /// <summary>
        /// A variable reference: the mark followed by its number, e.g. "#12" or "# 12".
        /// </summary>
        public const string RegexVariableValue = @"#\s*\d+";

        /// <summary>
        /// Holds the terms from the last successful Interpret call; it stays null until the first
        /// one succeeds.
        /// </summary>
        static ReadOnlyCollection<object> s_LastTerms;
        //Lexer and parser listeners
        static readonly MacroBErrorListener<int> s_LexerErrorListener = new MacroBErrorListener<int>();
        static readonly MacroBErrorListener<IToken> s_ParserErrorListener = new MacroBErrorListener<IToken>();
       
        /// <summary>
        /// Reads the static listeners, which Parse never attaches, so this returns only what those
        /// listeners hold and not the errors of any particular parse.
        /// </summary>
        public static IReadOnlyList<SyntaxError> GetErrors()
        {
            var errors = new List<SyntaxError>();
            errors.AddRange(s_LexerErrorListener.Errors);
            errors.AddRange(s_ParserErrorListener.Errors);

            return new ReadOnlyCollection<SyntaxError>(errors);
        }

        /// <summary>
        /// Throws if called before any Interpret call has reached a tree, because the
        /// ReadOnlyCollection constructor rejects null.
        /// </summary>
        public static IReadOnlyList<object> GetLastTerms()
        {
            return new ReadOnlyCollection<object>(s_LastTerms);
        }

        private static ExpressionParseResult Parse(string _Input, bool _BuildParseTree = true)
        {
            MacroBLexer             lexer     = new MacroBLexer(CharStreams.fromstring(_Input));
            MacroBParser            parser    = new MacroBParser(new CommonTokenStream(lexer)) { BuildParseTree = _BuildParseTree };
            // Fresh listeners for each call keep errors from one input out of the result of
            // another.
            MacroBErrorListener<int>    lExceptionlistener = new MacroBErrorListener<int>();
            MacroBErrorListener<IToken>  pExceptionlistener = new MacroBErrorListener<IToken>();

            try
            {
                lexer.AddErrorListener(lExceptionlistener);
                parser.AddErrorListener(pExceptionlistener);

                //Parse The context File
                MacroBParser.FileContext result = parser.file();

                //Collect Errors
                List<SyntaxError> errors = new List<SyntaxError>();
                errors.AddRange(lExceptionlistener.Errors);
                errors.AddRange(pExceptionlistener.Errors);

                return new ExpressionParseResult(result, errors);
            }
            catch (Exception)
            {
                var errors = new List<SyntaxError>();
                errors.Add(new SyntaxError(0, "Parse Error"));
                return new ExpressionParseResult(null, errors);
            }
            finally
            {
                // Detaching the listeners in finally runs on both the success and the failure
                // path.
                if (lexer != null)
                {
                    lexer.RemoveErrorListener(lExceptionlistener);
                }
                if (parser != null)
                {
                    parser.RemoveErrorListener(pExceptionlistener);
                }
            }
        }

        public static ExpressionSyntaxResult IsSyntaxValid(string _Input)
        {
            try
            {
                //Parse the expression in a non visitable format, faster
                var result = Parse(_Input, false);
                
                return new ExpressionSyntaxResult(new List<SyntaxError>(result.Errors));
            }
            catch (Exception)
            {
                return new ExpressionSyntaxResult(new List<SyntaxError> { new SyntaxError(0, "Parse Error") });
            }
        }

        /// <summary>
        /// The visitor yields a boxed double (or null); it is converted to the asked type, e.g. int
        /// for a variable number, instead of being unboxed as that type.
        /// </summary>
        private static T ConvertResult<T>(object _Value)
        {
            if (_Value == null || _Value is T)
                return (T)_Value;

            return (T)Convert.ChangeType(_Value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public static ExpressionInterpretResult<T> Interpret<T>(string _Input)
        {
            var q = new ExpressionVisitor();
            try
            {
                //Parse the expression
                var result = Parse(_Input);

                if (result.Tree != null)
                {
                    //Visit the initial node
                    var r = q.Visit(result.Tree.GetChild(0));

                    s_LastTerms = q.Terms;

                    //Return the result of the evaluation and the errors
                    return new ExpressionInterpretResult<T>(new List<SyntaxError>(result.Errors), ConvertResult<T>(r));
                }
                else
                {
                    return new ExpressionInterpretResult<T>(new List<SyntaxError>(result.Errors), default);
                }
            }
            catch (Exception)
            {
                var errors = new List<SyntaxError>(new List<SyntaxError> { new SyntaxError(0, "Parse Error") });

                return new ExpressionInterpretResult<T>(errors, default);
            }
        }
    }
}
