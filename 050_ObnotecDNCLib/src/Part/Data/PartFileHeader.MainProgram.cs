// The author a new PTO document writes into its file header.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartFileHeader
    {
        /// <summary>Author of the part (<see cref="PartInfos.Author"/>).</summary>
        public string Author
        {
            get { return Infos.Author; }
            set { Infos.Author = value; this.IsModified = true; }
        }
    }
}
