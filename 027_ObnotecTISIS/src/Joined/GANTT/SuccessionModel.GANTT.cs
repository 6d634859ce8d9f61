using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SuccessionEditor;
using Obnotec.TISIS.Controls.SuccessionEditor.Commands;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The document's part as the succession graph changes it (its programs, update bracket and modified flag).</summary>
        public SuccessionDocumentModel UnderlyingObject => new SuccessionDocumentModel(this);

        /// <summary>
        /// Brings the graph's event links from a link's previous state to its new state (the link's source or
        /// target program was renumbered), as the link command does; the report is true: the succession changed.
        /// </summary>
        public static bool UpdateDescendantsVersionOfSourceProgram(ProgramSuccessionLink _PreviousLink, ProgramSuccessionLink _Link, Diagram _Diagram, ObservableCollection<SuccessionEventLink> _EventLinks, bool _NeedGraphicalUndo)
        {
            new SuccessionLinkCommand(_PreviousLink, _Link, _Diagram, _EventLinks, _NeedGraphicalUndo).Redo();
            return true;
        }

        /// <summary>
        /// Puts the edited program in place of the original one on the graph's node and in its node list, as the
        /// program node command does; the report is true: the program changed.
        /// </summary>
        public static bool UpdateProgram(Program _OriginalProgram, Program _Program, Diagram _Diagram, ObservableCollection<ProgramNodeView> _ProgramNodes, bool _NeedGraphicalUndo)
        {
            new ProgramNodeCommand(_OriginalProgram, _Program, _Diagram, _ProgramNodes, _NeedGraphicalUndo).Redo();
            return true;
        }
    }

    /// <summary>A document's part as the succession graph changes it.</summary>
    public sealed class SuccessionDocumentModel
    {
        private static readonly ConditionalWeakTable<ProgramDocumentBase, StrongBox<int>> s_UpdateCounts = new ConditionalWeakTable<ProgramDocumentBase, StrongBox<int>>();

        private readonly ProgramDocumentBase m_Document;

        public SuccessionDocumentModel(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The part's programs (null: no part loaded).</summary>
        public ObservableCollection<Program> Programs => m_Document.File?.Programs;

        /// <summary>True between BeginUpdate and the matching EndUpdate.</summary>
        public bool IsUpdating => UpdateCount.Value > 0;

        private StrongBox<int> UpdateCount => s_UpdateCounts.GetValue(m_Document, _Document => new StrongBox<int>(0));

        public void BeginUpdate()
        {
            UpdateCount.Value++;
        }

        public void EndUpdate()
        {
            if (UpdateCount.Value > 0)
                UpdateCount.Value--;
        }

        /// <summary>Marks the document modified when a change is reported; a false report keeps its state.</summary>
        public void SetModified(bool _Changed)
        {
            if (_Changed)
                m_Document.ForceModified();
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>Adds a program created on the graph to the part's programs (once).</summary>
        private static void CreateProgramInModel(Program _Program, Obnotec.TISIS.Document.SuccessionDocumentModel _Model)
        {
            if (_Model.Programs != null && !_Model.Programs.Contains(_Program))
                _Model.Programs.Add(_Program);
        }

        /// <summary>Records the program node's change (a new program: old program null) in the graph's history; the report is true: the graph changed.</summary>
        private bool PostitAddToModel(Program _OldProgram, Program _NewProgram, Diagram _Diagram, ObservableCollection<ProgramNodeView> _ProgramNodes, bool _NeedGraphicalUndo)
        {
            SuccessionEditorViewModel.FromControl(this).History.Add(new ProgramNodeCommand(_OldProgram, _NewProgram, _Diagram, _ProgramNodes, _NeedGraphicalUndo));
            return true;
        }
    }
}
