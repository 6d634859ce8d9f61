// The editor's program commands the gantt inserts (ProgramEditor.Commands):
// their texts are hidden, so each command's text is a throwing stand-in.
using System;
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>One program command the gantt writes into a channel's text.</summary>
    public sealed class GanttProgramCommand
    {
        private readonly string m_Name;

        internal GanttProgramCommand(string _Name)
        {
            m_Name = _Name;
        }

        /// <summary>The command's text in the program (hidden).</summary>
        public string ProgramCommand
        {
            get { throw new NotSupportedException("Program command text '" + m_Name + "' is not available."); }
        }
    }

    /// <summary>The sub-commands of the create-operation command.</summary>
    public sealed class GanttCreateOperationSubCommands
    {
        /// <summary>Opens a G920 equipment block.</summary>
        public GanttProgramCommand CreateG920 { get; } = new GanttProgramCommand(nameof(CreateG920));

        /// <summary>Calls the equipment's macro.</summary>
        public GanttProgramCommand ExecuteMacro { get; } = new GanttProgramCommand(nameof(ExecuteMacro));
    }

    /// <summary>The editor's commands the gantt inserts.</summary>
    public sealed class GanttProgramEditorCommands
    {
        public GanttCreateOperationSubCommands CreateOperationSubCommands { get; } = new GanttCreateOperationSubCommands();
    }

    internal static class ProgramEditorCommands
    {
        private static readonly GanttProgramEditorCommands s_Commands = new GanttProgramEditorCommands();

        extension(ProgramEditor)
        {
            /// <summary>The editor's commands the gantt inserts.</summary>
            public static GanttProgramEditorCommands Commands => s_Commands;
        }
    }
}
