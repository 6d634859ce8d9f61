// The edition view overwrites a CAM zone only while the user
// has not edited it (TextZone.IsUnchanged): the zone keeps the text it was inserted with
// (stored by ProgramEditor.InsertTextZone) and compares it with its current text.
namespace ISOTextEditor.Data
{
    public partial class TextZone
    {
        /// <summary>The text the zone was inserted with.</summary>
        public string OriginalText { get; set; }

        /// <summary>
        /// True when the zone's current text is still the text it was inserted with. A zone whose
        /// original text or document is not known counts as changed.
        /// </summary>
        public bool IsUnchanged
        {
            get
            {
                return OriginalText != null && Document != null && AnchorSegment != null
                    && Document.GetText(AnchorSegment) == OriginalText;
            }
        }
    }
}
