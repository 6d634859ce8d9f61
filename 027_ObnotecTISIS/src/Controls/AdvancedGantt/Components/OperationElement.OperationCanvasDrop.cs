/*
 * Handles drops onto an operation block in the Gantt chart. A library comment item is inserted as
 * text into the program editor whose channel matches the operation. A library operation is either
 * moved (plain drag, within one editor or between editors) or inserted (right-button drag) before
 * or after this operation, depending on which half of the block receives the drop. Editor changes
 * are wrapped in update/refresh or suspend/resume pairs, the module edit is ended, and scrolling
 * is queued on the dispatcher. Leaving the control, or any drop that passes the read-only check,
 * hides the drop indicator.
 */
using ISOTextEditor;
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// Interaction logic for OperationElement.xaml
    /// </summary>
    public partial class OperationElement : UserControl, INotifyPropertyChanged
    {
        private void OperationCanvas_Drop(object _Sender, DragEventArgs _E)
        {
            // Takes the first editor whose Channel equals this operation's; when none matches,
            // both drop kinds change nothing but the indicator is still hidden.
            ProgramEditor targetEditor = this.Gantt.Module.Part.ProgramEditors.FirstOrDefault(editor => editor.Channel == this.Operation.Channel);
            // If any read-only zone in that editor belongs to this operation, the drop is refused
            // with a message, the document is untouched and the indicator is left as it is.
            if (targetEditor != null && targetEditor.ZoneGroups.SelectMany(group => group.Zones).Any(zone => zone.IsReadOnly && zone.Operation == this.Operation))
            {
                _E.Handled = true;
                // The flag is held true only while the modal message box is open and is cleared
                // once it returns.
                this.confirmationAccepted = true;
                // The OK/Cancel result is not read, so either button only dismisses the message.
                MessageBox.Show(Translation.Get("AskForLicenseNoSufficient", true), Translation.Get("Warning", true), MessageBoxButton.OKCancel, MessageBoxImage.Information);
                this.confirmationAccepted = false;
            }
            else
            {
                try
                {
                    LibraryItem libraryItem;
                    if ((libraryItem = (_E.Data.GetData(typeof(LibraryItem)) as LibraryItem)) != null && libraryItem.ElementType == EnumLibraryElementType.Comment)
                    {
                        _E.Handled = true;
                        LibraryOperation libraryOperation = libraryItem.Element as LibraryOperation;
                        if (targetEditor != null)
                        {
                            int insertIndex;
                            Point position = _E.GetPosition(this);
                            // The left half of the block means "before": with ActualWidth 200, a
                            // drop at X=80 inserts at the operation's StartLine.
                            if (position.X < base.ActualWidth / 2.0)
                            {
                                insertIndex = this.Operation.StartLine;
                            }
                            else
                            {
                                // For the right half, the zone indexes covering the operation
                                // bound the search for comment zones inside it. With bounds 4..9
                                // and comment zones {2,5,7}, the list is {5,7}, and the text goes
                                // at the start line of zone 8, after the last comment. With no
                                // comment zones, it goes at EndLine.
                                int leftBound = targetEditor.Zones.IndexAtLine(this.Operation.StartLine);
                                int rightBound = targetEditor.Zones.IndexAtLine(this.Operation.EndLine);
                                List<int> commentIndexes = targetEditor.CommentZoneIndexes.Where(i => i >= leftBound && i <= rightBound).ToList();
                                if (commentIndexes.Any())
                                {
                                    int lastIndex = commentIndexes.Last();
                                    insertIndex = targetEditor.Zones.GetZone(lastIndex + 1).StartLine;
                                }
                                else
                                {
                                    insertIndex = this.Operation.EndLine;
                                }
                            }
                            // Inserting at the line's start offset puts the comment, followed by
                            // CommentSuffix, ahead of whatever that line held.
                            targetEditor.Document.Insert(targetEditor.Document.GetLineByNumber(insertIndex).Offset, string.Concat(libraryOperation.Comment, CommentSuffix));
                            // Scrolling is queued at Input priority, so it runs after this handler
                            // has returned and the inserted text is in place.
                            Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(delegate ()
                            {
                                targetEditor.ScrollToLine(insertIndex);
                            }));
                        }
                    }
                    // This is not an else branch: a data object carrying both formats is handled
                    // by both checks.
                    LibraryOperation libraryOperation2;
                    if ((libraryOperation2 = (_E.Data.GetData(typeof(LibraryOperation)) as LibraryOperation)) != null && targetEditor != null)
                    {
                        _E.Handled = true;
                        // Operations from a different part are marked handled but cause no change.
                        if (libraryOperation2.PartId == this.Operation.PartId)
                        {
                            ProgramEditor programEditorParent = this.Gantt.Module.Part.ProgramEditors.FirstOrDefault(editor => editor.Channel == libraryOperation2.Channel);
                            Point position2 = _E.GetPosition(this);
                            EnumOperationPlacement posLocation;
                            if (position2.X < base.ActualWidth / 2.0)
                            {
                                posLocation = EnumOperationPlacement.Before;
                            }
                            else
                            {
                                posLocation = EnumOperationPlacement.After;
                            }
                            // Finds the program operation whose ReferenceFile equals the library
                            // operation's CompleteFilePath; it is null when none matches.
                            DNCLib.Part.Data.Operation operationZoom = (from o in programEditorParent.Program.Operations
                                                                        where o.ReferenceFile == libraryOperation2.CompleteFilePath
                                                                        select o).FirstOrDefault<DNCLib.Part.Data.Operation>();
                            ProgramZone programZone = null;
                            // A plain drag (no keys) moves the operation; a right-button drag
                            // inserts it without removing it from its source; any other key state
                            // changes nothing, though EndEdit still runs.
                            if (_E.KeyStates == DragDropKeyStates.None)
                            {
                                if (programEditorParent == targetEditor)
                                {
                                    if (operationZoom != null)
                                    {
                                        // The current selection is saved and then cleared before
                                        // the move. The zone index is taken from the Offset of the
                                        // returned move result, or -1 when that result is null.
                                        targetEditor.SaveSelection(targetEditor.Zones.Current);
                                        targetEditor.SetSelection(EditorSelection.Empty);
                                        targetEditor.Program.State.BeginRefresh();
                                        targetEditor.Zones.BeginUpdate();
                                        programZone = targetEditor.Zones[targetEditor.MoveOperation(operationZoom, this.Operation, posLocation)?.Offset ?? -1];
                                        targetEditor.Zones.EndUpdate();
                                        targetEditor.Program.State.EndRefresh();
                                    }
                                }
                                else if (programEditorParent != null && operationZoom != null)
                                {
                                    // Moving across editors: the source editor's zones and the
                                    // target's zones are both held in update while the operation
                                    // is removed from the source and inserted into the target.
                                    // Afterwards, both programs are marked modified with their
                                    // current view state inside a single refresh.
                                    targetEditor.Program.State.Suspend();
                                    programEditorParent.Zones.BeginUpdate();
                                    targetEditor.Zones.BeginUpdate();
                                    programEditorParent.RemoveOperation(operationZoom);
                                    int index = targetEditor.InsertOperation(operationZoom, this.Operation, posLocation);
                                    programZone = targetEditor.Zones[index];
                                    programEditorParent.Zones.EndUpdate();
                                    targetEditor.Zones.EndUpdate();
                                    targetEditor.Program.State.Resume();
                                    targetEditor.Program.State.BeginRefresh();
                                    programEditorParent.Program.State.SetModified(programEditorParent.GetViewState(programEditorParent.FirstVisibleLine, programEditorParent.Zones.Current));
                                    targetEditor.Program.State.SetModified(targetEditor.GetViewState(targetEditor.FirstVisibleLine, targetEditor.Zones.Current));
                                    targetEditor.Program.State.EndRefresh();
                                }
                            }
                            else if (_E.KeyStates == DragDropKeyStates.RightMouseButton)
                            {
                                // The inserted zone is looked up by the index returned from
                                // InsertOperation, the same way as in the cross-editor move.
                                int index2 = targetEditor.InsertOperation(operationZoom, this.Operation, posLocation);
                                programZone = targetEditor.Zones[index2];
                            }
                            this.Gantt.Module.EndEdit();
                            // Scrolling is skipped when there is no resulting zone or it is
                            // half-invisible.
                            if (programZone != null && !programZone.IsHalfInvisible)
                            {
                                Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(delegate ()
                                {
                                    targetEditor.ScrollToZone(programZone);
                                }));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from either drop kind is logged as an error with event id
                    // 1005; the indicator is still hidden afterwards.
                    Logger.Log(GetType().Name, ex, 1005, EventLogEntryType.Error, 0);
                }
                this.dropIndicator.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Hides the indicator when a drag leaves the block without dropping.
        /// </summary>
        private void OperationElement_DragLeave(object _Sender, DragEventArgs _E)
        {
            this.dropIndicator.Visibility = Visibility.Hidden;
        }
    }
}
