namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The names the transfer steps give the document's file path (<see cref="FileName"/>, the
    /// full path of the open file).
    /// </summary>
    public abstract partial class DocumentBase
    {
        public string FilePath
        {
            get { return FileName; }
        }

        /// <summary>Recovery files are written for documents with unsaved changes.</summary>
        public bool CanSaveRecoveryFiles
        {
            get { return IsModified; }
        }

        public string FilenamePath
        {
            get { return FileName; }
        }

        /// <summary>Writes the document into the stream (the recovery service's backup copy: SaveCopy).</summary>
        public void Save(System.IO.Stream _Stream)
        {
            SaveCopy(_Stream);
        }
    }
}
