// The main program's plot window shows an operation from its first to its
// last block line; the lines are those of the operation's offsets in its channel's text.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class Operation
    {
        /// <summary>Number (1-based) of the channel line the operation starts on.</summary>
        public int FirstBlockID => LineOfOffset(StartOffset);

        /// <summary>Number (1-based) of the channel line the operation ends on.</summary>
        public int LastBlockID => LineOfOffset(EndOffset);

        private int LineOfOffset(int _Offset)
        {
            string lText = ProgramChannel?.ISOCode ?? string.Empty;
            int lEnd = System.Math.Max(0, System.Math.Min(_Offset, lText.Length));
            int lLine = 1;
            for (int i = 0; i < lEnd; i++)
            {
                if (lText[i] == '\n')
                    lLine++;
            }
            return lLine;
        }
    }
}
