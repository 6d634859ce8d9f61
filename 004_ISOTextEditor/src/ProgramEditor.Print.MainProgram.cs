// The names the main program's print helper sets and reads on an editor it builds
// for printing (tool graphic with its overlays, channel title, display and process state taken over
// from the open editor). Written from those callers: plain state, nothing more.
using System.Collections.Generic;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        private ToolGraphicEditor m_ToolGraphicEditor;
        private ChannelInformation m_ChannelInformation;

        /// <summary>The server the editor's requests go to (the print server for a print editor).</summary>
        public object EditorServer { get; set; }

        /// <summary>The tool graphic drawn beside the program text.</summary>
        public ToolGraphicEditor ToolGraphicEditor
        {
            get { return m_ToolGraphicEditor ?? (m_ToolGraphicEditor = new ToolGraphicEditor()); }
        }

        /// <summary>Kind of the channel the editor shows (the tool graphic's channel kind).</summary>
        public int ChannelType { get; set; }

        /// <summary>The title and data of the channel the editor shows.</summary>
        public ChannelInformation ChannelInformation
        {
            get { return m_ChannelInformation ?? (m_ChannelInformation = new ChannelInformation(this)); }
        }

        /// <summary>The container that displays the editor.</summary>
        public object ProgramEditorContainer { get; set; }

        /// <summary>The program of the channel as the HMI holds it.</summary>
        public object HmiChannelProgram { get; set; }

        /// <summary>Provider of the process state shown by the editor.</summary>
        public object ProcessStateProvider { get; set; }

        /// <summary>Data of the process file of the channel.</summary>
        public object ProcessFileData { get; set; }

        /// <summary>True when a process file is available for the channel.</summary>
        public bool IsProcessFileAvailable { get; set; }
    }

    /// <summary>Title of the channel shown by an editor: the set title, else the channel's name.</summary>
    public class ChannelInformation
    {
        private readonly ProgramEditor m_Editor;
        private string m_ChannelTitle;

        public ChannelInformation(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        public string ChannelTitle
        {
            get { return m_ChannelTitle ?? m_Editor.ProgramChannel?.Name ?? string.Empty; }
            set { m_ChannelTitle = value; }
        }
    }

    /// <summary>The tool graphic of an editor: its viewport, position definitions, channel kind and title.</summary>
    public class ToolGraphicEditor
    {
        public ToolGraphicViewport Viewport { get; } = new ToolGraphicViewport();

        public object PositionDefinitions { get; set; }

        public int ChannelType { get; set; }

        public string Title { get; set; }
    }

    public class ToolGraphicViewport
    {
        public ToolGraphicScene Scene { get; } = new ToolGraphicScene();
    }

    /// <summary>The scene of the tool graphic with the overlays drawn over it.</summary>
    public class ToolGraphicScene
    {
        public List<object> Overlays { get; } = new List<object>();
    }
}
