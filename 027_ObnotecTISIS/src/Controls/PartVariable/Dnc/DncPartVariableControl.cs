// The DNC page of the part-variable view of a PTO document. It shows the
// document's succession view and passes on its requests to edit a program.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SuccessionEditor;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.SuccessionView;

namespace Obnotec.TISIS.Controls.PartVariable.Dnc
{
    public class DncPartVariableControl : UserControl, INotifyPropertyChanged
    {
        private SuccessionMainView m_SuccessionMainView;
        private MainViewModel m_MainViewModel;
        private ProgramDocumentBase m_Document;
        private bool m_IsReplacementActive;

        /// <summary>Raised when the succession view asks to edit a program.</summary>
        public event EditProgramHandler EditProgram;

        /// <summary>The succession view the page shows.</summary>
        public SuccessionMainView SuccessionMainView
        {
            get { return m_SuccessionMainView; }
            set
            {
                if (m_SuccessionMainView != null)
                    m_SuccessionMainView.EditProgramEvent -= OnSuccessionEditProgram;
                m_SuccessionMainView = value;
                if (m_SuccessionMainView != null)
                    m_SuccessionMainView.EditProgramEvent += OnSuccessionEditProgram;
                Content = m_SuccessionMainView;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Header));
            }
        }

        public MainViewModel MainViewModel
        {
            get { return m_MainViewModel; }
            set
            {
                m_MainViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>True when the counter replacement option is active.</summary>
        public bool IsReplacementActive
        {
            get { return m_IsReplacementActive; }
            set
            {
                m_IsReplacementActive = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The PTO document; the succession view shows the same document.</summary>
        public ProgramDocumentBase Document
        {
            get { return m_Document; }
            set
            {
                m_Document = value;
                if (m_SuccessionMainView != null && m_SuccessionMainView.Document != value)
                    m_SuccessionMainView.Document = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The page header: the label of the succession view.</summary>
        public string Header
        {
            get { return m_SuccessionMainView?.Label; }
        }

        /// <summary>The menu bar of the succession view.</summary>
        public UserControl MenuBar
        {
            get { return m_SuccessionMainView?.MenuBar; }
        }

        /// <summary>Receives the main view model and passes it to the succession view.</summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            m_SuccessionMainView?.Initialize(_MainViewModel);
        }

        private void OnSuccessionEditProgram(Program _Program)
        {
            EditProgram?.Invoke(_Program);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
