/*
 * A dialog for a library tool item whose code-behind only holds the Document and LibraryItem and
 * reports when they change; it edits no data itself. OK and Cancel both close the window and
 * differ only in the DialogResult that the caller of ShowDialog receives.
 */
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library.Data;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Library;

namespace Obnotec.TISIS.Controls.Library.EditLibraryTool
{
    public partial class EditLibraryToolWindow : TISISWindow, INotifyPropertyChanged
    {
        #region DATA MEMBERS
        private LibraryItem fLibraryItem;

        private ProgramDocumentBase fDocument;
        #endregion DATA MEMBERS

        #region .constructors
        public EditLibraryToolWindow()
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
                // With no argument, CallerMemberName supplies "Document" as the property name.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the operation editor, setting this loads nothing and only raises PropertyChanged.
        /// </summary>
        public LibraryItem LibraryItem
        {
            get => fLibraryItem;
            set
            {
                fLibraryItem = value;
                OnPropertyChanged();
            }
        }
        #endregion PUBLIC PROPERTIES

        #region PRIVATE METHODS
        private void ButtonCancel_OnClick(Object _Sender,
                                          RoutedEventArgs _E)
        {
            DialogResult = false; 
            Close();
        }

        /// <summary>
        /// Sets DialogResult to true without copying anything back into the item.
        /// </summary>
        private void ButtonOK_OnClick(Object _Sender,
                                      RoutedEventArgs _E)
        {
            DialogResult = true; 
            Close();
        }
        #endregion PRIVATE METHODS

        #region INotifyPropertyChanged IMPLEMENTATION
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local means an unsubscribe between the null check and the call
        /// cannot lead to invoking null.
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
