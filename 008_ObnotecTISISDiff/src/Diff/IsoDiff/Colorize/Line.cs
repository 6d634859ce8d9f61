using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace Obnotec.TISISDiff.Diff.IsoDiff.Colorize
{
    public class Line
    {
        private string _Text;

        /// <summary>
        /// Text contain in the line
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set
            {
                // Length is kept in step with Text on every assignment. A null value throws here.
                _Text = value;
                Length = value.Length;
            }
        }

        /// <summary>
        /// Start of the line in the editor document.
        /// </summary>
        public int StartOffset { get; set; }
        /// <summary>
        /// Is line  a comment
        /// </summary>
        public bool IsComment { get; set; }
        /// <summary>
        /// Is before the diff color item, it's spaces
        /// </summary>
        public bool BeforeIsSpace { get; set; }
        /// <summary>
        /// Is after the diff color item, it's spaces
        /// </summary>
        public bool AfterIsSpace { get; set; }
        /// <summary>
        /// Length of the text
        /// </summary>
        public int Length { get; set; }
    }
}
