// The names the gantt's operation elements, popup and converters read the
// document, the editors' steps and the synchronization settings by, joined to the declared members.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    internal static class GanttElementNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The selected program's view model, holding its channel editors (ProgramEditors).</summary>
            public ProgramViewModel ProgramEditor => _Document.SelectedProgramViewModel;

            /// <summary>The document's synchronization settings (<see cref="ProgramDocumentBase.SynchronizedCodeElement"/>).</summary>
            public SynchronizationElement Synchronization => _Document.SynchronizedCodeElement;
        }

        extension(SynchronizationElement _Element)
        {
            /// <summary>The groups of synchronization codes (SynchronizedGroups).</summary>
            public ObservableCollection<SynchronizedGroup> Groups => _Element.SynchronizedGroups;
        }

        extension(SynchronizedGroup _Group)
        {
            /// <summary>The codes of the group (SynchronizedCodes).</summary>
            public ObservableCollection<SynchronizedCode> Codes => _Group.SynchronizedCodes;
        }

        extension(SynchronizedCode _Code)
        {
            /// <summary>The code's pattern in a program text (RegExSynchronizedCode).</summary>
            public System.Text.RegularExpressions.Regex Pattern => _Code.RegExSynchronizedCode;

            /// <summary>The channel (turning unit) the code is written in (PathNumber).</summary>
            public int TurningUnitNo => _Code.PathNumber;

            /// <summary>Index (from 0) of the channel the code belongs to: paths are numbered from 1, so path 1 is channel 0.</summary>
            public int OperationIndex => _Code.PathNumber - 1;

            /// <summary>The whole code text (Code).</summary>
            public string fullCode => _Code.Code;
        }

        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The first block of the step: its first operation.</summary>
            public Operation FirstBlock => _Step.Operations.FirstOrDefault();

            /// <summary>The last block of the step: its last operation.</summary>
            public Operation LastBlock => _Step.Operations.LastOrDefault();
        }

        extension(Operation _Operation)
        {
            /// <summary>Start of the operation on the gantt's time axis (StartTime).</summary>
            public double StartHundredth => _Operation.StartTime;

            /// <summary>End of the operation on the gantt's time axis (EndTime).</summary>
            public double EndHundredth => _Operation.EndTime;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    internal static class GanttElementViewNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The main view model that manages the document's views (the views' ViewManager).</summary>
            public MainViewModel ViewManager => _Document.MainViewModel;
        }

        extension(MainViewModel _ViewManager)
        {
            /// <summary>Shows the given view (<see cref="MainViewModel.SelectedView"/>).</summary>
            public void Activate(IView _View)
            {
                _ViewManager.SelectedView = _View;
            }
        }

        extension(Obnotec.TISIS.Views.DocumentView.DocumentView _View)
        {
            /// <summary>The program document the view shows (Document).</summary>
            public ProgramDocumentBase ProgramDocument => _View.Document;
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The path (channel) the catalog's tools belong to, as the tools view selects it.</summary>
            public int IdentificationCode => _Catalog.Path;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    using System.Linq;
    using Obnotec.DNCLib.Part.Data;

    internal static class GanttEditNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>Opens the edit dialog for the editor's operation (<see cref="ProgramDocumentBase.ShowEditOperationDialog"/>).</summary>
            public void EditOperation(ProgramEditor _Editor)
            {
                _Document.ShowEditOperationDialog(_Editor.Operation);
            }

            /// <summary>
            /// Inserts a copy of the operation right after it in its channel's editor, then asks for
            /// a new analysis; nothing happens when no editor shows the operation's channel.
            /// </summary>
            public void DuplicateOperation(Operation _Operation)
            {
                ProgramEditor editor = _Document.ProgramEditors.FirstOrDefault(_Editor => _Editor.Channel == _Operation.Channel);
                if (editor != null)
                {
                    editor.InsertOperation(_Operation, _Operation, EnumOperationPlacement.After);
                    _Document.RequestAnalyseISOCode();
                }
            }

            /// <summary>Shows the editor's operation in the 2D plot (<see cref="ProgramDocumentBase.Show2DPlotDialog(ProgramEditor, Operation)"/>); the whole editor without one.</summary>
            public void ShowOperation(GanttChart _Chart, ProgramEditor _Editor)
            {
                if (_Editor.Operation != null)
                    _Document.Show2DPlotDialog(_Editor, _Editor.Operation);
                else
                    _Document.Show2DPlotDialog(_Editor);
            }
        }
    }

    /// <summary>The operation edit dialog as the gantt's operation elements open it.</summary>
    internal static class OperationEditDialog
    {
        /// <summary>Opens the edit dialog for the operation within the edition view's document (<see cref="ProgramDocumentBase.ShowEditOperationDialog"/>).</summary>
        public static void EditDataStep(Operation _Operation, IEditionView _View)
        {
            _View?.Document?.ShowEditOperationDialog(_Operation);
        }
    }
}
