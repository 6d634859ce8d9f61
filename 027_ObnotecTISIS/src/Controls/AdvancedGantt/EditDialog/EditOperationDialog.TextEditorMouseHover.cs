/*
 * Shows a tooltip when the mouse rests over text in an AvalonEdit editor of EditOperationDialog,
 * searching several diagnostic sources in a fixed order and stopping at the first one whose
 * character range contains the hovered offset. The mouse point is turned into a document offset
 * and checked, in order, against programEditor's validation errors, its change-validation errors,
 * the analyzer's errors and warnings, and finally tool-set function results. A match in that last
 * source shows ToolInfoControl bound to the catalog article, tool and geometry. The hoverToolTip
 * field is shared state: the handler only searches while it is null, and it sets the field to the
 * tooltip it opens.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ISOTextEditor.Errors;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationDialog :
        TISISWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Hover handler for the program editor. A hit marks the event handled and leaves the
        /// opened tooltip in hoverToolTip; with no hit, the event stays unhandled and hoverToolTip
        /// stays null.
        /// </summary>
        private void TextEditor_OnMouseHover(object _Sender, MouseEventArgs _E)
        {
            try
            {
                // The cast uses as, so a sender that is not a TextEditor is ignored instead of
                // throwing.
                var _AvalonEditor = _Sender as TextEditor;
                if (_AvalonEditor != null)
                {
                    // While hoverToolTip still refers to an earlier tooltip, the handler does
                    // nothing. A new tooltip can only appear after that field is set back to null.
                    if (hoverToolTip == null)
                    {
                        // The mouse point is relative to the visible TextView, so adding
                        // ScrollOffset turns it into document visual coordinates. GetPositionFloor
                        // then returns the text position at that point, or null when no line is
                        // there, such as below the last line.
                        var _Position = _AvalonEditor.TextArea.TextView.GetPositionFloor(_E.GetPosition(_AvalonEditor.TextArea.TextView) + _AvalonEditor.TextArea.TextView.ScrollOffset);
                        if (_Position != null)
                        {
                            var _TextLocation = _Position.Value.Location;
                            // Despite its name, _Line holds a character offset into the whole
                            // document, computed from the line and column of the position. Every
                            // range test below compares against this offset.
                            var _Line = _AvalonEditor.Document.GetOffset(_TextLocation);
                            // Validation errors are searched first. The first one containing the
                            // offset wins, and the break ends the loop.
                            foreach (ErrorBase _ErrorLine in programEditor.ValidationErrors)
                            {
                                // Errors whose anchor is deleted are skipped. The range is
                                // half-open: an anchor at Offset 10 with Length 4 covers offsets
                                // 10 to 13, so a hover at offset 14 misses it.
                                if (!_ErrorLine.Anchor.IsDeleted)
                                    if (_ErrorLine.Anchor.Offset <= _Line)
                                        if (_ErrorLine.Anchor.Offset + _ErrorLine.Length > _Line)
                                        {
                                            // The tooltip is placed relative to the editor, and
                                            // the wrapping TextBlock keeps long descriptions from
                                            // running off as one line.
                                            hoverToolTip = new ToolTip();
                                            hoverToolTip.PlacementTarget = _AvalonEditor;

                                            TextBlock _TextBlock = new TextBlock();
                                            _TextBlock.Text = Localizer.Str(_ErrorLine.Description, true);
                                            _TextBlock.TextWrapping = TextWrapping.Wrap;

                                            hoverToolTip.Content = _TextBlock;

                                            hoverToolTip.IsOpen = true;
                                            // Setting Handled stops further handling of the event
                                            // and also tells the check before the analyzer search
                                            // that a tooltip is already open.
                                            _E.Handled = true;
                                            break;
                                        }
                            }

                            // Change-validation errors are only searched when no validation error
                            // matched, using the same half-open anchor test.
                            if (hoverToolTip == null)
                            foreach (ErrorBase _ErrorLine in programEditor.ChangeValidationErrors)
                            {
                                if (!_ErrorLine.Anchor.IsDeleted)
                                    if (_ErrorLine.Anchor.Offset <= _Line)
                                        if (_ErrorLine.Anchor.Offset + _ErrorLine.Length > _Line)
                                        {
                                            hoverToolTip = new ToolTip();
                                            hoverToolTip.PlacementTarget = _AvalonEditor;

                                            TextBlock _Textblock = new TextBlock();
                                            _Textblock.Text = Localizer.Str(_ErrorLine.Description, true);
                                            _Textblock.TextWrapping = TextWrapping.Wrap;

                                            hoverToolTip.Content = _Textblock;

                                            hoverToolTip.IsOpen = true;
                                            _E.Handled = true;
                                            break;
                                        }
                            }

                            // Analyzer results are consulted only when neither editor error list
                            // produced a tooltip.
                            if (!_E.Handled)
                            {
                                if (programEditor != null)
                                    if (programEditor.CodeAnalyzeResult != null)
                                    {
                                        foreach (ISOAnalyzerException _Error in programEditor.CodeAnalyzeResult.Errors)
                                        {
                                            // Begin and End default to the full int range. An
                                            // entry with neither Source nor CADError therefore
                                            // covers every offset and matches wherever the mouse
                                            // rests.
                                            int _Begin = int.MinValue, _End = int.MaxValue;
                                            if (_Error.Source != null)
                                            {
                                                // With a Source, the range starts at the command
                                                // code. It ends after the composed command code when
                                                // one exists and its Index is not 32, and otherwise
                                                // after the command code itself. Example: a
                                                // CommandCode at Index 20 with Length 3 and no
                                                // composed code gives 20 to 23, which matches
                                                // offsets 20, 21 and 22.
                                                _Begin = _Error.Source.CommandCode.Index;
                                                if (_Error.Source.ComposedCommandCode != null && _Error.Source.ComposedCommandCode.Index != 32)
                                                {
                                                    _End = _Error.Source.ComposedCommandCode.Index + _Error.Source.ComposedCommandCode.Length;
                                                }
                                                else
                                                    _End = _Error.Source.CommandCode.Index + _Error.Source.CommandCode.Length;
                                            }
                                            else if (_Error.CADError != null)
                                            {
                                                // Without a Source, the CAD error's Index and
                                                // EndIndex bound the range, with EndIndex exclusive
                                                // by the test below.
                                                _Begin = _Error.CADError.Index;
                                                _End = _Error.CADError.EndIndex;
                                            }
                                            if (_Begin <= _Line && _End > _Line)
                                            {
                                                hoverToolTip = new ToolTip();
                                                hoverToolTip.PlacementTarget = _AvalonEditor;
                                                string _TipText = Localizer.Str(_Error.Description, true);
                                                // Only errors append Details, joined directly with
                                                // no separator. Warning tooltips show the
                                                // description alone.
                                                if (_Error.Details != null)
                                                {
                                                    _TipText = string.Concat(_TipText, _Error.Details);
                                                }
                                                TextBlock _TextBlock = new TextBlock();
                                                _TextBlock.Text = _TipText;
                                                _TextBlock.TextWrapping = TextWrapping.Wrap;

                                                hoverToolTip.Content = _TextBlock;

                                                hoverToolTip.IsOpen = true;
                                                _E.Handled = true;
                                                break;
                                            }
                                        }
                                        // Warnings use the same range rules as errors. This loop
                                        // only runs when no error tooltip has opened.
                                        if (hoverToolTip == null)
                                        foreach (ISOAnalyzerException _Error in programEditor.CodeAnalyzeResult.Warnings)
                                        {
                                            // Same defaults as for errors: a warning with neither
                                            // Source nor CADError matches any offset.
                                            int _Begin = int.MinValue, _End = int.MaxValue;
                                            if (_Error.Source != null)
                                            {
                                                _Begin = _Error.Source.CommandCode.Index;
                                                if (_Error.Source.ComposedCommandCode != null && _Error.Source.ComposedCommandCode.Index != 32)
                                                {
                                                    _End = _Error.Source.ComposedCommandCode.Index + _Error.Source.ComposedCommandCode.Length;
                                                }
                                                else
                                                    _End = _Error.Source.CommandCode.Index + _Error.Source.CommandCode.Length;
                                            }
                                            else if (_Error.CADError != null)
                                            {
                                                _Begin = _Error.CADError.Index;
                                                _End = _Error.CADError.EndIndex;
                                            }
                                            if (_Begin <= _Line && _End > _Line)
                                            {
                                                hoverToolTip = new ToolTip();
                                                hoverToolTip.PlacementTarget = _AvalonEditor;

                                                TextBlock _TextBlock = new TextBlock();
                                                _TextBlock.Text = Localizer.Str(_Error.Description, true);
                                                _TextBlock.TextWrapping = TextWrapping.Wrap;

                                                hoverToolTip.Content = _TextBlock;

                                                hoverToolTip.IsOpen = true;
                                                _E.Handled = true;
                                                break;
                                            }
                                        }
                                    }

                                // Tool information is the last source and is only searched when no
                                // error or warning tooltip opened. The null checks are repeated
                                // because this block sits outside the earlier CodeAnalyzeResult
                                // check.
                                if (hoverToolTip == null && programEditor != null && programEditor.CodeAnalyzeResult != null && programEditor.CodeAnalyzeResult.Results != null)
                                {
                                    // Each result's Function is kept only when it implements
                                    // IToolSetFunction; OfType also drops null functions.
                                    foreach (var _Result in programEditor.CodeAnalyzeResult.Results.Select(_PResult => _PResult.Function).OfType<IToolSetFunction>())
                                    {
                                        // Ranges are derived exactly as for errors and warnings,
                                        // including the full-range default.
                                        int _Begin = int.MinValue, _End = int.MaxValue;
                                        if (_Result.Source != null)
                                        {
                                            _Begin = _Result.Source.CommandCode.Index;
                                            if (_Result.Source.ComposedCommandCode != null && _Result.Source.ComposedCommandCode.Index != 32)
                                            {
                                                _End = _Result.Source.ComposedCommandCode.Index + _Result.Source.ComposedCommandCode.Length;
                                            }
                                            else
                                                _End = _Result.Source.CommandCode.Index + _Result.Source.CommandCode.Length;
                                        }
                                        else if (_Result.CADError != null)
                                        {
                                            _Begin = _Result.CADError.Index;
                                            _End = _Result.CADError.EndIndex;
                                        }
                                        if (_Begin <= _Line && _End > _Line)
                                        {
                                            // The articles of every tool catalog of the document's
                                            // part are flattened, and the first whose
                                            // ArticleNumber equals the result's ToolName is taken.
                                            // A range hit whose article, tool or geometry cannot
                                            // be found does not break the loop, so later results
                                            // are still tried.
                                            ToolArticle _Article = documentSource.Part.ToolCatalogs.SelectMany(_PCatalog => _PCatalog.ListArticles).FirstOrDefault(_PArticle => _PArticle.ArticleNumber == _Result.ToolName);
                                            if (_Article != null)
                                            {
                                                // Within that article, the tool is matched by
                                                // comparing its name with the result's Tool value.
                                                var _Tool = _Article.ListTools.FirstOrDefault(_PTool => _PTool.ToolName == _Result.Tool);
                                                if (_Tool != null)
                                                {
                                                    Obnotec.DNCLib.Part.Data.Geometry _Geometry = null;
                                                    // An explicit Channel selects the geometry with that
                                                    // ID. Without a Channel, the first geometry flagged
                                                    // Active is used.
                                                    if (_Result.Channel.HasValue)
                                                    {
                                                        _Geometry =
                                                            _Tool.ListGeometry.FirstOrDefault(
                                                                _PGeometry => _PGeometry.ID == _Result.Channel);
                                                    }
                                                    else
                                                    {
                                                        _Geometry =
                                                            _Tool.ListGeometry.FirstOrDefault(_PGeometry => _PGeometry.Active);
                                                    }
                                                    if (_Geometry != null)
                                                    {
                                                        hoverToolTip = new ToolTip();
                                                        hoverToolTip.PlacementTarget = _AvalonEditor;
                                                        // The same ToolInfoControl instance is reused as
                                                        // content for every tool tooltip. Its DataContext is
                                                        // replaced with a tuple of article, tool and
                                                        // geometry, and that tuple is what its bindings see.
                                                        hoverToolTip.Content = ToolInfoControl;
                                                        ToolInfoControl.DataContext = new Tuple<ToolArticle, Tool, Obnotec.DNCLib.Part.Data.Geometry>(_Article, _Tool, _Geometry);
                                                        hoverToolTip.IsOpen = true;
                                                        _E.Handled = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                // Any exception in the lookup is written through ProtectedInstanceHolder45.Write
                // with the event log name and values read from ResourceReader, and it is not
                // rethrown. A failing hover therefore shows no tooltip unless one had already
                // opened before the failure.
                ProtectedInstanceHolder45.Write(EventLogNameGetter.GetName(), _Exception, (short)ResourceReader.ReadInt32(51704), (EventLogEntryType)ResourceReader.ReadInt32(51708), ResourceReader.ReadInt32(51712));
            }
        }
    }
}
