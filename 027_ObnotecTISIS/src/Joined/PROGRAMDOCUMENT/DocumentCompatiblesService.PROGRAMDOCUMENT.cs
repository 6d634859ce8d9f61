// The compatibility test the document tool manager asks the document for when it
// proposes articles for free positions (DocumentToolManager.UpdateArticlePosition.cs: Document.CompatiblesService
// .ArticleIsCompatibleWith): the tests of the document's machine.
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document
{
    /// <summary>Whether articles can stand together, or an article on a position, on the document's machine.</summary>
    public sealed class DocumentCompatiblesService
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentCompatiblesService(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>True when the two articles can stand on the machine together (<see cref="MachineBase.IsCompatibleArticles"/>).</summary>
        public bool ArticleIsCompatibleWith(ToolArticle _Article, ToolArticle _OtherArticle)
        {
            MachineBase machine = m_Document.Machine;
            return machine != null && machine.IsCompatibleArticles(_Article, _OtherArticle);
        }

        /// <summary>True when the article fits the position of the machine (<see cref="MachineBase.IsCompatiblePosition"/>).</summary>
        public bool ArticleIsCompatibleWith(ToolArticle _Article, PositionDisplay _Position)
        {
            MachineBase machine = m_Document.Machine;
            return machine != null && machine.IsCompatiblePosition(_Article, _Position);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The compatibility tests of the document's machine.</summary>
        public DocumentCompatiblesService CompatiblesService
        {
            get { return new DocumentCompatiblesService(this); }
        }
    }
}
