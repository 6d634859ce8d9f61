namespace Obnotec.TISIS.Services.Recovery
{
    using System;

    using System.Xml.Serialization;

    /// <summary>
    /// The names RecoveryService gives the record's fields: the document's file name
    /// (OriginalFileName), the save time (SavedTime), the Base64 payload (Content) and the
    /// document's assembly-qualified type (DocumentType). Not serialized a second time.
    /// </summary>
    public partial class RecoveryFile
    {
        [XmlIgnore]
        public string FileName
        {
            get { return OriginalFileName; }
            set { OriginalFileName = value; }
        }

        [XmlIgnore]
        public DateTime Date
        {
            get { return SavedTime; }
            set { SavedTime = value; }
        }

        [XmlIgnore]
        public string File
        {
            get { return Content; }
            set { Content = value; }
        }

        [XmlIgnore]
        public string QualifiedType
        {
            get { return DocumentType; }
            set { DocumentType = value; }
        }
    }
}
