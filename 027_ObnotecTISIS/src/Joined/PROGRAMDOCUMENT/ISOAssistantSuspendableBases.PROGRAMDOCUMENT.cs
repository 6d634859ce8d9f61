// The two kinds of assistant the program document leaves in place while one of them is
// being edited (ProgramDocumentBase.ISOAssistants.cs RefreshPartVariableInitAssistants: IsSuspended of a cycle or a
// repetitive block assistant).
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>An assistant of a cycle; while it is suspended the document keeps its assistants.</summary>
    public abstract class ISOAssistantWithCycleBase : ISOAssistantBase
    {
        private bool m_IsSuspended;

        protected ISOAssistantWithCycleBase(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }

        /// <summary>True while the assistant is being edited.</summary>
        public bool IsSuspended
        {
            get { return m_IsSuspended; }
            set
            {
                m_IsSuspended = value;
                OnPropertyChanged(nameof(IsSuspended));
            }
        }
    }

    /// <summary>An assistant of a repetitive block; while it is suspended the document keeps its assistants.</summary>
    public abstract class ISOAssistantWithRepetiveBlockBase : ISOAssistantBase
    {
        private bool m_IsSuspended;

        protected ISOAssistantWithRepetiveBlockBase(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }

        /// <summary>True while the assistant is being edited.</summary>
        public bool IsSuspended
        {
            get { return m_IsSuspended; }
            set
            {
                m_IsSuspended = value;
                OnPropertyChanged(nameof(IsSuspended));
            }
        }

        public override bool IsRepetitive
        {
            get { return true; }
        }
    }
}
