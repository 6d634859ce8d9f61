// What the assistant window (Controls/ISOAssistants/AssistantWindow) reads and calls on its program document:
// whether the assistant is open, the editor view that holds the program editors, the changes the assistant
// made, and the closing of the assistant pane.
using System.Collections.Generic;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private bool isAssistantOpen;

        /// <summary>The assistant of the document is open.</summary>
        public bool IsAssistantOpen
        {
            get => isAssistantOpen;
            set
            {
                if (isAssistantOpen == value)
                    return;
                isAssistantOpen = value;
                OnPropertyChanged(nameof(IsAssistantOpen));
            }
        }

        /// <summary>The changes the assistant made to the program while it was open.</summary>
        public List<string> AssistantChanges { get; } = new List<string>();

        /// <summary>The editor view of the document: the selected program view with its program editors.</summary>
        public ProgramViewModel EditorView => SelectedProgramViewModel;

        /// <summary>Closes the assistant pane of the document. With _KeepChanges false the changes the assistant
        /// recorded are dropped.</summary>
        public void AssistantDockPaneClose(bool _KeepChanges)
        {
            HideAssistantWindow();
            if (!_KeepChanges)
            {
                AssistantChanges.Clear();
            }
            IsAssistantOpen = false;
        }
    }
}
