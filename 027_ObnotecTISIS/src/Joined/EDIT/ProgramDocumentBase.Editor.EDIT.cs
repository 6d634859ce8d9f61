// Further names the edition, document and part-variable views call
// on a program document, joined to the members that hold them.
using System.Collections.ObjectModel;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private System.Windows.Markup.XmlLanguage language;

        /// <summary>The settings the document was opened with.</summary>
        public Settings.Configuration.Settings Settings => m_Settings;

        /// <summary>The name shown for the document (<see cref="DocumentBase.GetDisplayFilename"/>).</summary>
        public string Label => GetDisplayFilename();

        /// <summary>True when the document is opened in the light view (<see cref="IsLiteDocument"/>).</summary>
        public bool IsLiteView => IsLiteDocument;

        /// <summary>The ISO assistants of the document (<see cref="CurrentISOAssistants"/>).</summary>
        public ObservableCollection<ISOAssistantBase> Assistants => CurrentISOAssistants;

        /// <summary>The help assistants of the document's part variables (<see cref="PartVariableInitAssistants"/>).</summary>
        public ObservableCollection<ISOAssistantBase> HelpAssistants => PartVariableInitAssistants;

        /// <summary>The program shown in the editor (<see cref="SelectedProgramViewModel"/>).</summary>
        public ProgramViewModel ProgramViewModel => SelectedProgramViewModel;

        /// <summary>The language of the ISO editor control (its XmlLanguage), kept in step by the edition view.</summary>
        public System.Windows.Markup.XmlLanguage Language
        {
            get { return language; }
            set
            {
                language = value;
                OnPropertyChanged();
            }
        }

        /// <summary>True when the application option is granted to the running application.</summary>
        public bool HasRight(object _User, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        /// <summary>True when the application option is granted.</summary>
        public bool CheckIfHasOption(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        /// <summary>The view models of the document's programs.</summary>
        public ObservableCollection<ProgramViewModel> GetProgramViewModels()
        {
            return ProgramViewModels;
        }

        /// <summary>Shows the program in the editor.</summary>
        public void OpenProgram(ProgramViewModel _ProgramViewModel)
        {
            SelectedProgramViewModel = _ProgramViewModel;
        }

        /// <summary>Tells the views that the list of program view models changed.</summary>
        public void ViewModelsChanged()
        {
            OnPropertyChanged(nameof(ProgramViewModels));
        }

        /// <summary>Normalizes the ISO code of the document (<see cref="NormalizeIsoCode"/>).</summary>
        public void Normalize()
        {
            NormalizeIsoCode();
        }
    }
}
