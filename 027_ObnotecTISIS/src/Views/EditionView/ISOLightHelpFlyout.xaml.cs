/*
 * Side flyout in the edition view that shows a short help panel and a button that opens the full
 * ISO editor view for the current program editor. The embedded helpView is refreshed each time the
 * flyout opens, through an IsOpenChanged handler hooked in the constructor. Dispose disposes
 * helpView and unhooks that handler. Document and EditionMainView raise PropertyChanged when set,
 * so bindings re-read them.
 */
using MahApps.Metro.Controls;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using ISOTextEditor;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Views;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    /// Interaktionslogik für ISOLightHelpFlyout.xaml
    /// </summary>
    public partial class ISOLightHelpFlyout : Flyout, INotifyPropertyChanged, IDisposable
    {
        private Library<LibraryOperation> mLibrary = null;
        private ProgramDocumentBase mDocument;
        private EditionMainView mEditionMainView;

        public ISOLightHelpFlyout(EditionMainView _EditionMainView)
        {
            // The main view is stored before InitializeComponent runs. No handler is attached yet
            // at this point, so the change notification it raises reaches no one.
            EditionMainView = _EditionMainView;
            InitializeComponent();
            IsOpenChanged += ISOLightHelpFlyout_IsOpenChanged;
        }

        private void ISOLightHelpFlyout_IsOpenChanged(object sender, RoutedEventArgs e)
        {
            // IsOpenChanged fires both when the flyout opens and when it closes, and only the
            // opening case refreshes the help view.
            if (IsOpen)
            {
                helpView.Refresh();
            }
        }   

        public ProgramDocumentBase Document
        {
            get
            {
                return mDocument;
            }
            set
            {
                mDocument = value;
                OnPropertyChanged("Document");
            }
        }

        public EditionMainView EditionMainView
        {
            get
            {
                return mEditionMainView;
            }
            set
            {
                mEditionMainView = value;
                OnPropertyChanged("EditionMainView");
            }
        }

        private void FullHelpButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Both the target and the argument come from EditionMainView, so that property must be
            // non-null when the button is clicked.
            EditionMainView.OpenISOEditorView(this.EditionMainView.CurrentProgramEditor);          
        }     
        //==========================================================
        // <T>Event.</T>
        //==========================================================   	   
        public event PropertyChangedEventHandler PropertyChanged;
        //==========================================================
        // <T>Event.</T>
        //==========================================================	
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler _PropertyChangedEventHandler = PropertyChanged;
            if (_PropertyChangedEventHandler != null)
            {
                _PropertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        //============================================================
        // <T>Objekt wird beendet.</T>
        //============================================================               
        public void Dispose()
        {
            helpView.Dispose();
            IsOpenChanged -= ISOLightHelpFlyout_IsOpenChanged;
        }
    }
}
