/*
 * A MahApps flyout that holds an operation library, a program document and its owning
 * EditionMainView, each exposed as a property that raises PropertyChanged so bindings see new
 * values; disposing it disposes LibraryView.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.Library;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class OperationLibraryFlyout : MahApps.Metro.Controls.Flyout, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
    {
        public OperationLibraryFlyout(EditionMainView _EditionMainView)
        {
            // InitializeComponent runs first so the XAML elements exist; the assignment below then
            // goes through the setter and raises PropertyChanged.
            InitializeComponent();

            EditionMainView = _EditionMainView;
        }

        #region Property

        private Obnotec.TISIS.Library.Library<Library.Data.LibraryOperation> _Library;
        public Obnotec.TISIS.Library.Library<Library.Data.LibraryOperation> Library
        {
            get { return this._Library; }
            set
            {
                // The setter raises PropertyChanged on every assignment, even when the value is
                // unchanged.
                this._Library = value;
                OnPropertyChanged();
            }
        }

        private Obnotec.TISIS.Document.ProgramDocumentBase _Document;
        public Obnotec.TISIS.Document.ProgramDocumentBase Document
        {
            get { return this._Document; }
            set
            {
                this._Document = value;
                OnPropertyChanged();
            }
        }

        private EditionMainView _EditionMainView;
        public EditionMainView EditionMainView
        {
            get { return this._EditionMainView; }
            set
            {
                this._EditionMainView = value; OnPropertyChanged();
            }
        }

        #endregion Property

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters pass nothing; copying
        /// the event to a local keeps an unsubscribe between the check and the call from causing a
        /// null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            var c_Event = this.PropertyChanged;
            if (c_Event != null) c_Event(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }

        public void Dispose()
        {
            // Only LibraryView is disposed; the three properties keep their references.
            this.LibraryView.Dispose();
        }
    }
}
