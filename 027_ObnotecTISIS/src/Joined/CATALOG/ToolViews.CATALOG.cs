using System.Collections.Generic;
using System.Linq;
using ISOTextEditor.Settings;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.Tools;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The tool service of a document (Document.TISIS.ToolService): BeginUpdate/EndUpdate bracket
    /// several catalogue edits into one undo step of the part's history.
    /// </summary>
    public class DocumentToolService
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentToolService(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public void BeginUpdate()
        {
            if (m_Document.File != null && m_Document.File.CommandManager != null)
            {
                m_Document.File.CommandManager.BeginGroup();
            }
        }

        public void EndUpdate()
        {
            if (m_Document.File != null && m_Document.File.CommandManager != null)
            {
                m_Document.File.CommandManager.EndGroup();
            }
        }
    }

    /// <summary>The services of a document as the active tool templates reach them (Document.TISIS).</summary>
    public class DocumentServices
    {
        public DocumentServices(ProgramDocumentBase _Document)
        {
            ToolService = new DocumentToolService(_Document);
        }

        public DocumentToolService ToolService { get; private set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        public DocumentServices TISIS
        {
            get { return new DocumentServices(this); }
        }

        /// <summary>Removes the tool from its article (<see cref="ToolsHelper.DeleteTool"/>).</summary>
        public void RemoveTool(Tool _Tool)
        {
            ToolsHelper.DeleteTool(this, _Tool);
        }

        /// <summary>Adds a geometry to the tool (<see cref="ToolsHelper.AddGeometry"/>).</summary>
        public void AppendGeometry(Tool _Tool)
        {
            ToolsHelper.AddGeometry(this, _Tool);
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ToolViewNamesCatalog
    {
        extension(IView _View)
        {
            /// <summary>The views shown inside a document view (<see cref="Views.DocumentView.DocumentView.SubViews"/>); none for other views.</summary>
            public IEnumerable<IView> ChildViews
            {
                get
                {
                    Views.DocumentView.DocumentView l_DocumentView = _View as Views.DocumentView.DocumentView;
                    return l_DocumentView != null && l_DocumentView.SubViews != null ? l_DocumentView.SubViews : Enumerable.Empty<IView>();
                }
            }

            public IEnumerable<IView> Childrens => _View.ChildViews;
        }

        extension(Obnotec.TISIS.Document.DocumentProgram _Workspace)
        {
            /// <summary>The views open in the program's workspace: the main view model's views.</summary>
            public IEnumerable<IView> Views
            {
                get
                {
                    MainViewModel l_Main = MainViewModel.Instance;
                    return l_Main != null && l_Main.Views != null ? l_Main.Views : Enumerable.Empty<IView>();
                }
            }
        }

        extension(TextEditorSettings _Settings)
        {
            /// <summary>The name of the editor's font (<see cref="TextEditorSettings.FontFamily"/>).</summary>
            public string FontName => _Settings.FontFamily;
        }
    }
}
