namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>The file's bytes under the names the part viewers read them by.</summary>
    public partial class File
    {
        /// <summary>The file's bytes (<see cref="BinaryFile"/>).</summary>
        public byte[] Content
        {
            get { return this.BinaryFile; }
        }

        /// <summary>The file's bytes (<see cref="BinaryFile"/>).</summary>
        public byte[] GetData()
        {
            return this.BinaryFile;
        }
    }
}
