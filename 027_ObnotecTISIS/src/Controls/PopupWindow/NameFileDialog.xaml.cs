/*
 * A dialog asks for a file name, prefilled with the name part of a given path, and reports through
 * a computed property whether the entry is usable as a file name. The window is its own
 * DataContext, so bindings read FileName and IsValidFileName and refresh through PropertyChanged.
 * Every FileName assignment raises both notifications, and loading raises the validity one again.
 * The buttons close the dialog by setting DialogResult.
 */
using System;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls.PopupWindow
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    using Obnotec.TISIS.Common.Controls;

    /// <summary>
    /// Interaction logic for NameFileDialog.xaml
    /// </summary>
    public partial class NameFileDialog : TISISWindow, INotifyPropertyChanged
    {
        #region Constructors

        public NameFileDialog(string _FullPath)
        {
            this.FileName = "";
            this._PathForValidation = "";

            // A null or empty path leaves FileName empty, so IsValidFileName starts out false.
            if (!string.IsNullOrEmpty(_FullPath))
            {
                // Only the last path segment is kept, e.g. "C:\docs\a.txt" gives "a.txt".
                this.FileName = System.IO.Path.GetFileName(_FullPath);
                this._PathForValidation = this.FileName;
            }

            this.InitializeComponent();
            this.DataContext = this;
        }
        #endregion
        #region Methods

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local, so one removed between the null check and the call
            // cannot cause a null invocation.
            var _EventHandler = PropertyChanged;
            if (null == _EventHandler) { return; }

            _EventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
        #region Fields and Properties

        private string _FileName;

        private readonly string _PathForValidation;

        public bool IsValidFileName
        {
            get
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    // The name is valid only if it is non-empty and contains none of the
                    // platform's invalid file name characters, e.g. "a/b" is rejected because '/'
                    // is one of them.
                    return FileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1;
                }
                return false;
            }
        }

        public string FileName
        {
            get { return _FileName; }
            set
            {
                _FileName = value;
                OnPropertyChanged("FileName");
                // IsValidFileName has no backing field, so it is announced whenever its source
                // changes.
                OnPropertyChanged("IsValidFileName");
            }
        }

        #endregion
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = false;
        }

        private void ConfirmButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = true;
        }

        private void NameFileDialogOnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // The constructor set FileName before any binding was listening, so validity is
            // announced once more after loading.
            OnPropertyChanged("IsValidFileName");
        }

        #endregion
    }
}
