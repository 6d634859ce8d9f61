/*
 * A WPF dialog for editing tool numbers: it binds to its own properties (document, tool article,
 * tool, ISO-code flags and a list of tool number modifications) and raises PropertyChanged so the
 * XAML stays in sync. The caller fills these properties, shows the dialog and reads the
 * modifications back once DialogResult is true. Confirming runs CheckToolNumber, which adds the
 * old numbers of modified rows to the document's exceptional tool numbers and closes the dialog
 * only if at least one number was newly added. A per-row button puts a row's old number back as
 * its new number.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    /// <summary>
    /// Interaction logic for EditToolNumberWindow.xaml
    /// </summary>
    public partial class EditToolNumberWindow : TISISWindow, INotifyPropertyChanged
    {
        public EditToolNumberWindow()
        {
            // The window is its own binding source, set before InitializeComponent so the bindings
            // created while loading the XAML resolve against these properties.
            DataContext = this;

            // The help button is made visible only when the application right reports that the
            // help manager is available; otherwise HelpButtonVisibility is left unchanged.
            if (TISISApplicationRight.GetApplicationRight(EnumApplicationOption.HelpManager) == EnumTISISHelpManagerOption.HelpManagerAvailability)
                HelpButtonVisibility = Visibility.Visible;

            InitializeComponent();

            // The list starts empty; the caller is expected to fill or replace it, and the setter
            // raises PropertyChanged so the bound list refreshes.
            ToolNumberModifications = new List<ToolNumberModification>();
        }

        private       ProgramDocumentBase       _Document;
        private       ToolArticle               _ToolArticle;
        private       ToolArticle               _ToolArticleOriginal;
        private       List<ToolNumberModification> _ToolNumberModifications;
        private       bool                      _UpdateIsoCode;
        private       bool                      _CanModifiedIsoCode;
        private       Tool                      _Tool;

        public ProgramDocumentBase Document
        {
            get => _Document;
            set
            {
                _Document = value;
                OnPropertyChanged();
            }
        }

        public ToolArticle ToolArticle
        {
            get => _ToolArticle;
            set
            {
                _ToolArticle = value;
                OnPropertyChanged();
            }
        }

        public Tool Tool
        {
            get => _Tool;
            set
            {
                _Tool = value;
                OnPropertyChanged();
            }
        }

        public List<ToolNumberModification> ToolNumberModifications
        {
            get => _ToolNumberModifications;
            set
            {
                _ToolNumberModifications = value;
                OnPropertyChanged();
            }
        }

        public bool CanModifiedIsoCode
        {
            get => _CanModifiedIsoCode;
            set
            {
                _CanModifiedIsoCode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// When true, CheckToolNumber searches only the catalogs that contain ToolArticle; when
        /// false, it searches every catalog of the machine group.
        /// </summary>
        public bool UpdateIsoCode
        {
            get => _UpdateIsoCode;
            set
            {
                _UpdateIsoCode = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        /// <summary>
        /// Returns true only if at least one old tool number was newly added to the exceptional
        /// list, either because a single row modifies it or because a tool in the searched catalogs
        /// already uses it. Otherwise it shows the current exceptions and returns false.
        /// </summary>
        private bool CheckToolNumber()
        {
            bool _Result = false;
            var _ExceptionalNumbers = Document.GetExceptionalToolNumbers();
            // Only rows whose type is Modified take part; rows of any other type are ignored.
            var _ExceptionalNumbersModified = ToolNumberModifications.Where(_Modification => _Modification.ModificationType == ToolNumberModification.EnumModificationType.Modified).ToList();
            foreach (var _ToolNumberModification in _ExceptionalNumbersModified)
            {
                var _ToolNumber = _ToolNumberModification.OldToolNumber;
                // A number is added here only if exactly one Modified row has it as OldToolNumber.
                // For example, two rows both with old number 5 give a count of 2, so 5 is skipped
                // here and can be added only by the catalog search below.
                if (_ExceptionalNumbersModified.Count(_Modification => _Modification.OldToolNumber == _ToolNumber) <= 1 && !_ExceptionalNumbers.Contains(_ToolNumber))
                {
                   _ExceptionalNumbers.Add(_ToolNumber);
                   _Result = true;
                }
           }

            foreach (var _ToolNumberModification in _ExceptionalNumbersModified)
            {
                var _ToolNumber = _ToolNumberModification.OldToolNumber;
                // With UpdateIsoCode false the filter lets every catalog through; with it true,
                // only catalogs holding ToolArticle are searched.
                foreach (var _ToolCatalog in ToolArticle.MachineGroup.ToolCatalogs.Where(_Catalog => !UpdateIsoCode || _Catalog.ToolArticles.Contains(ToolArticle)))
                {
                    foreach (var _ToolArticleTmp in _ToolCatalog.ToolArticles)
                    {
                        if (_ToolArticleTmp.Tools.FirstOrDefault(_ToolTmp => _ToolTmp.Number == _ToolNumber) != null)
                        {
                            // The Contains check keeps the list free of duplicates and keeps
                            // _Result false for numbers that were already exceptions.
                            if (!_ExceptionalNumbers.Contains(_ToolNumber))
                            {
                                _ExceptionalNumbers.Add(_ToolNumber);
                                _Result = true;
                            }
                        }
                    }
                }
            }

            if (!_Result)
            {
                // Each exceptional number is appended on its own line after the localized heading,
                // behind a localized label.
                string _Messsage = TisisApplication.Instance.TisisLocalization.GetString(EnumLocalizationContext.MsgBox, "ModifyToolNumberNoChange");
                foreach (int _ExceptionalNumber in _ExceptionalNumbers)
                {
                    string _StringNumber = TisisApplication.Instance.TisisLocalization.GetString(EnumLocalizationContext.MsgBox, "Exception") +" " + _ExceptionalNumber;
                    _Messsage += "\n" + _StringNumber;
                }

                MessageBoxResult _Result2 = MessageBox.Show(_Messsage, "", MessageBoxButton.OK);
                return false;
            }

            return _Result;
        }
        
        private void ButtonModify_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // If the check fails, the dialog stays open so the user can change the rows.
            if (CheckToolNumber())
            {
                DialogResult = true;
                Close();
            }
        }

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = false;
            Close();
        }

        private void ButtonDefaultValue_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is FrameworkElement _Element && _Element.DataContext is ToolNumberModification _Modification)
            {

                // Finds the first article in any catalog with the same ISO code as the edited
                // article, which may be that article itself.
                var _SameArticle = ToolArticle.MachineGroup.ToolCatalogs.SelectMany(_ToolCatalog => _ToolCatalog.ToolArticles).FirstOrDefault(_Tool => _Tool.IsoCode == _ToolArticle.IsoCode);
                var _SameArticleTool = _SameArticle?.Tools.FirstOrDefault(_Tool_ => _Tool_.Number == _Modification.OldToolNumber);
                // The tool is matched by OldToolNumber, so NewToolNumber is set back to the old
                // number. If no article or tool matches, the row is left unchanged.
                if (_SameArticleTool != null)
                    _Modification.NewToolNumber = _SameArticleTool.Number;
            }
        }
    }
}
