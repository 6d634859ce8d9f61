/*
 * Builds the hover tooltip for the program text editor: it maps the mouse position to a document
 * offset and then picks tooltip content from a fixed chain of sources. Editor errors and analyzer
 * exceptions whose ranges cover the offset are joined into one message. When nothing matched and
 * IsDisplayingElements is set, the chain goes on to a single error, then a tool form for a tool
 * call, then a calculator variable's value, and last a pending interpreter exception. Each stage
 * runs only while the mouse event is still unhandled, and every stage that shows a tooltip stores
 * it in the shared m_ToolTip field.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.DNCLib.Part.Data;
using Obnotec.EventLogger;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace ISOTextEditor {
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        /// <summary>
        /// Handles a mouse hover over a TextEditor. Any exception thrown inside, such as a variable
        /// code that does not parse as a number, is caught and logged, and no tooltip is shown.
        /// </summary>
        private void TextEditor_OnMouseHover(object _Sender, MouseEventArgs _E) {
            try {
                var textEditor = _Sender as TextEditor;
                if (textEditor != null) {
                    // A tooltip is built only while m_ToolTip is null, so a hover that arrives
                    // while one is still referenced does nothing here.
                    if (m_ToolTip == null) {
                        // GetPositionFromPoint returns null when the point is not over text, and
                        // then no tooltip is shown.
                        var position = textEditor.GetPositionFromPoint(_E.GetPosition(textEditor));
                        if (position != null) {
                            TextLocation loc = position.Value.Location;
                            // The offset counts characters from the start of the document, and
                            // every range check below compares against this value.
                            var offset = textEditor.Document.GetOffset(loc);
                            string message = string.Empty;
                            // Gathers every non-translation error whose half-open range [OffSet,
                            // OffSet + Length) holds the offset. For example, an error at 10 with
                            // length 3 matches offsets 10, 11 and 12 but not 13. Each matching
                            // error adds one line to the message.
                            foreach (var error in this.Errors) {
                                if (!error.IsTranslationError) {
                                    if (error.OffSet <= offset) {
                                        if ((error.OffSet + error.Length) > offset) {
                                            message += error.ToString(true, false) + Environment.NewLine;
                                        }
                                    }
                                }
                            }
                            // The hover state carries the hovered editor so the lookup below can
                            // find the matching entry in Editors.
                            HoverState hoverState = new() { textEditor = textEditor };
                            EditorContext lastResult = new();
                            // When no entry matches, the analyzer exceptions, tool lookup and
                            // variable lookup are all skipped, and only the error stages can
                            // produce a tooltip.
                            lastResult.editor = Editors.FirstOrDefault(hoverState.IsTextEditor);
                            if (lastResult.editor != null) {
                                if (lastResult.editor.analysisResult != null) {
                                    // Each analyzer exception has its covered range worked out in
                                    // turn, and every exception that covers the offset adds a line
                                    // to the shared message.
                                    foreach (ISOAnalyzerException exception in lastResult.editor.analysisResult.Exceptions) {
                                        // Both bounds start at int.MaxValue, so an exception with
                                        // neither a token nor a function block gets an empty range
                                        // and never matches.
                                        int exceptionOffSet = int.MaxValue;
                                        int exceptionTo = int.MaxValue;
                                        if (exception.Token != null) {
                                            exceptionOffSet = Convert.ToInt32(exception.Token.OffSet);
                                            // A token with a ToCode part and a ToOffSet other than
                                            // -1 spans up to the end of that part. For example,
                                            // OffSet 10 with ToCode "X5" at ToOffSet 20 gives the
                                            // range [10, 22). Otherwise the range ends after the
                                            // token's own Code.
                                            if ((exception.Token.ToCode != null) && (Convert.ToInt32(exception.Token.ToOffSet) != -1)) {
                                                exceptionTo = Convert.ToInt32(exception.Token.ToOffSet) + exception.Token.ToCode.Length;
                                            } else {
                                                exceptionTo = Convert.ToInt32(exception.Token.OffSet) + exception.Token.Code.Length;
                                            }
                                        } else if (exception.FunctionBlock != null) {
                                            // Without a token, the function block's own start and
                                            // end give the range.
                                            exceptionOffSet = Convert.ToInt32(exception.FunctionBlock.OffSet);
                                            exceptionTo = Convert.ToInt32(exception.FunctionBlock.To);
                                        }
                                        if ((exceptionOffSet <= offset)&&(exceptionTo> offset)) {
                                            // The description is joined directly to the inner
                                            // exception's message, with no separator between them.
                                            string lException = exception.Exception.Description;
                                            if (exception.Exception.InnerException != null) {
                                                lException += exception.Exception.InnerException.Message;
                                            }
                                            message += lException + Environment.NewLine;
                                        }
                                    }
                                }
                            }
                            // At least one matching error or exception produces a tooltip listing
                            // all of them.
                            if (!string.IsNullOrEmpty(message)) {
                                // Strips the trailing Environment.NewLine, which is two characters
                                // on Windows, where WPF runs.
                                message = message.Remove(message.Length - 2);
                                m_ToolTip = new();
                                m_ToolTip.PlacementTarget = textEditor;
                                var lToolTip = m_ToolTip;
                                var lTextBlock = new TextBlock();
                                lTextBlock.Text = message;
                                lTextBlock.TextWrapping = TextWrapping.Wrap;
                                lToolTip.Content = lTextBlock;
                                m_ToolTip.IsOpen = true;
                                // Marking the event handled stops every later stage from replacing
                                // this tooltip.
                                _E.Handled = true;
                            }
                            if (!_E.Handled) {
                                if (IsDisplayingElements) {
                                    // Shows only the first matching non-translation error, using
                                    // the same half-open range test as above, and then stops.
                                    foreach (var error in this.Errors) {
                                        if (!error.IsTranslationError) {
                                            if (error.OffSet <= offset) {
                                                if ((error.OffSet + error.Length) > offset) {
                                                    m_ToolTip = new();
                                                    m_ToolTip.PlacementTarget = textEditor;
                                                    var lToolTip = m_ToolTip;
                                                    var lTextBlock = new TextBlock();
                                                    lTextBlock.Text = error.ToString(true, false);
                                                    lTextBlock.TextWrapping = TextWrapping.Wrap;
                                                    lToolTip.Content = lTextBlock;
                                                    m_ToolTip.IsOpen = true;
                                                    _E.Handled = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The remaining stages run only while display of elements is enabled.
                            // They try, in order, a tool form and then a calculator variable
                            // value, and fall back to a pending interpreter exception.
                            if (!_E.Handled) {
                                if (IsDisplayingElements) {
                                    // Holds the text of the first interpreter exception that
                                    // covers the offset. It is either passed into the tool form or
                                    // shown on its own at the end.
                                    string variableValue = "";
                                    if (lastResult.editor?.analysisResult != null) {
                                        // Uses the same range rules as the analyzer exceptions,
                                        // but keeps only the first match instead of joining them
                                        // all.
                                        foreach (ISOAnalyzerException exception in lastResult.editor.analysisResult.InterpreterExceptions) {
                                            int exceptionOffSet = int.MaxValue;
                                            int exceptionTo = int.MaxValue;
                                            if (exception.Token != null) {
                                                exceptionOffSet = Convert.ToInt32(exception.Token.OffSet);
                                                if ((exception.Token.ToCode != null) && (Convert.ToInt32(exception.Token.ToOffSet) != -1)) {
                                                    exceptionTo = Convert.ToInt32(exception.Token.ToOffSet) + exception.Token.ToCode.Length;
                                                } else {
                                                    exceptionTo = Convert.ToInt32(exception.Token.OffSet) + exception.Token.Code.Length;
                                                }
                                            } else if (exception.FunctionBlock != null) {
                                                exceptionOffSet = Convert.ToInt32(exception.FunctionBlock.OffSet);
                                                exceptionTo = Convert.ToInt32(exception.FunctionBlock.To);
                                            }
                                            if ((exceptionOffSet <= offset) && (exceptionTo > offset)) {
                                                string lException = exception.Exception.Description;
                                                if (exception.Exception.InnerException != null) {
                                                    lException += exception.Exception.InnerException.Message;
                                                }
                                                variableValue = lException;
                                                break;
                                            }
                                        }
                                    }
                                    if (lastResult.editor?.analysisResult?.AnalysisResult != null) {
                                        // Only functions that are IToolSetFunction are checked,
                                        // and the first one that resolves to a tool with a
                                        // geometry wins.
                                        foreach (IToolSetFunction tfunction in lastResult.editor.analysisResult.AnalysisResult.Select(r => r.Function).OfType<IToolSetFunction>()) {
                                            FunctionHoverState listTip = new() {
                                                Holder = lastResult,
                                                function = tfunction,
                                            };
                                            if (listTip.function.ToolFunctionalData != null) {
                                                // Only tool data set by a TypeA token is looked up
                                                // in the catalog.
                                                if (listTip.function.ToolFunctionalData.ToolFunctionalDataSetByTokenType == EnumTokenType.TypeA) {
                                                    int exceptionOffSet = int.MaxValue;
                                                    int exceptionTo = int.MaxValue;
                                                    // Token offsets are preferred when present. As with
                                                    // exceptions, a ToOffSetTokens other than -1 extends
                                                    // the range to ToOffSetTokens + ToCodeTokens, and
                                                    // otherwise the range ends at OffSetTokens +
                                                    // CodeTokens.
                                                    if (listTip.function.OffSetTokens != null) {
                                                        exceptionOffSet = Convert.ToInt32(listTip.function.OffSetTokens);
                                                        if ((listTip.function.ToOffSetTokens != null) && (Convert.ToInt32(listTip.function.ToOffSetTokens) != -1)) {
                                                            exceptionTo = Convert.ToInt32(listTip.function.ToOffSetTokens) + Convert.ToInt32(listTip.function.ToCodeTokens);
                                                        } else {
                                                            exceptionTo = Convert.ToInt32(listTip.function.OffSetTokens) + Convert.ToInt32(listTip.function.CodeTokens);
                                                        }
                                                    } else if (listTip.function.OffSet != null) {
                                                        // Without token offsets, the function's own OffSet
                                                        // and To give the range.
                                                        exceptionOffSet = Convert.ToInt32(listTip.function.OffSet);
                                                        exceptionTo = Convert.ToInt32(listTip.function.To);
                                                    }
                                                    if ((exceptionOffSet <= offset) && (exceptionTo > offset)) {
                                                        // Takes the first article from any catalog that
                                                        // holds a matching tool, then the first tool in that
                                                        // article that matches the function.
                                                        var article = (from p in IsocatalogCodemillingCatalog.ToolCatalogs from t in p.Articles select t).FirstOrDefault(listTip.HasMatchingTool);
                                                        var tool = article != null ? article.Tools.FirstOrDefault(listTip.MatchesToolFunction) : null;
                                                        if (tool != null) {
                                                            Geometry geometry = null;
                                                            // With an index, the geometry is picked by index
                                                            // matching. Without one, the first geometry whose
                                                            // description equals the Geometry resource string is
                                                            // used.
                                                            if (listTip.function.ToolFunctionalData.Index != null) {
                                                                geometry = tool.Geometries.FirstOrDefault(listTip.IsGeometryMatch);
                                                            } else {
                                                                geometry = tool.Geometries.FirstOrDefault<Geometry>(g => g.Description == Obnotec.DNCLib.Part.Kernel.Properties.Resources.Geometry);
                                                            }
                                                            // A tool without a suitable geometry produces no
                                                            // tooltip, and the loop moves on to the next
                                                            // function.
                                                            if (geometry != null) {
                                                                m_ToolTip = new();
                                                                m_ToolTip.PlacementTarget = textEditor;
                                                                // The same ProgrammingToolForm instance is reused as
                                                                // tooltip content, and its data context is replaced
                                                                // on each hover.
                                                                m_ToolTip.Content = ProgrammingToolForm;
                                                                // The pending interpreter exception text goes into
                                                                // the form. Clearing it afterwards keeps the final
                                                                // fallback from showing it a second time.
                                                                ProgrammingToolForm.DataContext = new ProgrammingToolFormEditor(article, tool, geometry, variableValue);
                                                                ProgrammingToolForm.UpdateLayout();
                                                                m_ToolTip.IsOpen = true;
                                                                _E.Handled = true;
                                                                variableValue = null;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // When no tool form was shown, the calculator variables in
                                        // the interpreter results are checked next.
                                        if (!_E.Handled) {
                                            foreach (InterpreterResult element in lastResult.editor.analysisResult.AnalysisResult.OfType<InterpreterResult>()) {
                                                foreach (CodeElement token in element.Elements.Where(DelegateCache.Cache.IsSpecialCodeElement)) {
                                                    if ((token.TokenType == EnumTokenType.CalculatorVariable) || (token.TokenType == EnumTokenType.CalculatorNamedVariable)) {
                                                        // Unlike the other range tests, the end is inclusive
                                                        // here. For example, a token at 10 with a
                                                        // four-character code matches offsets 10 through 14.
                                                        if ((offset >= Convert.ToInt32(token.OffSet)) && (offset <= (Convert.ToInt32(token.OffSet) + Convert.ToInt32(token.Code.Length)))) {
                                                            string lBracket = null;
                                                            double lValue = 0;
                                                            string name = "";
                                                            if (token.TokenType == EnumTokenType.CalculatorVariable) {
                                                                // The variable number is the token code without its
                                                                // first character, so a code whose remaining
                                                                // characters are 12 gives variable 12.
                                                                int variable = Convert.ToInt32(token.Code.Substring(1));
                                                                double lValue1 = element.OperationOutputCalculationResult.GetVariableValue(variable, 0, false, false);
                                                                // The registered variable name is preferred.
                                                                // Otherwise the name comes from the variable
                                                                // dictionary selected by the editor's interpreter
                                                                // variable names, if that dictionary holds the
                                                                // variable.
                                                                if (element.OperationOutputCalculationResult.VariableNames.ContainsKey(variable)) {
                                                                    name = element.OperationOutputCalculationResult.VariableNames[variable].Name;
                                                                } else {
                                                                    VariableValue lVVariable = element.OperationOutputCalculationResult.VariableDictionary[lastResult.editor.OperationInterpreter.VariablesNames].FindVariable(variable, null);
                                                                    if (lVVariable != null) {
                                                                        name = lVVariable.ToString();
                                                                    }
                                                                }
                                                                lBracket = token.Code;
                                                                lValue = lValue1;
                                                            } else if (token.TokenType == EnumTokenType.CalculatorNamedVariable) {
                                                                lBracket = token.Code;
                                                                // Double and single quotes in the code are each
                                                                // replaced by an ampersand before the named value is
                                                                // looked up.
                                                                lValue = element.OperationOutputCalculationResult.GetNamedVariableValue(lBracket.Replace("\"", "&").Replace("'", "&"));
                                                            }
                                                            // lBracket is set for both token kinds, so every
                                                            // matching variable token produces a tooltip.
                                                            if (lBracket != null) {
                                                                m_ToolTip = new();
                                                                m_ToolTip.PlacementTarget = textEditor;
                                                                // The token code and its value are passed as the
                                                                // format arguments of the VariableValue resource,
                                                                // and any name is added on its own line.
                                                                string text = string.Format(Localization.Resources.VariableValue, lBracket, lValue);
                                                                if (!string.IsNullOrEmpty(name)) {
                                                                    text += Environment.NewLine + name;
                                                                }
                                                                var lToolTip = m_ToolTip;
                                                                var lTextBlock = new TextBlock();
                                                                lTextBlock.Text = text;
                                                                // This text block does not wrap text, unlike the
                                                                // other text tooltips.
                                                                lToolTip.Content = lTextBlock;
                                                                m_ToolTip.IsOpen = true;
                                                                _E.Handled = true;
                                                                variableValue = null;
                                                                // Clearing variableValue keeps the fallback from
                                                                // replacing this tooltip. The break ends the token
                                                                // loop, and the check below ends the result loop.
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (_E.Handled) {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Runs only when an interpreter exception matched and neither
                                    // the tool form nor a variable tooltip used it. It then shows
                                    // the exception text alone.
                                    if (!string.IsNullOrEmpty(variableValue)) {
                                        m_ToolTip = new();
                                        m_ToolTip.PlacementTarget = textEditor;
                                        var lToolTip = m_ToolTip;
                                        var lTextBlock = new TextBlock();
                                        lTextBlock.Text = variableValue;
                                        lTextBlock.TextWrapping = TextWrapping.Wrap;
                                        lToolTip.Content = lTextBlock;
                                        m_ToolTip.IsOpen = true;
                                        _E.Handled = true;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception Ex) {
                // Failures are logged through the shared event logger instead of being passed on
                // to the WPF event system.
                EventLogger.GetInstance().AddEntry(Ex, 10, System.Diagnostics.EventLogEntryType.Error, 31);
            }
        }
    }
}
