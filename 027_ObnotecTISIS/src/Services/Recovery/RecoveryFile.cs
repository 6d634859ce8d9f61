/*
 * Carries the data of one saved recovery entry, with the source file name, save time, content and
 * document type, shaped for XmlSerializer. Each value is written as a child element, and the
 * serializer relies on the implicit public parameterless constructor and the public get/set pairs.
 */
namespace Obnotec.TISIS.Services.Recovery
{
    using System;

    using System.Xml.Serialization;

    public partial class RecoveryFile
    {
        private string originalFileName;
        private DateTime savedTime;
        private string content;
        private string documentType;

        [XmlElement]
        public string OriginalFileName
        {
            get
            {
                return originalFileName;
            }
            set
            {
                originalFileName = value;
            }
        }
        /// <summary>
        /// XmlSerializer writes this DateTime in xs:dateTime form, which includes time-zone
        /// information only when its Kind is Utc or Local.
        /// </summary>
        [XmlElement]
        public DateTime SavedTime
        {
            get
            {
                return savedTime;
            }
            set
            {
                savedTime = value;
            }
        }
        [XmlElement]
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }
        [XmlElement]
        public string DocumentType
        {
            get
            {
                return documentType;
            }
            set
            {
                documentType = value;
            }
        }
    }
}
