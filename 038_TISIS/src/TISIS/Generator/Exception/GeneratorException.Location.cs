namespace TISIS.Generator.Exception
{
    /// <summary>
    /// The main program's error list reads the channel of a generator exception as ChannelID; the
    /// document analyzer records the line and the text range it points at.
    /// </summary>
    public partial class GeneratorException
    {
        public int ChannelID
        {
            get { return Channel; }
            set { Channel = value; }
        }

        /// <summary>Line of the program the exception points at (set by the document analyzer).</summary>
        public int LineNumber { get; set; }

        /// <summary>Text of the program range the exception points at (set by the document analyzer).</summary>
        public string Range { get; set; }

        /// <summary>The block the generator exception starts at (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block StartBlokPosition
        {
            get { return Block; }
        }
    }
}
