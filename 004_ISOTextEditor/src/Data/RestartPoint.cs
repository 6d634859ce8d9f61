using ICSharpCode.AvalonEdit.Document;

namespace ISOTextEditor.Data
{
    /// <summary>
    /// Forced restart point in simulation
    /// </summary>
    public partial class RestartPoint
    {
        /// <summary>
        /// Initializes a new RestartPoint class
        /// </summary>
        /// <param name="_Anchor">anchor for this restart point</param>
        /// <param name="_NCLine">NCLine restart point</param>
        /// <param name="_IsEnabled">True if enabled, False otherwise</param>
        public RestartPoint(TextAnchor _Anchor, int _NCLine, bool _IsEnabled = true)
        {
            // The anchor moves with edits to the document. NCLine is a separate number that
            // nothing here keeps in sync with the anchor.
            Anchor = _Anchor;
            NCLine = _NCLine;
            // Points are enabled unless the caller says otherwise.
            IsEnabled = _IsEnabled;
        }

        /// <summary>
        /// Anchor in editor
        /// </summary>
        public TextAnchor Anchor { get; set; }
        /// <summary>
        /// NCLine (in editor) that this anchor represents
        /// </summary>
        public int NCLine { get; set; }
        /// <summary>
        /// False if this restart point is disabled
        /// </summary>
        public bool IsEnabled { get; set; }
    }
}
