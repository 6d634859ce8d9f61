/*
 * Wires the editor's complex-operation commands (new, edit, delete, create) to their enable checks
 * and actions, and blocks Cut inside user-read-only zones. Each check looks up the first program
 * editor whose text editor is active and reads its current text zone. New and Edit only raise
 * events carrying the request, and the zone for Edit, to outside listeners. Delete rewrites
 * operation ranges directly from the zones of every program editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ISOTextEditor.Data;
using ISOTextEditor.Events;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISOAnalyzer;
using ISOAnalyzer.Data;
using ISOAnalyzer.Tools;
using TISIS.ISOAnalyzer;
using Obnotec.DNCLib.Part.Data;
using Point = System.Windows.Point;
using TISIS.Localization;
using TISIS.Localization.Enumerations;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region Public Events

        public event EventHandler<NewComplexOperationRequestEventArgs> NewComplexOperationRequest
        {
            add { NewComplexOperationRequestHandler += value; }
            remove { NewComplexOperationRequestHandler -= value; }
        }

        public event EventHandler<EditComplexOperationRequestEventArgs> EditComplexOperationRequest
        {
            add { EditComplexOperationRequestHandler += value; }
            remove { EditComplexOperationRequestHandler -= value; }
        }

        /// <summary>
        /// Subscribers are stored in RefreshHandler, the same delegate that
        /// CreateOperation_OnExecuted invokes with null arguments.
        /// </summary>
        public event EventHandler CreateOperationRequest
        {
            add { RefreshHandler += value; }
            remove { RefreshHandler -= value; }
        }

        private void CreateOperation_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            RefreshHandler?.Invoke(this, null);
        }

        private void DeleteComplexOperation_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // AdminMode is only the fallback: when an active editor exists, the result below
            // replaces it entirely.
            _E.CanExecute = Preferences.AdminMode;

            var xPE = programEditors.FirstOrDefault(e => e.IsActiveTextEditor);
            var xROZ = xPE?.TextZone;
            if (xPE != null)
                _E.CanExecute = xROZ != null && new ISOProgramEditorReadOnlyZone(xROZ).IsUserReadOnly &&
                                xPE.TextEditor.IsFocused && Type != EditorType.Printing;
        }

        private void DeleteComplexOperation_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var xPE = programEditors.FirstOrDefault(e => e.IsActiveTextEditor);
            var selectedReadOnlyZone = xPE?.TextZone;
            var selectedReadOnlyZoneGroup = selectedReadOnlyZone?.Group;

            if (selectedReadOnlyZone != null)
            {
                // The active editor's blocks are unlocked while operation ranges are rewritten and
                // locked again afterwards, whatever their earlier state.
                xPE.Blocks.IsReadOnly = false;

                foreach (
                    var xParseItem in programEditors)
                {
                    IList<TextZone> xROZones;
                    // A saved selected zone takes every zone of the saved groups; otherwise only
                    // unsaved zones inside unsaved groups are used.
                    if (selectedReadOnlyZone.IsSaved)
                        xROZones = xParseItem.Blocks.Where(g => g.IsSaved).SelectMany(g => g).ToList();
                    else
                        xROZones = xParseItem.Blocks.Where(g => !g.IsSaved).SelectMany(g => g)
                            .Where(z => !z.IsSaved).ToList();

                    foreach (var xROz in xROZones)
                    {
                        // The range ends after the line holding the zone's end offset. For
                        // example, with zone offsets 100 to 140 and a 20-character line at offset
                        // 140, the operation spans 100 to 160. AvalonEdit's line Length leaves out
                        // the line delimiter.
                        var xDocumentLine = xParseItem.TextEditor.Document.GetLineByOffset(xROz.AreaX.EndOffset);
                        var xOperation = xParseItem.Operation;
                        xOperation.SetBegin(xROz.AreaX.StartOffset);
                        xOperation.SetEnd(xROz.AreaX.EndOffset + xDocumentLine.Length);
                        // Both bounds are set on every pass, so the last zone in the list decides
                        // the range. Assigning back keeps the change even if Operation is a value
                        // type.
                        xParseItem.Operation = xOperation;
                    }
                }

                xPE.Blocks.IsReadOnly = true;
            }
        }

        private void NewComplexOperation_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = Preferences.AdminMode;

            var xPE = programEditors.FirstOrDefault(e => e.IsActiveTextEditor);
            var xROZ = xPE?.TextZone;

            // This is the complement of the Edit and Delete checks: allowed on plain text or on a
            // zone that is not user-read-only.
            if (xPE != null)
                _E.CanExecute = (xROZ == null || !new ISOProgramEditorReadOnlyZone(xROZ).IsUserReadOnly)
                                && xPE.TextEditor.IsFocused && Type != EditorType.Printing;
        }

        private void NewComplexOperation_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var xArgs = new NewComplexOperationRequestEventArgs();
            NewComplexOperationRequestHandler?.Invoke(this, xArgs);
        }

        private void EditComplexOperation_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = Preferences.AdminMode;

            var xPE = programEditors.FirstOrDefault(e => e.IsActiveTextEditor);
            var xROZ = xPE?.TextZone;

            // With no zone under the caret, AdminMode alone decides.
            if (xPE != null && xROZ != null)
                _E.CanExecute = new ISOProgramEditorReadOnlyZone(xROZ).IsUserReadOnly &&
                                xPE.TextEditor.IsFocused && Type != EditorType.Printing;
        }

        private void EditComplexOperation_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var xPE = programEditors.FirstOrDefault(e => e.IsActiveTextEditor);
            var xROZ = xPE?.TextZone;
            if (xROZ != null)
            {
                var xArgs = new EditComplexOperationRequestEventArgs(xROZ);
                EditComplexOperationRequestHandler?.Invoke(this, xArgs);
            }
        }

        private void Cut_OnPreviewCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            var xPE = programEditors.FirstOrDefault(e => e.IsActiveTextEditor);
            var xROZ = xPE?.TextZone;

            if (xPE != null && xROZ != null)
            {
                // Marking the preview as handled stops routing, so CanExecute keeps its default
                // false and Cut stays disabled inside such zones.
                _E.Handled = xROZ.IsUserReadOnly;
            }
        }

        #endregion
    }
}
