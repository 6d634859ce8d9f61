/*
 * Rewrites tool numbers in each channel's program text from a list of original-to-new mappings,
 * then reloads every document's drawing. For each channel in the analyzer results, reflection
 * finds the tool-attributed FunctionParameter properties of each interpreted function. Each
 * matching number is spliced into a StringBuilder copy of that channel's text at the token's
 * position. Constant tool parameters are never rewritten; a warning listing the line's code
 * elements is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.Infrastructure.Tools;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Views.Tools.ToolNumberEdition;
using System.Linq;
using System.Windows;
using ISOTextEditor;
using ISOTextEditor.Data;
using System.Text;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        public void ChangeToolNumber(List<ToolNumberModification> _ToolNumberModifications)
        {
            foreach (KeyValuePair<int, List<IsoAnalyzerResult>> resultsByLine in DocumentManager.Instance.IsoAnalyzerResults)
            {
                // Offset holds the total length change from replacements already made in this
                // channel's text, so later token indices from the analysis still land correctly;
                // it restarts per channel because each channel has its own text.
                int offset = 0;
                // The editor whose channel equals the results key receives the rewritten text.
                ProgramEditor editor = DocumentManager.Instance.TISDocuments.FirstOrDefault(doc => doc.Channel == resultsByLine.Key);
                // With channel catalogs, only the catalog holding the first modification's tool
                // article decides the channel, and other channels are skipped; with no catalog
                // found, the channel is processed.
                if (DocumentManager.Instance.Machine.HasChannelCatalogs)
                {
                    if (_ToolNumberModifications.Count > 0)
                    {
                        var article = _ToolNumberModifications[0].Tool.Article;
                        ToolCatalog catalog = ToolManager.Instance.ToolCatalog.FirstOrDefault(cat => cat.Articles.Contains(article));
                        if (catalog != null && catalog.Channel != resultsByLine.Key)
                            continue;
                    }
                }

                // Edits go to a copy, so token indices from the analysis refer to the unchanged
                // editor text plus the running offset.
                StringBuilder _Text = new StringBuilder(editor.ProgramEditor.Text);
                foreach (IsoAnalyzerResult result in resultsByLine.Value)
                {
                    foreach (IInterpreterResult interpreterResult in result.InterpreterResults)
                    {
                        // Function types expose their parameters as properties, so reflection is
                        // used to find every parameter that carries a tool attribute.
                        var properties = interpreterResult.Function.GetType().GetProperties();
                        for (int i = 0; i < properties.Length; i++)
                        {
                            var prop = properties[i];
                            if (prop.PropertyType == typeof(FunctionParameter))
                            {
                                IEnumerable<FunctionParameterAttribute> attributes = prop.GetCustomAttributes<FunctionParameterAttribute>(false).Cast<FunctionParameterAttribute>();
                                foreach (FunctionParameterAttribute attribute in attributes)
                                {
                                    if (attribute is FunctionParameterToolAttribute)
                                    {
                                        FunctionParameter fParameter = (FunctionParameter)prop.GetValue(interpreterResult.Function, null);
                                        if (fParameter != null)
                                        {
                                            if (!(fParameter is FunctionParameterConstant))
                                            {
                                                dynamic value = fParameter.Value;
                                                // For a tool-timer parameter the value is indexed,
                                                // with the tool number at 0 and the correction at 1;
                                                // otherwise the value is the tool number itself.
                                                int oldToolNumber = (attribute is FunctionParameterToolTimerAttribute) ? value[0] : value;
                                                // -1 marks a parameter with no correction, so the
                                                // new number is written as is.
                                                int correction = (attribute is FunctionParameterToolTimerAttribute) ? value[1] : -1;

                                                // Tools with no mapping for their old number are
                                                // left untouched.
                                                ToolNumberModification modif = _ToolNumberModifications.FirstOrDefault(mod => mod.OriginalValue == oldToolNumber);

                                                if (modif == null)
                                                    continue;

                                                // Skips a parameter whose code element is not found
                                                // among its function line's elements, since its
                                                // token position could not be used.
                                                CodeElement codeElement = interpreterResult.Function.CodeElementLine.CodeElements.FirstOrDefault(co => co == fParameter.CodeElement);

                                                if (codeElement == null)
                                                    continue;

                                                int tokenIndex = codeElement.Token.Index;
                                                int tokenLenght = codeElement.Token.Length;
                                                // A timer tool is written as number times 100 plus
                                                // correction, e.g. new tool 12 with correction 3
                                                // gives 1203.
                                                int newToolNumber = correction >= 0 ? modif.NewValue * 100 + correction : modif.NewValue;
                                                string newToolText = newToolNumber.ToString();
                                                // E.g. token "5" at index 40 with offset 0 replaced
                                                // by "12": one character removed, two inserted, and
                                                // offset becomes 1 for later tokens.
                                                _Text.Remove(tokenIndex + offset, tokenLenght);
                                                _Text.Insert(tokenIndex + offset, newToolText);
                                                offset = offset + (newToolText.Length - tokenLenght);
                                                // Continue bypasses the constant-parameter warning
                                                // below.
                                                continue;
                                            }
                                        }
                                        // A null parameter also reaches here but shows nothing;
                                        // only constant parameters warn.
                                        if (fParameter is FunctionParameterConstant)
                                        {
                                            string pointValue = TISExceptionLocalizer.Instance.GetContent(51337);
                                            string pMessage = "";
                                            foreach (CodeElement codeElement in interpreterResult.Function.CodeElementLine.CodeElements)
                                            {
                                                pMessage += "\n" + codeElement.ToString();
                                            }
                                            pointValue += pMessage;
                                            MessageBox.Show(pointValue, "",
                                                MessageBoxButton.OK, MessageBoxImage.Warning);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The whole rewritten text is written back in one replacing call per channel.
                editor.SetPropertyValues(_Text.ToString(), isReplaceText: true);
            }

            // Every document is refreshed, including skipped channels; tool info is read from the
            // reinitialized interpreter, so it comes after setting the program and reinitializing.
            foreach (ProgramEditor editor in DocumentManager.Instance.TISDocuments)
            {
                string _Machine = editor.MachineName;
                editor.Drawing.SetProgram(editor.ProgramEditor.Text);
                editor.ReInitializeInterpreter(editor.Drawing.Interpreter);
                editor.Drawing.Plot.SetTool(editor.GetToolInfo(_Machine, editor.Drawing.Interpreter));
            }
        }
    }
}
