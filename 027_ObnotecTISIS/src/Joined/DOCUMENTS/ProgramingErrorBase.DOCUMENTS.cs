namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// An ISO block (instruction) an error points at: its raw text, its line in the program and the
    /// block that follows it.
    /// </summary>
    public class ErrorBlockElement
    {
        public string RawValue { get; set; }

        public int LineNumber { get; set; }

        public ErrorBlockElement NextBlockElement { get; set; }

        public override string ToString()
        {
            return this.RawValue;
        }
    }

    /// <summary>The blocks of the source and of the destination program an error concerns.</summary>
    public class ErrorBlockRanges
    {
        public ErrorBlockElement Source { get; set; }

        public ErrorBlockElement Destination { get; set; }
    }

    public abstract partial class ProgramingErrorBase
    {
        private ErrorBlockRanges m_Ranges = new ErrorBlockRanges();

        /// <summary>The block at which the compared code ends (where the error was found).</summary>
        public ErrorBlockElement EndBlockElement { get; set; }

        /// <summary>The blocks of the source and destination programs the error's details point at.</summary>
        protected ErrorBlockRanges ranges
        {
            get { return m_Ranges; }
            set { m_Ranges = value ?? new ErrorBlockRanges(); }
        }

        /// <summary>The blocks of the source and destination programs the error's details point at.</summary>
        public ErrorBlockRanges Ranges
        {
            get { return this.ranges; }
            set { this.ranges = value; }
        }
    }

    public partial class ErrorDetail
    {
        /// <summary>A detail with its text and the block it points at.</summary>
        public ErrorDetail(string _Message, ErrorBlockElement _BlockElement)
        {
            this.Message = _Message;
            this.BlockElement = _BlockElement;
        }

        /// <summary>The block the detail points at (null when none).</summary>
        public ErrorBlockElement BlockElement { get; set; }

        /// <summary>The text of the detail (<see cref="Message"/>).</summary>
        public string ErrorMessage
        {
            get { return this.Message; }
            set { this.Message = value; }
        }

        /// <summary>The text of the detail (<see cref="Message"/>).</summary>
        public string ErrorDetailMessage
        {
            get { return this.Message; }
            set { this.Message = value; }
        }
    }
}
