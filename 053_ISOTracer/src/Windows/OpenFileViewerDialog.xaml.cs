using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using ISOTracer.Data;
using Obnotec.TISIS.Common.Controls;

namespace ISOTracer.Windows
{
    /// <summary>
    /// Logique d'interaction pour OpenFileViewerDialog.xaml
    /// </summary>
    public partial class OpenFileViewerDialog : TISISWindow, INotifyPropertyChanged
    {
        #region Variables locales

        /// <summary>
        /// Stores either a local file path or a typed web address; IsWebAddress says which input is
        /// enabled.
        /// </summary>
        private string m_UrlFile;
        private bool m_IsWebAddress;

        #endregion

        #region Propriétés

        /// <summary>
        /// Gets or sets the URL file.
        /// </summary>
        /// <value>
        /// The URL file.
        /// </value>
        public string URLFile
        {
            get => m_UrlFile;
            set
            {
                m_UrlFile = value;
                OnPropertyChanged("URLFile");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is web address.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is web address; otherwise, <c>false</c>.
        /// </value>
        public bool IsWebAddress
        {
            get => m_IsWebAddress;
            set
            {
                m_IsWebAddress = value;
                OnPropertyChanged("IsWebAddress");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenFileViewerDialog"/> class.
        /// </summary>
        public OpenFileViewerDialog()
        {
            // The web address box and its OK button start disabled until the web choice is made.
            IsWebAddress = false;
            this.InitializeComponent();
            this.DataContext = this;
        }

        #endregion

        #region Evénements

        /// <summary>
        /// Importe un fichier local et ferme la fenêtre si l'import a réussi.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void LocalFileButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // The dialog closes only if the import reports success; on failure it stays open and
            // URLFile is unchanged.
            if (ISOTracerManager.Instance.ImportFileViewer(out string _ImportedPath))
            {
                this.URLFile = _ImportedPath;
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Cliqué par l'utilisateur le lien est maintenant sous la forme d'une adresse web (des zones s'ouvrent pour renseigner l'adresse)
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void WebURLButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            IsWebAddress = true;
        }

        /// <summary>
        /// Opérations effectuées au clic du bouton de validation de l'adresse web
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ConfirmWebAddressButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // URLFile already holds the typed address because the box updates on every keystroke.
            this.DialogResult = true;
        }

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            this.DialogResult = false;
        }

        #endregion
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
