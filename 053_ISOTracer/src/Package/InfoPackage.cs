/*
 * Metadata stored as infopackage.xml inside a package: a version attribute plus creation and
 * last-modified timestamps. All are set when an instance is created.
 */
using System;
using System.Xml.Serialization;

namespace ISOTracer.Package
{
    [Serializable]
    public class InfoPackage
    {
        public InfoPackage()
        {
            Version = "1.0.0";
            CreationDate = DateTime.Now;
            LastModifiedDate = DateTime.Now;
        }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlElement]
        public DateTime CreationDate { get; set; }

        [XmlElement]
        public DateTime LastModifiedDate { get; set; }

        /// <summary>
        /// Same result as the constructor; both timestamps take the local DateTime.Now.
        /// </summary>
        public static InfoPackage Create()
        {
            return new InfoPackage
            {
                CreationDate = DateTime.Now,
                LastModifiedDate = DateTime.Now
            };
        }
    }
}
