/*
 * Dialog window that lets the user pick two program files to compare and reports whether the pair
 * can be compared. Choosing a file assigns its name property, whose setter tests that the file
 * exists. The existence setter then reads the machine type by extension: the project extension
 * goes to CAMProjectManager, .pto goes to PTOParser, and any other file goes to DNCParserBase. It
 * then calls CheckPrograms, and after that the name setter calls UpdateFilter. CheckPrograms turns
 * both sides into one SameMachine message, and UpdateFilter narrows the other side's open-file
 * filter to the chosen file's family. The instance is its own DataContext, and OK or Cancel ends
 * the dialog through DialogResult.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using Obnotec.DNCLib.ArticleCatalog.Parser;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Localization;
using EnumMachineType = Obnotec.DNCLib.EnumMachineType;
using IOPath = System.IO.Path;

namespace Obnotec.TISISDiff.Views.OpeningView
{
    /// <summary>
    /// Interface logic for <see cref="OpeningCompareView"/>.xaml.
    /// </summary>
    public partial class OpeningCompareView : INotifyPropertyChanged
    {
        #region Fields

        private string m_FirstProgramName;
        private string m_SecondProgramName;
        private bool m_FirstProgramExist;
        private bool m_SecondProgramExist;
        private EnumMachineType m_FirstMachineType;
        private EnumMachineType m_SecondMachineType;
        /// <summary>
        /// Holds the result of CheckPrograms as a message kind, not as a flag, and is exposed
        /// through SameMachine.
        /// </summary>
        private EnumMessageType m_SameMachine;
        /// <summary>
        /// OpenFileDialog filter strings, rebuilt by UpdateFilter and read only when a browse
        /// button opens its dialog.
        /// </summary>
        private string m_FirstProgramFilter;
        private string m_SecondProgramFilter;

        #endregion

        #region Construtors

        public OpeningCompareView()
        {
            // Set before InitializeComponent so bindings declared in the XAML resolve against this
            // instance from the start.
            DataContext = this;

            InitializeComponent();
            // Each name assignment runs the full setter chain, and File.Exists is false for an
            // empty name, so the machine type ends as U. The explicit U assignments that follow
            // restate that state for both sides.
            FirstProgramName = "";
            FirstProgramExist = false;
            FirstMachineType = EnumMachineType.U;
            SecondProgramName = "";
            SecondProgramExist = false;
            SecondMachineType = EnumMachineType.U;

            // Four parts joined by bars, which OpenFileDialog reads as alternating description and
            // pattern entries. UpdateFilter rebuilds the same string when neither file or both
            // files exist.
            FirstProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));
            SecondProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));

            // With both machine types U, this sets SameMachine to MissingProgram as the starting
            // message.
            CheckPrograms();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting a path runs the whole chain in order. First come existence and machine type
        /// through FirstProgramExist, which also reruns CheckPrograms. Then UpdateFilter runs,
        /// reading the new existence flag, and only then is the change notification raised.
        /// </summary>
        public string FirstProgramName
        {
            get => m_FirstProgramName;
            set
            {
                m_FirstProgramName = value;
                // Must come before UpdateFilter, whose choice of branch depends on this flag.
                FirstProgramExist = System.IO.File.Exists(value);
                UpdateFilter();
                OnPropertyChanged("FirstProgramName");
            }
        }

        /// <summary>
        /// This setter does not check the file itself; the name setter is what passes in the
        /// File.Exists result. Whatever value is assigned, the machine type is recomputed from the
        /// current name.
        /// </summary>
        public bool FirstProgramExist
        {
            get => m_FirstProgramExist;
            set
            {
                m_FirstProgramExist = value;
                // The extension is compared without regard to case, as in UpdateFilter and
                // CheckPrograms, so a name ending in ".PTO" uses the PTO parser.
                if(String.Equals(IOPath.GetExtension(FirstProgramName), CAMProjectManager.PROJECT_FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    // A false flag forces U, which CheckPrograms treats as a missing program.
                    FirstMachineType = value ? CAMProjectManager.Default.GetMachineType(FirstProgramName) : EnumMachineType.U;
                }
                else if (String.Equals(IOPath.GetExtension(FirstProgramName), ".pto", StringComparison.OrdinalIgnoreCase))
                {
                    var pto = new PTOParser().Parse(FirstProgramName);
                    FirstMachineType = value ? pto.Informations.MachineType : EnumMachineType.U;
                }
                else
                {
                    FirstMachineType = value ? DNCParserBase.GetMachineType(FirstProgramName) : EnumMachineType.U;
                }

                // Runs after the machine type is set so the comparison sees the new value.
                CheckPrograms();
                OnPropertyChanged("FirstProgramExist");
            }
        }

        /// <summary>
        /// U is the value given when the file is absent, and CheckPrograms tests for it before
        /// anything else.
        /// </summary>
        public EnumMachineType FirstMachineType
        {
            get => m_FirstMachineType;
            set
            {
                m_FirstMachineType = value;
                OnPropertyChanged("FirstMachineType");
            }
        }

        /// <summary>
        /// Mirrors FirstProgramName for the comparison side, with the same order of existence
        /// check, filter update and notification.
        /// </summary>
        public string SecondProgramName
        {
            get => m_SecondProgramName;
            set
            {
                m_SecondProgramName = value;
                SecondProgramExist = System.IO.File.Exists(value);
                UpdateFilter();
                OnPropertyChanged("SecondProgramName");
            }
        }

        public bool SecondProgramExist
        {
            get => m_SecondProgramExist;
            set
            {
                m_SecondProgramExist = value;
                // The same extension dispatch as the first program, and the same case-insensitive
                // comparison.
                if(String.Equals(IOPath.GetExtension(SecondProgramName), CAMProjectManager.PROJECT_FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    SecondMachineType = value ? CAMProjectManager.Default.GetMachineType(SecondProgramName) : EnumMachineType.U;
                }
                else if (String.Equals(IOPath.GetExtension(SecondProgramName), ".pto", StringComparison.OrdinalIgnoreCase))
                {
                    var pto = new PTOParser().Parse(SecondProgramName);
                    SecondMachineType = value ? pto.Informations.MachineType : EnumMachineType.U;
                }
                else
                {
                    SecondMachineType = value ? DNCParserBase.GetMachineType(SecondProgramName) : EnumMachineType.U;
                }

                // As for the first program, the comparison runs only after SecondMachineType has
                // its new value.
                CheckPrograms();
                OnPropertyChanged("SecondProgramExist");
            }
        }

        public EnumMachineType SecondMachineType
        {
            get => m_SecondMachineType;
            set
            {
                m_SecondMachineType = value;
                OnPropertyChanged("SecondMachineType");
            }
        }

        /// <summary>
        /// A message kind from CheckPrograms rather than a true/false answer: MissingProgram,
        /// DifferentMachineType, SameProgram, DifferentDocument or NoMessage.
        /// </summary>
        public EnumMessageType SameMachine
        {
            get => m_SameMachine;
            set
            {
                m_SameMachine = value;
                OnPropertyChanged("SameMachine");
            }
        }

        /// <summary>
        /// The setter raises no PropertyChanged, so a new value only takes effect when
        /// ButtonSearchFirstProgram_OnClick next builds its dialog.
        /// </summary>
        public string FirstProgramFilter
        {
            get => m_FirstProgramFilter;
            set
            {
                m_FirstProgramFilter = value;
            }
        }

        public string SecondProgramFilter
        {
            get => m_SecondProgramFilter;
            set
            {
                m_SecondProgramFilter = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Chooses the browse filters from which files exist. With both or neither, each side gets
        /// the full four-part filter so either file can be replaced. With only one, that side's
        /// filter drops the project extension entry and the other side is limited to the chosen
        /// file's family. The families are .dnc/.h, .wpf/.tibe, the project extension and .pto,
        /// matched after ToLower, and an extension outside them gives the other side a general
        /// filter.
        /// </summary>
        private void UpdateFilter()
        {
            var programExtension1 = IOPath.GetExtension(FirstProgramName);
            var programExtension2 = IOPath.GetExtension(SecondProgramName);

            if (FirstProgramExist && SecondProgramExist)
            {
                FirstProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));
                SecondProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));
            }
            else if (FirstProgramExist)
            {
                FirstProgramFilter = String.Format("{0}|{1}|{2}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), LocalizationManager.GetLocalizedString("DialogAllFiles", false));
                // Example: if the first file is Part.H, the second dialog gets the pattern
                // *.DNC;*.H, so only that family can be picked for comparison.
                if (programExtension1 != null && (programExtension1.ToLower() == ".dnc" || programExtension1.ToLower() == ".h"))
                {
                    SecondProgramFilter = String.Format("{0}*.DNC;*.H|*.DNC;*.H", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false));
                }
                else if (programExtension1 != null && (programExtension1.ToLower() == ".wpf" || programExtension1.ToLower() == ".tibe"))
                {
                    SecondProgramFilter = String.Format("{0}*.WPF;*.TIBE|*.WPF;*.TIBE", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false));
                }
                else if (programExtension1 != null && programExtension1.ToLower() == CAMProjectManager.PROJECT_FILE_EXTENSION)
                {
                    SecondProgramFilter = $"{LocalizationManager.GetLocalizedString("DialogProject", false)}|*{CAMProjectManager.PROJECT_FILE_EXTENSION}";
                }
                else if (programExtension1 != null && programExtension1.ToLower() == ".pto")
                {
                    // A PTO file is only paired with another PTO file, so the second dialog offers
                    // *.PTO alone.
                    SecondProgramFilter = $"{LocalizationManager.GetLocalizedString("DialogAllFiles", false)}|*.PTO";
                }
                else
                {
                    SecondProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));
                }
            }
            else if (SecondProgramExist)
            {
                // The same selection as above with the roles swapped, driven by the second file's
                // extension.
                SecondProgramFilter = String.Format("{0}|{1}|{2}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), LocalizationManager.GetLocalizedString("DialogAllFiles", false));

                if (programExtension2 != null && (programExtension2.ToLower() == ".dnc" || programExtension2.ToLower() == ".h"))
                {
                    FirstProgramFilter = String.Format("{0}*.DNC;*.H|*.DNC;*.H", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false));
                }
                else if (programExtension2 != null && (programExtension2.ToLower() == ".wpf" || programExtension2.ToLower() == ".tibe"))
                {
                    FirstProgramFilter = String.Format("{0}*.WPF;*.TIBE|*.WPF;*.TIBE", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false));
                }
                else if (programExtension2 != null && programExtension2.ToLower() == CAMProjectManager.PROJECT_FILE_EXTENSION)
                {
                    FirstProgramFilter = $"{LocalizationManager.GetLocalizedString("DialogProject",false)}|*{CAMProjectManager.PROJECT_FILE_EXTENSION}";
                }
                else if (programExtension2 != null && programExtension2.ToLower() == ".pto")
                {
                    FirstProgramFilter = $"{LocalizationManager.GetLocalizedString("DialogAllFiles", false)}|*.PTO";
                }
                else
                {
                    // The fallback here joins three parts ending with the project extension,
                    // unlike the four-part fallback for the second side.
                    FirstProgramFilter = String.Format("{0}|{1}|{2}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION);
                }
            }
            else
            {
                FirstProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));
                SecondProgramFilter = String.Format("{0}|{1}|{2}|{3}", LocalizationManager.GetLocalizedString("DialogProgramFilesDisplay", false), LocalizationManager.GetLocalizedString("DialogProgramFiles", false), CAMProjectManager.PROJECT_FILE_EXTENSION, LocalizationManager.GetLocalizedString("DialogAllFiles", false));
            }
        }
        /// <summary>
        /// Sets SameMachine from the first rule that applies, in this order: a U machine type on
        /// either side, then differing machine types, then identical paths, then extension
        /// families.
        /// </summary>
        private void CheckPrograms()
        {
            if (FirstMachineType == EnumMachineType.U || SecondMachineType == EnumMachineType.U)
            {
                SameMachine = EnumMessageType.MissingProgram;
            }
            else if (FirstMachineType != SecondMachineType)
            {
                SameMachine = EnumMessageType.DifferentMachineType;
            }
            else if (FirstProgramName == SecondProgramName)
            {
                // Paths are compared with plain string equality, so the same file written with
                // different letter case goes on to the extension check instead.
                SameMachine = EnumMessageType.SameProgram;
            }
            else
            {
                var programExtension1 = IOPath.GetExtension(FirstProgramName);
                var programExtension2 = IOPath.GetExtension(SecondProgramName);

                // GetExtension returns null only for a null path. In that case no branch assigns,
                // and SameMachine keeps its previous value.
                if (programExtension1 != null && programExtension2 != null)
                {
                    // Both extensions must fall in the same family. Example: with equal machine
                    // types, a.dnc and b.H give NoMessage, while a.dnc and b.wpf give
                    // DifferentDocument.
                    if ((programExtension1.ToLower() == ".dnc" || programExtension1.ToLower() == ".h") && (programExtension2.ToLower() == ".dnc" || programExtension2.ToLower() == ".h")
                        || (programExtension1.ToLower() == ".wpf" || programExtension1.ToLower() == ".tibe") && (programExtension2.ToLower() == ".wpf" || programExtension2.ToLower() == ".tibe")
                        || (programExtension1.ToLower() == ".pto") && (programExtension2.ToLower() == ".pto")
                        || (programExtension1.ToLower() == CAMProjectManager.PROJECT_FILE_EXTENSION) && (programExtension2.ToLower() == CAMProjectManager.PROJECT_FILE_EXTENSION))
                    {
                        SameMachine = EnumMessageType.NoMessage;
                    }
                    else
                    {
                        SameMachine = EnumMessageType.DifferentDocument;
                    }
                }
            }
        }
        #endregion

        #region INotifyProperty

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Reads the event once so the null check and the call use the same delegate; with no
            // subscribers nothing is raised.
            var h = PropertyChanged;
            h?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// The filter in force is whatever UpdateFilter last left, so once a second file exists
        /// this dialog is narrowed to that file's family.
        /// </summary>
        private void ButtonSearchFirstProgram_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            var l_OpenFileDialog = new OpenFileDialog();
            l_OpenFileDialog.Filter = FirstProgramFilter;
            l_OpenFileDialog.Multiselect = false;
            l_OpenFileDialog.Title = LocalizationManager.GetLocalizedString("OpenProgramDialog", false);

            bool? l_Result = l_OpenFileDialog.ShowDialog();
            // Only a true result assigns the name. Cancelling leaves the current name and
            // everything derived from it unchanged.
            if (l_Result == true)
            {
                FirstProgramName = l_OpenFileDialog.FileName;
            }
        }

        private void ButtonSearchSecondProgram_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            var l_OpenFileDialog = new OpenFileDialog();
            l_OpenFileDialog.Filter = SecondProgramFilter;
            l_OpenFileDialog.Multiselect = false;
            l_OpenFileDialog.Title = LocalizationManager.GetLocalizedString("ComparaisonProgramDialog", false);

            bool? l_Result = l_OpenFileDialog.ShowDialog();
            if (l_Result == true)
            {
                // Assigning here reruns existence, machine type, CheckPrograms and UpdateFilter
                // for the comparison side.
                SecondProgramName = l_OpenFileDialog.FileName;
            }
        }

        private void ButtonOk_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and hands this
            // value back to the caller.
            DialogResult = true;
        }

        private void ButtonCancel_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            // False reports cancellation the same way; the names chosen so far remain on the
            // instance.
            DialogResult = false;
        }
        #endregion
    }
}
