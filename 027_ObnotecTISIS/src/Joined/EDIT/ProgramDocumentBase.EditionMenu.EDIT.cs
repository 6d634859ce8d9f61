// Names the edition menu bar and edition view call on a program document.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private EnumVersionProduction m_VersionProduction;
        private DocumentTspkManager m_TspkManager;

        /// <summary>The production version of the program (G920 programs carry numbered operation markers).</summary>
        public EnumVersionProduction VersionProduction
        {
            get { return m_VersionProduction; }
            set
            {
                m_VersionProduction = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Shows the document's assistant window (<see cref="ShowAssistantWindow"/>).</summary>
        public void RunDocumentAssistant()
        {
            ShowAssistantWindow();
        }

        /// <summary>The errors the code blocs of the document raise (the succession errors of a PTO document).</summary>
        public IEnumerable<ProgramingErrorBase> CodeBlocCollection
        {
            get { return (this as PTODocument)?.SuccessionErrors ?? Enumerable.Empty<ProgramingErrorBase>(); }
        }

        /// <summary>The document's tool-support manager (created on first use).</summary>
        public DocumentTspkManager TspkManager
        {
            get { return m_TspkManager ?? (m_TspkManager = new DocumentTspkManager()); }
        }

        /// <summary>The axes (X, Y, Z, A, B, C) the channels of the selected program move, in that order.</summary>
        public IList<string> DocumentAxisDescription
        {
            get
            {
                var lAxes = new List<string>();
                var lEditors = SelectedProgramViewModel?.ProgramEditors;
                if (lEditors == null)
                    return lAxes;
                string lText = string.Join("\n", lEditors.Select(_E => _E.Text?.Text ?? string.Empty)).ToUpperInvariant();
                foreach (char lAxis in "XYZABC")
                {
                    for (int i = lText.IndexOf(lAxis); i >= 0 && i < lText.Length - 1; i = lText.IndexOf(lAxis, i + 1))
                    {
                        char lNext = lText[i + 1];
                        bool lStartsWord = i == 0 || !char.IsLetter(lText[i - 1]);
                        if (lStartsWord && (char.IsDigit(lNext) || lNext == '-' || lNext == '.' || lNext == '+'))
                        {
                            lAxes.Add(lAxis.ToString());
                            break;
                        }
                    }
                }
                return lAxes;
            }
        }

        /// <summary>Saves a PTO document as a template (<see cref="PTODocument.SavePTOFileAsTemplate"/>); false for other documents.</summary>
        public bool ExportTemplate(bool _ChangeUUID)
        {
            PTODocument lDocument = this as PTODocument;
            return lDocument != null && lDocument.SavePTOFileAsTemplate(_ChangeUUID);
        }

        /// <summary>The path of the program file the document was opened from.</summary>
        public string OriginalProgramPath => FileName;

        /// <summary>The machine editor the document's operations are created for (<see cref="DocumentTspkManager.TspkProvider"/>).</summary>
        public MachineEditor MachineEditor => TspkManager.TspkProvider as MachineEditor;

        /// <summary>The document's view is hidden: its assistant window is hidden (<see cref="HideAssistantWindow"/>).</summary>
        public void Deactivate()
        {
            HideAssistantWindow();
        }
    }

    public partial class PTODocument
    {
        private bool m_IsTransferMode;

        /// <summary>Whether the document is open only to be sent to a machine (no edition tracking).</summary>
        public bool IsTransferMode
        {
            get { return m_IsTransferMode; }
            set
            {
                m_IsTransferMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The physical machine description the document's geometry is read from.</summary>
        public Obnotec.TISIS.Database.PhysicalMachineDescription PhysicalMachineDescription { get; private set; }

        /// <summary>Analyzes the programs and returns the errors found (<see cref="AnalyzeSuccession"/>).</summary>
        public List<ProgramingErrorBase> CheckSyntaxError()
        {
            return AnalyzeSuccession();
        }

        /// <summary>Stores the physical machine description read for the document.</summary>
        public void SetPhysicalMachineDescription(Obnotec.TISIS.Database.PhysicalMachineDescription _Description)
        {
            PhysicalMachineDescription = _Description;
            OnPropertyChanged(nameof(PhysicalMachineDescription));
        }

        /// <summary>The code of the machine the document is written for (its machine type's name).</summary>
        public string MachineCode => MachineType.ToString();
    }
}
