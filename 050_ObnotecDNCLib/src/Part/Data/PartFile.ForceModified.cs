// The force-modified mark the main program's program document keeps on a part file.
using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>Marks a part file as modified although nothing in it changed (set with the time it was forced).</summary>
    public class PartFilePersistenceFlags
    {
        /// <summary>When the file was forced to count as modified; null while it is not.</summary>
        public DateTime? ForceModifiedTime { get; private set; }

        public void SetForceModified(DateTime _Time)
        {
            this.ForceModifiedTime = _Time;
        }

        public void ClearForceModified()
        {
            this.ForceModifiedTime = null;
        }

        public bool IsForceModified()
        {
            return this.ForceModifiedTime.HasValue;
        }
    }

    public partial class PartFile
    {
        private readonly PartFilePersistenceFlags m_PersistenceFlags = new PartFilePersistenceFlags();

        /// <summary>The force-modified mark of the part file.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public PartFilePersistenceFlags PersistenceFlags
        {
            get { return m_PersistenceFlags; }
        }

        /// <summary>The path of the file on disk (the file's <see cref="MetaData"/> path).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FilePath
        {
            get { return MetaData != null ? MetaData.FilePath : null; }
            set { MetaData.FilePath = value; }
        }
    }
}
