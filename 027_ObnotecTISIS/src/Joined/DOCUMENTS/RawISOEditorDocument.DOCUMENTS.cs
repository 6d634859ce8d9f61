namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        /// <summary>The raw ISO text of the document, as read from and written to its file.</summary>
        public string Content { get; set; }
    }
}
