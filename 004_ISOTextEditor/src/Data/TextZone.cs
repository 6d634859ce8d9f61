/*
 * Describes a named region of the edited document, located by an AvalonEdit anchor segment whose
 * offsets follow text edits. It carries flags for read-only and CAM-editable status and a
 * TextZoneGroup reference. The constants give the names for the machining, program-start and
 * program-end zones.
 */
using ICSharpCode.AvalonEdit.Document;

namespace ISOTextEditor.Data
{
    public partial class TextZone
    {
        // Machining Zone Name
        public const string MACHINING_NAME = "Machining";
        // Init Zone Name (beginning of program)
        public const string INIT_NAME = "Init";
        // End Zone Name (end of program)
        public const string END_NAME = "End";

        // m_Name
        private string m_Name;
        // m_AnchorSegment
        private AnchorSegment m_AnchorSegment;
        // m_IsReadOnly
        private bool m_IsReadOnly;
        // m_IsCAMEditable
        private bool m_IsCAMEditable;
        private TextZoneGroup m_TextZoneGroup;


        // Constructor
        public TextZone()
        {
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Stays null until assigned, since the constructor sets nothing; Name and TextZoneGroup
        /// likewise.
        /// </summary>
        public AnchorSegment AnchorSegment
        {
            get { return m_AnchorSegment; }
            set { m_AnchorSegment = value; }
        }

        /// <summary>
        /// Both flags default to false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set { m_IsReadOnly = value; }
        }

        public bool IsCAMEditable
        {
            get { return m_IsCAMEditable; }
            set { m_IsCAMEditable = value; }
        }

        public TextZoneGroup TextZoneGroup
        {
            get { return m_TextZoneGroup; }
            set { m_TextZoneGroup = value; }
        }

    }
}
