// Members the document, edition and part views call on the main view model,
// joined to the members that do the work.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Makes the view the selected one (<see cref="SelectedView"/>).</summary>
        public void SelectView(IView _View)
        {
            SelectedView = _View;
        }

        /// <summary>Brings the view to the front (<see cref="SelectedView"/>).</summary>
        public void SelectNextView(IView _View)
        {
            SelectedView = _View;
        }

        /// <summary>Closes the document and its views, once the user agreed to close it (<see cref="CloseDocument"/>).</summary>
        public void RemoveDocument(DocumentBase _Document)
        {
            CloseDocument(_Document);
        }

        /// <summary>Closes the document and its views, once the user agreed to close it (<see cref="CloseDocument"/>).</summary>
        public void CloseFile(DocumentBase _Document)
        {
            CloseDocument(_Document);
        }

        /// <summary>Creates a new sub-program; returns its file name, or null (<see cref="CreateNewSubProgram"/>).</summary>
        public string NewSubProgram()
        {
            return CreateNewSubProgram();
        }

        /// <summary>Asks for an existing sub-program and opens it (<see cref="OpenExistingSubProgram"/>).</summary>
        public void OpenSubProgram()
        {
            OpenExistingSubProgram();
        }

        /// <summary>This main view model (the views hold it and ask it for the application-wide one).</summary>
        public MainViewModel GetInstance()
        {
            return this;
        }

        /// <summary>True when the application option is granted (<see cref="Right.RightManager.GetApplicationOption"/>).</summary>
        public bool IsOptionActive(Right.EnumApplicationOption _Option)
        {
            return Right.RightManager.GetApplicationOption(_Option);
        }

        /// <summary>The wait screen shown while a calculation or generation runs (<see cref="WaitScreenInfo"/>).</summary>
        public Services.Focas.Data.WaitScreenInfo DisplayLoader
        {
            get { return WaitScreenInfo; }
        }

        private EditionCalculationViewModel m_CalculationLoadingViewModel;

        /// <summary>The edition settings the editor margins and calculation display read and write.</summary>
        public EditionCalculationViewModel CalculationLoadingViewModel
        {
            get
            {
                if (m_CalculationLoadingViewModel == null)
                    m_CalculationLoadingViewModel = new EditionCalculationViewModel(this);
                return m_CalculationLoadingViewModel;
            }
        }

        private string m_CurrentSubProgram = string.Empty;

        /// <summary>
        /// Text of the sub-program being edited. A change is announced at once, or once when the
        /// last <see cref="ChangeTracker"/> update ends.
        /// </summary>
        public string CurrentSubProgram
        {
            get { return m_CurrentSubProgram; }
            set
            {
                if (m_CurrentSubProgram == value)
                    return;
                m_CurrentSubProgram = value;
                if (ChangeTracker.IsUpdating)
                    ChangeTracker.MarkChanged("CurrentSubProgram");
                else
                    OnPropertyChanged("CurrentSubProgram");
            }
        }

        private MainViewModelChangeTracker m_ChangeTracker;

        /// <summary>Groups property changes made between BeginUpdate and EndUpdate into one notification each.</summary>
        public MainViewModelChangeTracker ChangeTracker
        {
            get
            {
                if (m_ChangeTracker == null)
                    m_ChangeTracker = new MainViewModelChangeTracker(_Name => OnPropertyChanged(_Name));
                return m_ChangeTracker;
            }
        }
    }

    /// <summary>The settings view of the calculation loading: the edition settings of the current settings.</summary>
    public class EditionCalculationViewModel
    {
        private readonly MainViewModel m_MainViewModel;

        public EditionCalculationViewModel(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        public Settings.Configuration.EditionSettings Settings
        {
            get { return m_MainViewModel.Settings?.Edition; }
        }
    }

    /// <summary>Nested update scopes; the property names changed inside are announced when the outermost scope ends.</summary>
    public class MainViewModelChangeTracker
    {
        private readonly System.Action<string> m_Notify;
        private readonly System.Collections.Generic.List<string> m_Changed = new System.Collections.Generic.List<string>();
        private int m_UpdateDepth;

        public MainViewModelChangeTracker(System.Action<string> _Notify)
        {
            m_Notify = _Notify;
        }

        public bool IsUpdating
        {
            get { return m_UpdateDepth > 0; }
        }

        public void BeginUpdate()
        {
            m_UpdateDepth++;
        }

        public void MarkChanged(string _PropertyName)
        {
            if (!m_Changed.Contains(_PropertyName))
                m_Changed.Add(_PropertyName);
        }

        public void EndUpdate()
        {
            if (m_UpdateDepth == 0)
                return;
            m_UpdateDepth--;
            if (m_UpdateDepth > 0)
                return;
            var lChanged = m_Changed.ToArray();
            m_Changed.Clear();
            foreach (string lName in lChanged)
                m_Notify(lName);
        }
    }
}
