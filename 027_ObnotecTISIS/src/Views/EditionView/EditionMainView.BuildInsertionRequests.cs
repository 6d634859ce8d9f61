/*
 * Builds a list with one insertion request per channel whose part id is among the generated ones
 * and that has at least one operation. Each request carries that channel's first operation, a
 * target editor, a text anchor and an insertion location. The caret of the host's active editor
 * fixes a reference line, and the nearest block lines before and after it bound a text range. In
 * the editor passed in, the request anchors at the caret. In any other channel editor, the
 * operations inside that range are either used directly or offered in a dialog so the user can
 * pick a target.
 */
using MindFusion.Diagramming;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.CodeCompletion;
using TISIS.ISOAnalyzer.Data;
using LanbeNor.Client.Controls.Data;
using ISOTextEditor;
using ICSharpCode.AvalonEdit.Search;
using TISIS.Localization;
using Obnotec.TISIS.CAM;
using Obnotec.TISIS.Controls.CAM;
using Obnotec.TISIS.CAM.Bridge.Result;
using ICSharpCode.AvalonEdit.Document;
using TISIS.UserRights;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Document;
using Singletons;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    ///     Lógica de interacción para EditionMainView.xaml
    /// </summary>
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
    {
        #region Properties


        /// <summary>
        /// Returns an empty list when there is no output. Channels without operations are skipped,
        /// so the result can be shorter than the list of matching channels. Its order follows
        /// outputResult.OutputChannels.
        /// </summary>
        private IEnumerable<ComplexOperationInsertionRequest> BuildInsertionRequests(MastercamSwissOutput outputResult, ProgramEditor programEditor, IEnumerable<int> generatedPartIds)
        {
            if (outputResult == null)
                return new List<ComplexOperationInsertionRequest>();

            // The caret comes from the host's active editor, not from programEditor. Its offset is
            // still resolved in programEditor's document and later anchored in the channel editor,
            // so both documents must contain that offset.
            var caretOffset = this.ProgramEditorHost.ActiveEditor.CaretOffset;

            var firstLine = programEditor.Document.GetLineByOffset(caretOffset);

            // If the line a resource-defined distance above the caret line is a block line, the
            // reference line is moved by another resource-defined amount. Otherwise the caret line
            // itself is the reference.
            var referenceLineNumber = programEditor.BlockLineNumbers.Contains(firstLine.LineNumber - ResourceReader.ReadInt32(5196))
                ? firstLine.LineNumber + ResourceReader.ReadInt32(5200)
                : firstLine.LineNumber;

            // Takes the nearest block line strictly before the reference line and adds a resource
            // offset. If there is no such line, FirstOrDefault gives 0, so the pick-up line is the
            // offset alone.
            var pickUpLineNumber = programEditor
                                       .BlockLineNumbers
                                       .Where(lineNumber => lineNumber < referenceLineNumber)
                                       .OrderBy(lineNumber => referenceLineNumber - lineNumber)
                                       .FirstOrDefault()
                                   +
                                   ResourceReader.ReadInt32(5204);

            // Takes the nearest block line strictly after the reference line and adds a resource
            // offset. Here too 0 replaces a missing line, and the range end below then falls back
            // to the document length.
            var lastBlockLineNumber = programEditor
                                          .BlockLineNumbers
                                          .Where(lineNumber => lineNumber > referenceLineNumber)
                                          .OrderBy(lineNumber => lineNumber - referenceLineNumber)
                                          .FirstOrDefault()
                                      +
                                      ResourceReader.ReadInt32(5208);


            var insertionRequests = new List<ComplexOperationInsertionRequest>();

            // Only channels whose PartId is in generatedPartIds are processed, and Contains
            // enumerates generatedPartIds again for each channel.
            foreach (var channel in outputResult.OutputChannels.Where(outputChannel => generatedPartIds.Contains(outputChannel.PartId)))
            {
                // Editors are matched by channel number. FirstOrDefault yields null when no editor
                // has this channel number.
                var channelEditor = this.ProgramEditorHost
                                        .ProgramEditors
                                        .FirstOrDefault(editor => editor.ChannelNumber == channel.ChannelNumber);

                var outputOperation = channel.Operations.FirstOrDefault();

                if (outputOperation == null)
                    continue;

                // True when any output channel with the same channel number, whatever its part,
                // holds an operation other than the first one taken above.
                var hasFollowingOperations = outputResult.OutputChannels
                                                         .Where(outputChannel => outputChannel.ChannelNumber == channel.ChannelNumber)
                                                         .SelectMany(outputChannel => outputChannel.Operations)
                                                         .Any(operation => operation != outputOperation);

                ComplexOperationInsertionRequest insertionRequest = null;

                // The editor passed in receives the operation right at the caret, with no range
                // search and no dialog.
                if (programEditor == channelEditor)
                {
                    // An anchor, unlike a bare offset, moves with later edits to the document, so
                    // the position stays valid while other insertions change the text.
                    var positionInProgramm = channelEditor.TextArea.Document.CreateAnchor(caretOffset);


                    insertionRequest = new ComplexOperationInsertionRequest
                    {
                        Operation = outputOperation,
                        ProgramEditor = channelEditor,
                        Anchor = positionInProgramm,
                        InsertionLocation = (EnumInsertionLocation)ResourceReader.ReadInt32(5212),
                        HasFollowingOperations = hasFollowingOperations
                    };
                }
                else
                {
                    #region Source operation selection

                    // The range runs from the start of the pick-up line to the start of the last
                    // block line. It runs to the document end instead when that line is not after
                    // the pick-up line, as when no block line follows the reference line.
                    // GetLineByNumber requires pickUpLineNumber to exist in this channel's
                    // document.
                    var startOffset = channelEditor.TextArea.Document.GetLineByNumber(pickUpLineNumber).Offset;
                    var endOffset = lastBlockLineNumber > pickUpLineNumber
                        ? channelEditor.TextArea.Document.GetLineByNumber(lastBlockLineNumber).Offset
                        : channelEditor.TextArea.Document.TextLength;

                    // Keeps the operations whose start offset lies inside the range, with both
                    // ends inclusive.
                    var sourceOperations = new ObservableCollection<Obnotec.DNCLib.Part.Data.Operation>(
                        channelEditor.CurrentPart
                                     .Operations
                                     .Where(operation => operation.Offset >= startOffset && operation.Offset <= endOffset));

                    // When the range holds exactly the resource-defined number of operations and
                    // the first one reports IsOpening, that operation's offset becomes the anchor.
                    // The user is not asked, and the location is read from resources.
                    if (sourceOperations.Count == ResourceReader.ReadInt32(5216) && sourceOperations.First().IsOpening)
                    {
                        var locationAnchor = channelEditor.TextArea.Document.CreateAnchor(sourceOperations.First().Offset);
                        var operationSequenceOfChange = new ComplexOperationInsertionRequest
                        {
                            Operation = outputOperation,
                            ProgramEditor = channelEditor,
                            Anchor = locationAnchor,
                            InsertionLocation = (EnumInsertionLocation)ResourceReader.ReadInt32(5220),
                            HasFollowingOperations = hasFollowingOperations
                        };

                        insertionRequest = operationSequenceOfChange;
                    }
                    else
                    {
                        // Otherwise the user picks an operation and a location in a modal dialog.
                        // ShowDialog blocks until the dialog closes, and only then is DialogResult
                        // read.
                        var operationInsertionDialog = new OperationInsertionDialog();

                        operationInsertionDialog.IncomingProgramEditor = channelEditor;
                        operationInsertionDialog.SourceOperations = sourceOperations;
                        operationInsertionDialog.Document = this.Document;
                        operationInsertionDialog.ShowDialog();

                        bool? dialogResult = operationInsertionDialog.DialogResult;

                        // A null or false result leaves insertionRequest null, and that null is
                        // still added to the list for this channel.
                        if (dialogResult ?? false)
                        {
                            // This resource value is kept only when the chosen location is neither
                            // the enum's default nor the resource-selected location handled below.
                            int targetLineOffset = ResourceReader.ReadInt32(5224);

                            ITextAnchor locationAnchor;

                            // The enum's default value anchors the request at the start offset of
                            // the chosen operation.
                            if (operationInsertionDialog.SelectedTargetLocation == default(EnumInsertionLocation))
                            {
                                targetLineOffset = operationInsertionDialog.CurrentOperation.Offset;
                            }
                            else if (operationInsertionDialog.SelectedTargetLocation == (EnumInsertionLocation)ResourceReader.ReadInt32(5228))
                            {
                                // For the other handled location, the reference is the line
                                // containing the operation's end offset minus a resource amount.
                                var lineForPicking = channelEditor.Document.GetLineByOffset(operationInsertionDialog.CurrentOperation.EndOffset - ResourceReader.ReadInt32(5232));
                                // When the line before that one is a block line, the target moves
                                // to the next line's start. NextLine is null on the last line, so
                                // the end of that line is used there.
                                if (channelEditor.BlockLineNumbers.Contains(lineForPicking.LineNumber - ResourceReader.ReadInt32(5236)))
                                {
                                    targetLineOffset = lineForPicking.NextLine != null ? lineForPicking.NextLine.Offset : lineForPicking.EndOffset;
                                }
                                else
                                {
                                    // Otherwise the target is the start of that line.
                                    targetLineOffset = lineForPicking.Offset;
                                }
                            }

                            locationAnchor = channelEditor.TextArea.Document.CreateAnchor(targetLineOffset);

                            var operationSequenceOfChange = new ComplexOperationInsertionRequest
                            {
                                Operation = outputOperation,
                                ProgramEditor = channelEditor,
                                Anchor = locationAnchor,
                                InsertionLocation = operationInsertionDialog.SelectedTargetLocation,
                                HasFollowingOperations = hasFollowingOperations
                            };

                            insertionRequest = operationSequenceOfChange;
                        }
                    }

                    #endregion Source operation selection
                }

                insertionRequests.Add(insertionRequest);
            }

            return insertionRequests;
        }
        #endregion Properties
    }
}
