using ISOTextEditor.Settings;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    // The edit dialog's names for the editor's settings: the edition section, its text editor
    // highlighting and the operation edition's assistant and trajectory switches.
    internal static class EditOperationSettingsNames
    {
        extension(Obnotec.TISIS.Settings.Configuration.Settings _Settings)
        {
            /// <summary>The editor's settings (the edition section).</summary>
            public EditionSettings EditorSettings => _Settings.Edition;
        }

        extension(EditionSettings _Settings)
        {
            /// <summary>The text editor's settings the operation editor highlights with (<see cref="EditionSettings.TextEditor"/>).</summary>
            public TextEditorSettings Highlighting => _Settings.TextEditor;

            /// <summary>The operation edition shows the assistant (<see cref="EditionSettings.OperationEditionAssistant"/>).</summary>
            public bool IsAssistantVisible
            {
                get { return _Settings.OperationEditionAssistant; }
                set { _Settings.OperationEditionAssistant = value; }
            }

            /// <summary>The operation edition shows the trajectory (<see cref="EditionSettings.OperationEditionTrajectory"/>).</summary>
            public bool IsTrajectoryVisible
            {
                get { return _Settings.OperationEditionTrajectory; }
                set { _Settings.OperationEditionTrajectory = value; }
            }
        }
    }
}
