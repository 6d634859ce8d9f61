/*
 * Lets the user edit a library item's program as ISO text in a syntax-highlighted editor. Document
 * must be set before LibraryItem, because the LibraryItem setter calls InitializeTextEditor, which
 * reads the editor settings from Document and loads the item's text. Only OK writes the edited
 * text back to the program; Cancel closes without changing it.
 */
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library.Data;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Highlighting;
using ISOTextEditor.Highlighting;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Library;

namespace Obnotec.TISIS.Controls.Library.EditLibraryOperation
{
    public partial class EditLibraryOperationWindow : TISISWindow, INotifyPropertyChanged
    {
        #region DATA MEMBERS
        /// <summary>
        /// Recreated from the current editor settings on each InitializeTextEditor call.
        /// </summary>
        private ISOHighlighter fISOHighlighter;

        private LibraryItem fLibraryItem;

        private ProgramDocumentBase fDocument;
        #endregion DATA MEMBERS

        #region .constructors
        public EditLibraryOperationWindow()
        {
            InitializeComponent();
        }
        #endregion .constructors

        #region PUBLIC PROPERTIES
        public ProgramDocumentBase Document
        {
            get => fDocument;
            set
            {
                fDocument = value;
                OnPropertyChanged(TISISLocalization.LibraryItemEO);
            }
        }

        /// <summary>
        /// Setting this reloads the editor at once, so if Document is still null,
        /// InitializeTextEditor throws a NullReferenceException.
        /// </summary>
        public LibraryItem LibraryItem
        {
            get => fLibraryItem;
            set
            {
                fLibraryItem = value;
                InitializeTextEditor();
                OnPropertyChanged(TISISLocalization.LibraryItem);
            }
        }
        #endregion PUBLIC PROPERTIES

        #region PUBLIC METHODS
        /// <summary>
        /// Also registers the highlighter globally with HighlightingManager under the name "ISO"
        /// for ".iso" files.
        /// </summary>
        public void InitializeTextEditor()
        {
            fISOHighlighter = new ISOHighlighter(Document.Device.GeneratorDevice.Options.EditorSettings);

            Editor.FontSize   = Document.Device.GeneratorDevice.Options.EditorSettings.FontSize;
            Editor.FontFamily = new FontFamily(Document.Device.GeneratorDevice.Options.EditorSettings.FontName);
            Editor.FontWeight = Document.Device.GeneratorDevice.Options.EditorSettings.IsBold ? FontWeights.Bold : FontWeights.Normal;

            HighlightingManager.Instance.RegisterHighlighting("ISO", new[] { ".iso" }, fISOHighlighter);

            Editor.SyntaxHighlighting = null;
            Editor.SyntaxHighlighting = fISOHighlighter;
            // The dynamic cast resolves ISO at run time, so a program type that lacks that member
            // throws a RuntimeBinderException here.
            Editor.Document.Text      = ((dynamic)fLibraryItem.Program).ISO;
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS
        private void ButtonCancel_OnClick(Object _Sender,
                                          RoutedEventArgs _E)
        {
            DialogResult = false; 
            Close();
        }

        /// <summary>
        /// Commits the edit by copying the editor text into the program's ISO member before
        /// closing.
        /// </summary>
        private void ButtonOK_OnClick(Object _Sender,
                                      RoutedEventArgs _E)
        {
            ((dynamic)LibraryItem.Program).ISO = Editor.Text;

            DialogResult = true; 
            Close();
        }
        #endregion PRIVATE METHODS

        #region INotifyPropertyChanged IMPLEMENTATION
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local first means an unsubscribe between the null check and the
        /// call cannot lead to invoking null.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]String _PropertyName = null)
        {
            PropertyChangedEventHandler aPropertyChanged = PropertyChanged;

            if (aPropertyChanged != null)
            {
                aPropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion INotifyPropertyChanged IMPLEMENTATION
    }
}
