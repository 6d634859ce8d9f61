using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CAM.Communication;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    /// Bündelt die für das Einfügen einer komplexen Operation notwendigen Informationen.
    /// </summary>
    public partial class ComplexOperationInsertionRequest
    {
        /// <summary>
        /// Plain holder with no validation: every field starts at its default (null, false, first
        /// enum value) until the caller sets it.
        /// </summary>
        private TISIS.Controls.CAM.EnumInsertionLocation mInsertionLocation;
        private bool mSynchronizationNeeded;
        private ISOTextEditor.ProgramEditor mProgramEditor;
        /// <summary>
        /// A text anchor moves with edits to the document, so the insertion point stays valid while
        /// text before it changes.
        /// </summary>
        private ICSharpCode.AvalonEdit.Document.ITextAnchor mInsertionAnchor;
        /// <summary>
        /// Operation data kept together with the insertion target so the caller can synchronize
        /// after inserting.
        /// </summary>
        private MastercamSwissOutputOperation mMastercamSwissOutputOperation;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ComplexOperationInsertionRequest()
        {
          
        }

        /// <summary>
        /// Ausgabeobjekt von Mastercam Swiss zur Synchronisation.
        /// </summary>
        public MastercamSwissOutputOperation MastercamSwissOutputOperation
        {
            get
            {
                return mMastercamSwissOutputOperation;
            }
            set
            {
                mMastercamSwissOutputOperation = value;
            }
        } 

        /// <summary>
        /// Gibt oder setzt das aktuelle ISO-Programmeditor, wo die Einfügung gehen sollte.
        /// </summary>
        public ISOTextEditor.ProgramEditor ProgramEditor
        {
            get
            {
                return mProgramEditor;
            }
            set
            {
                mProgramEditor = value;
            }
        }

        /// <summary>
        /// Gibt oder setzt die Position für die Einfügung von der komplexen Operation.
        /// </summary>
        public ICSharpCode.AvalonEdit.Document.ITextAnchor InsertionAnchor
        {
            get
            {
                return mInsertionAnchor;
            }
            set
            {
                mInsertionAnchor = value;
            }
        }

        /// <summary>
        /// Gibt oder setzt die Einfügeposition für die Einfügung von der komplexen Operation.
        /// </summary>
        public Controls.CAM.EnumInsertionLocation InsertionLocation
        {
            get
            {
                return mInsertionLocation;
            }
            set
            {
                mInsertionLocation = value;
            }
        }

        /// <summary>
        /// Zeigt, ob eine Synchronisation bei der Einfügung  gebraucht ist.
        /// </summary>
        public bool SynchronizationNeeded
        {
            get
            {
                return mSynchronizationNeeded;
            }
            set
            {
                // No check ties this flag to MastercamSwissOutputOperation being set; the consumer
                // must handle true with a null operation.
                mSynchronizationNeeded = value;
            }
        }
    }
}
