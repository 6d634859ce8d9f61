// The commands the tools view records when it enables or disables a tool (ToolsMainView.EnableTool): the tool
// set at a position of the machine (SetToolCmd: the first tool of the article of the tool's unit at that
// position is replaced, or the tool is added when the article has none), and the two commands that
// mark the start and the end of the enabling in the history (the change itself is the SetToolCmd
// between them; they only carry the tools for the views that follow undo and redo).
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>Sets a tool at a position of the machine.</summary>
    public sealed class SetToolCmd : CommandBase
    {
        private readonly ToolsCurrentMachine m_Machine;
        private readonly int m_Position;
        private readonly Tool m_Tool;
        private ToolArticle m_Article;
        private Tool m_Replaced;

        public SetToolCmd(ToolsCurrentMachine _Machine, int _Position, Tool _Tool)
        {
            m_Machine = _Machine;
            m_Position = _Position;
            m_Tool = _Tool;
            AddRelatedSource(_Tool);
        }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Redo()
        {
            if (m_Machine == null || m_Tool == null)
            {
                return;
            }
            int l_Unit = m_Tool.ParentToolArticle != null ? m_Tool.ParentToolArticle.PathNumber : 0;
            m_Article = m_Machine.ToolCatalogs.SelectMany(_Catalog => _Catalog.ToolArticles)
                .FirstOrDefault(_A => _A.PathNumber == l_Unit && _A.Position == m_Position);
            if (m_Article == null)
            {
                return;
            }
            m_Replaced = m_Article.Tools.FirstOrDefault();
            if (m_Replaced != null)
            {
                m_Article.Tools[0] = m_Tool;
            }
            else
            {
                m_Article.Tools.Add(m_Tool);
            }
        }

        public override void Undo()
        {
            if (m_Article == null)
            {
                return;
            }
            int l_Index = m_Article.Tools.IndexOf(m_Tool);
            if (l_Index < 0)
            {
                return;
            }
            if (m_Replaced != null)
            {
                m_Article.Tools[l_Index] = m_Replaced;
            }
            else
            {
                m_Article.Tools.RemoveAt(l_Index);
            }
        }
    }

    /// <summary>Marks the start of a tool enabling in the history.</summary>
    public sealed class BeginEnableToolCmd : CommandBase
    {
        public BeginEnableToolCmd(ToolsCurrentMachine _Machine, Tool _ExistingTool, int _Position, bool _ToolAlreadyExist, int _SpindlePosition, int _Pocket)
        {
            Machine = _Machine;
            ExistingTool = _ExistingTool;
            Position = _Position;
            ToolAlreadyExist = _ToolAlreadyExist;
            SpindlePosition = _SpindlePosition;
            Pocket = _Pocket;
            AddRelatedSource(_ExistingTool);
        }

        public ToolsCurrentMachine Machine { get; private set; }
        public Tool ExistingTool { get; private set; }
        public int Position { get; private set; }
        public bool ToolAlreadyExist { get; private set; }
        public int SpindlePosition { get; private set; }
        public int Pocket { get; private set; }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }

    /// <summary>Marks the end of a tool enabling in the history.</summary>
    public sealed class EndEnableToolCmd : CommandBase
    {
        public EndEnableToolCmd(ToolsCurrentMachine _Machine, Tool _Tool, bool _IsNewTool, int _SpindlePosition)
        {
            Machine = _Machine;
            Tool = _Tool;
            IsNewTool = _IsNewTool;
            SpindlePosition = _SpindlePosition;
            AddRelatedSource(_Tool);
        }

        public ToolsCurrentMachine Machine { get; private set; }
        public Tool Tool { get; private set; }
        public bool IsNewTool { get; private set; }
        public int SpindlePosition { get; private set; }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Undo()
        {
        }

        public override void Redo()
        {
        }
    }
}
