/*
 * Manages timing properties, ISO help lookup and SYNC markers that link operations across several
 * program editors of one program document. Inserting a synchronization first picks a free
 * synchronization number by scanning the global synchronizations of all available editors. It
 * then, on the dispatcher, computes the insertion offset in the active editor and hands the marker
 * to the focused advanced editor's tab control; removal takes the same route. Multi-channel
 * actions are wrapped in nested undo groups, and an UpdateTimeCommand is then pushed on each
 * program editor's command manager.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Service;
using ICSharpCode.AvalonEdit.Editing;
using ISOTextEditor;
using ISOTextEditor.Data;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.ISIS.ISOAnalyzer.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Commands;
using ISOTextEditor.Commands.ISO;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Reflection;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog;
using ISOTextEditor.EditorToolTip;
namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        /// <summary>
        /// Does nothing when no editor of type ProgramEditor is available; otherwise the dialog is
        /// modal, owned by the main window, and its result is not used.
        /// </summary>
        public void ShowEditOperationDialog(Operation _Operation)
        {
            var programEdit = TabCtrl.ProgramsEditAvailables.FirstOrDefault(a => a.EditorType == EnumAdvancedEditorType.ProgramEditor);
            if (programEdit != null)
            {
                // Zones are flattened across all groups, so a single writable zone in any group
                // blocks the dialog and shows the warning instead.
                if (programEdit.TextZoneGroups.SelectMany(a => a).Any(zone => zone.IsReadOnly == false))
                {
                    MessageBoxResult mbr = Eng.OMsgBox(Obnotec.TISIS.Localization.CommandManager.Linked_programs_are_read_and_write, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Picks the active view model whose ProgramPart equals VMDocType; this can be null
                // and is passed on unchanged.
                ProgramViewModel viewModel = TabCtrl.ProgramsActiveVM.FirstOrDefault(a => a.ProgramPart == VMDocType);
                EditOperationDialog dialog = new EditOperationDialog(_Operation, programEdit, this, VMDocType, viewModel);
                dialog.Owner = Application.Current.MainWindow;
                bool? b = dialog.ShowDialog();
            }
        }
        /// <summary>
        /// Exposes documentId under this name and raises a change notification on every set, even
        /// when the value is unchanged.
        /// </summary>
        public Guid IsoAnalyzeID
        {
            get { return documentId; }
            set
            {
                documentId = value;
                RaisePropertyChanged("IsoAnalyzeID");
            }
        }

        public double PartTime
        {
            get
            {
                return m_PartTime;
            }
            set
            {
                m_PartTime = value;
                RaisePropertyChanged("PartTime");
            }
        }

        public double LoopStartTime
        {
            get
            {
                return loopStartTime;
            }
            set
            {
                loopStartTime = value;
                RaisePropertyChanged("LoopStartTime");
            }
        }

        public double LoopEndTime
        {
            get
            {
                return loopEndTime;
            }
            set
            {
                loopEndTime = value;
                RaisePropertyChanged("LoopEndTime");
            }
        }

        public double TotalTime
        {
            get
            {
                return m_TotalTime;
            }
            set
            {
                m_TotalTime = value;
                RaisePropertyChanged("TotalTime");
            }
        }

        /// <summary>
        /// Indique si l'utilisateur a sélectionné un programme de PreSetter 
        /// utilisé pour prendre en compte les corrections et calculer le temps
        /// de programme en continu
        /// </summary>
        public bool HasPresetter
        {
            get
            {
                return m_HasPresetter;
            }
            set
            {
                m_HasPresetter = value;
                RaisePropertyChanged("HasPresetter");
            }
        }

        public bool IsLiteDocument
        {
            get
            {
                return isLiteDocument;
            }
            set
            {
                isLiteDocument = value;
                RaisePropertyChanged("IsLiteDocument");
            }
        }


        public string CurrentISOHelpIdent {  get { return currentIsoHelpIdent; } }

        /// <summary>
        /// Null whenever currentIsoHelpIdent is null, because GetHelpUrl only builds a URL when an
        /// identifier exists.
        /// </summary>
        public Uri CurrentISOLightHelpUrl { get { return GetHelpUrl(EnumHelpType.Light); } }

        /// <summary>
        /// Builds the help URI from this document, the requested help type, the current identifier
        /// and the language of the current settings.
        /// </summary>
        private Uri GetHelpUrl(EnumHelpType type)
        {
            Uri retValue = null;
            if(currentIsoHelpIdent != null)
            retValue = HelpUri.GetHelpUriFromDocument(this, type, currentIsoHelpIdent, Settings.CurrentSettings.Language);
            return retValue;
        }

        /// <summary>
        /// The part key is read on the calling thread, while function resolution and the refresh
        /// run on a newly started task, so the caller does not wait for them.
        /// </summary>
        public void RefreshCurrentISOHelpPage(ProgramEditor _Editor)
        {
            if (_Editor == null) return;

            string key = HelpInformationHelper.GetPartInformation(_Editor);
            new Task(() => ResolveFunctionAndRefresh(_Editor, key)).Start();
        }

        /// <summary>
        /// Looks up FunctionAttribute on the runtime type, inherited attributes included, and
        /// returns the Name of the first one found, or null when the type has none.
        /// </summary>
        private string GetFunctionName(IFunction func)
        {
            string retValue = null;
            var attributes = func.GetType().GetTypeInfo().GetCustomAttributes(typeof(FunctionAttribute), true);
            if (attributes.Count() != 0)
            {
                retValue = ((FunctionAttribute)attributes.First()).Name;
            }
            return retValue;
        }

        /// <summary>
        /// The selection of this document's active editor is cleared first; the removal itself goes
        /// to the focused advanced editor's tab control and is skipped when that editor is not a
        /// ProgramDocumentBase.
        /// </summary>
        public void RemoveSynchronization(SynchronizationBase _Synchronization)
        {
            this.DispatcherInvokeIfRequired(() =>
            {
                m_EditorTabCtrl.CurrentlyActiveEditor.ClearSelection();
                ProgramDocumentBase programFocusedAdvancedEditor = TabCtrl.GetFocusedAdvancedEditor() as ProgramDocumentBase;

                if (programFocusedAdvancedEditor != null)
                {
                    programFocusedAdvancedEditor.TabCtrl.RemoveSynchronization(_Synchronization);
                }
            });
        }

        public void InsertSynchronization(SynchronizationInsertData _Data)
        {
            // The free synchronization number is computed before dispatching, from the line number
            // that contains the last-line offset of the target operation.
            int syncPosition = FindFreeSynchroLine(_Data.TargetEditor.Text.GetLineByOffset(_Data.TargetMainOperation.GetLastLine()).LineNumber);
            this.DispatcherInvokeIfRequired(() =>
            {
                ProgramEditor activeEditor = m_EditorTabCtrl.GetEditor((m_EditorTabCtrl.SelectedItem as TabItem).Content as UIElement);

                // The marker value is "number:offset of the next operation"; for example number 20
                // with the next operation at offset 340 gives "20:340".
                int supTargetOptPos = GetOperationPosition(activeEditor, _Data.TargetMainOperation.GetNextOperation());
                int targetPos = GetSynchronizationOffset(activeEditor, _Data.TargetMainOperation, _Data.SynchroPlacement);

                ProgramDocumentBase programFocusedAdvancedEditor = TabCtrl.GetFocusedAdvancedEditor() as ProgramDocumentBase;

                if (programFocusedAdvancedEditor != null)
                    programFocusedAdvancedEditor.TabCtrl.AddSynchronization(activeEditor, targetPos, String.Format("{0}:{1}", syncPosition, supTargetOptPos));
            });
        }


        /// <summary>
        /// Inserts "SYNC(" + number + optional name + ")" at the computed offset. The name is only
        /// added when more than MIN_PROGRAM_COUNT_FOR_OPERATION_NAME editors are available.
        /// </summary>
        private void AddSynchronizationAtPlacement(
            ProgramEditor _TargetEditor,
            Operation _TargetMainOperation,
            EnumSynchroPlacement _SynchronizationPlacement,
            ProgramEditor _SurbodinatedEditor,
            int _SynchronizationFirstLine)
        {
            int targetPos = GetSynchronizationOffset(_TargetEditor, _TargetMainOperation, _SynchronizationPlacement);

            string name = "";
            if (TabCtrl.ProgramsEditAvailables.Count > Configuration.Synchronization.MIN_PROGRAM_COUNT_FOR_OPERATION_NAME)
            {
                // The smaller machine instance id is always formatted first; for example target 3
                // and subordinate 1 are passed to the format as 1, 3.
                if (_TargetEditor.MachineInstanceId < _SurbodinatedEditor.MachineInstanceId)
                {
                    name =
                        String.Format(Obnotec.TISIS.Localization.Global.Synchronization_tool, _TargetEditor.MachineInstanceId, _SurbodinatedEditor.MachineInstanceId);
                }
                else
                {
                    name =
                        String.Format(Obnotec.TISIS.Localization.Global.Synchronization_tool, _SurbodinatedEditor.MachineInstanceId, _TargetEditor.MachineInstanceId);
                }
            }

            _TargetEditor.Text.Insert(targetPos, String.Format("SYNC({0}{1})", _SynchronizationFirstLine, name));
        }

        /// <summary>
        /// For Begin the offset is the operation's first line. For any other placement it is the
        /// operation's last line.
        /// </summary>
        private int GetSynchronizationOffset(ProgramEditor _TargetEditor, Operation _TargetMainOperation, EnumSynchroPlacement _SynchronizationPlacement)
        {
            int retValue;
            if (_SynchronizationPlacement == EnumSynchroPlacement.Begin)
            {
                retValue = _TargetMainOperation.GetFirstLine();
            }
            else
            {
                retValue = _TargetMainOperation.GetLastLine();
                DocumentLine targetMainOperationLine = _TargetEditor.Text.GetLineByOffset(retValue);

                // When the line just before the operation's last line is listed in ReadOnlyLines,
                // the insertion moves to the end offset of that preceding line.
                if (_TargetEditor.ReadOnlyLines.Contains(targetMainOperationLine.LineNumber - 1))
                {
                    retValue = _TargetEditor.Text.GetLineByNumber(targetMainOperationLine.LineNumber - 1).EndOffset;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns the first synchronization number that no editor uses yet. Candidates run from
        /// FIRST_LINE_FOR_SYNCHRONIZATION to LAST_LINE_FOR_SYNCHRONIZATION in steps of
        /// SYNCHRONIZATION_GAP_BETWEEN_SYNCHRONIZATIONS.
        /// </summary>
        private int FindFreeSynchroLine(int _FromLine)
        {
            var syncs = TabCtrl.ProgramsEditAvailables.SelectMany(a => a.Synchronizer.GetGlobalSynchronizations().Where(s => s.FirstLine < _FromLine));
            // Takes the last match in editor-by-editor enumeration order, so it is not necessarily
            // the largest FirstLine below _FromLine.
            var sync = syncs.LastOrDefault();
            int BeginSync = Configuration.Synchronization.FIRST_LINE_FOR_SYNCHRONIZATION;
            if (sync != null)
            {
                // The scan only starts from that synchronization when it lies above the configured
                // first line; otherwise it starts at the first line.
                if (sync.FirstLine > Configuration.Synchronization.FIRST_LINE_FOR_SYNCHRONIZATION)
                {
                    BeginSync = sync.FirstLine;
                }
            }
            // When every candidate is taken, the result falls back to the configured first line.
            // For example, with first 10 and gap 10, a previous sync at 30, and 30 and 40 both in
            // use, the scan checks 30 and 40 and returns 50.
            int syncLine = Configuration.Synchronization.FIRST_LINE_FOR_SYNCHRONIZATION;
            for (int i = BeginSync; i <= Configuration.Synchronization.LAST_LINE_FOR_SYNCHRONIZATION; i += Configuration.Synchronization.SYNCHRONIZATION_GAP_BETWEEN_SYNCHRONIZATIONS)
            {
                if (!TabCtrl.ProgramsEditAvailables.SelectMany(a => a.Synchronizer.GetGlobalSynchronizations()).Any(a => a.FirstLine == i))
                {
                    syncLine = i;
                    break;
                }
            }

            return syncLine;
        }

    


        public void DoMultiChannelActionWithCommandManager(Action _Action)
        {
            // The tab control's undo group is opened before each editor's group and closed after
            // them, so the action's edits can be undone as one step per editor.
            EditorTabCtrl.StartUndoGroup();

            var editors = TabCtrl.ProgramsEditAvailables;
            foreach (CodeEditorBase edit in editors)
            {
                edit.StartUndoGroup();
            }

            _Action();
            // The editor list is read again after the action, and the groups are closed on the
            // editors present at that point.
            editors = TabCtrl.ProgramsEditAvailables;
            foreach (CodeEditorBase edit in editors)
            {
                edit.CloseUndoGroup();
            }

            EditorTabCtrl.CloseUndoGroup();


            editors = TabCtrl.ProgramsEditAvailables;

            foreach (ProgramEditor editor in editors)
            {
                // Both wrappers share the same AdditionalParameters list, which starts empty for
                // each editor.
                TextZoneStateWrapper wrapper = new TextZoneStateWrapper(editor.Text, editor.SelectionAndCaretWrapper, new List<int>());
                editor._CommandManager.Push(
                    new UpdateTimeCommand(
                        this,
                        editor,
                        wrapper,
                        new TextZoneStateWrapper(editor.Text, editor.SelectionAndCaretWrapper, wrapper.AdditionalParameters),
                        "Update Line Time"));

                // Raised after the push so that listeners see the history that now includes the
                // time update command.
                editor._CommandManager.RaiseHistoryChanged();
            }
        }
    }
}
