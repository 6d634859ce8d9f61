namespace Obnotec.TISIS.Library
{
    /// <summary>
    /// A library storage: the project path of the library, the folder of its stored files and whether
    /// it is public. ProjectPath is the storage's Path.
    /// </summary>
    public partial class LibraryStorage
    {
        [System.Xml.Serialization.XmlIgnore]
        public string ProjectPath
        {
            get { return this.Path; }
            set { this.Path = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string StorageFilesLocationPath { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsPublic { get; set; }
    }
}
