namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names the Part.ISO writer uses: the channel is the path, the content the NC code.
    /// </summary>
    public partial class NCProgram
    {
        public int Channel
        {
            get => Path;
            set => Path = value;
        }

        public string Content
        {
            get => NcCode;
            set => NcCode = value;
        }
    }
}
