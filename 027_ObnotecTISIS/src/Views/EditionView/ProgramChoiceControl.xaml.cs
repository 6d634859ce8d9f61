using System.Windows.Controls;
using Obnotec.TISIS.Document;


namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    /// Logique d'interaction pour ProgramChoiceControl.xaml
    /// </summary>
    public partial class ProgramChoiceControl : UserControl
    {
        private ProgramDocumentBase _document;

        /// <summary>
        /// ctor
        /// </summary>
        public ProgramChoiceControl()
        {
            // Loads the layout from ProgramChoiceControl.xaml; it must run before any child
            // element is used.
            InitializeComponent();
        }

        /// <summary>
        /// Get/Set document
        /// </summary>
        public ProgramDocumentBase Document
        {
            get { return _document; }
            // Plain field with no change notification, so bindings never see a new document;
            // assign it before anything reads it.
            set { _document = value; }
        }
    }
}
