using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using TISIS.Help.Common.Enums;
using TISIS.Help.Common.Groups;
using TISIS.Help.Common.Helpers;
using TISIS.Help.Common.Links;

namespace TISIS.Help.Common.Help
{
    /// <summary>
    /// Describes a help document installed in the help library.
    /// </summary>
    [System.Serializable]
    public class HelpReference
    {
        /// <summary>
        /// Both versions default to 1.0 and the type to Other, so a document that leaves these
        /// fields out of its XML still has values.
        /// </summary>
        public HelpReference()
        {
            MinTISISVersion = new FileVersion(1, 0);
            DocumentVersion = new FileVersion(1, 0);
            DocumentationType = EnumHelpDocumentationType.Other;
        }

        /// <summary>
        /// LCID of the document.
        /// </summary>
        [XmlAttribute]
        public int LCID { get; set; }

        /// <summary>
        /// The identifier if the documentation, as shown in the <see cref="HelpLinkConfiguration.Identifier"/> document informations.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Has no XML attribute, so it is serialized as an element holding the title and
        /// description.
        /// </summary>
        public HelpLocalizationInfo HelpLocalizationInfo { get; set; }

        /// <summary>
        /// Type of the documentation.
        /// </summary>
        public EnumHelpDocumentationType DocumentationType { get; set; }

        /// <summary>
        /// Gets or sets the help group.
        /// </summary>
        public HelpGroupBase HelpGroup { get; set; }

        /// <summary>
        /// Gets or sets the format of the documentation. Format can be <see cref="EnumHelpFormat.Pdf"/> or <see cref="EnumHelpFormat.Html"/>.
        /// </summary>
        public EnumHelpFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the minimum Tisis version required to use the documentation.
        /// </summary>
        public FileVersion MinTISISVersion { get; set; }

        /// <summary>
        /// Gets or sets the version of the documentation.
        /// </summary>
        public FileVersion DocumentVersion { get; set; }

        /// <summary>
        /// Gets or sets the entry file name of the documentation
        /// (e.g. index.html or filename.pdf)
        /// </summary>
        public string EntryFileName { get; set; }

        /// <summary>
        /// Gets or sets the path to the local documentation folder. Documentation folder
        /// contains :
        /// - Documentation file (PDF or HTML)
        /// - HelpLinkConfiguration file
        /// - Thumbnail file
        /// </summary>
        [XmlIgnore]
        public string DocumentFolderPath { get; set; }

        /// <summary>
        /// Not serialized; it is expected to be loaded separately from the document folder.
        /// </summary>
        [XmlIgnore]
        public HelpLinkConfiguration HelpLinkConfiguration { get; set; }

        #region Methods

        /// <summary>
        /// Replace all informations in the <see cref="HelpReference"/> object with information contained in the
        /// reference passed as a parameter.
        /// </summary>
        /// <param name="_HelpReference">Reference to copy helf documentation data</param>
        public void ReplaceWith(HelpReference _HelpReference)
        {
            // Identifier, LCID, HelpGroup, MinTISISVersion and HelpLinkConfiguration are not
            // copied and keep their current values.
            this.DocumentFolderPath = _HelpReference.DocumentFolderPath;
            this.DocumentVersion = _HelpReference.DocumentVersion;
            this.Format = _HelpReference.Format;
            this.DocumentationType = _HelpReference.DocumentationType;
            this.EntryFileName = _HelpReference.EntryFileName;
            this.HelpLocalizationInfo = _HelpReference.HelpLocalizationInfo;
        }

        /// <inheritdoc/>
        public string GetPath()
        {
            // Throws if DocumentFolderPath or EntryFileName is null, since DocumentFolderPath is
            // never written to XML and has to be set after loading.
            return Path.Combine(this.DocumentFolderPath, this.EntryFileName);
        }

        /// <inheritdoc/>
        public string GetUrl()
        {
            // Joins the parts with a forward slash, whatever separator the folder path already
            // uses.
            return "file://" + this.DocumentFolderPath + "/" + this.EntryFileName;
        }

        /// <inheritdoc/>
        public Bitmap GetThumbnail()
        {
            // Returns null when the folder has no thumbnail file.
            string lThumbnailPath = Path.Combine(DocumentFolderPath, HelpConstants.THUMBNAIL_FILE_NAME);
            if (!File.Exists(lThumbnailPath))
            {
                return null;
            }

            // The copy is taken before the source image is disposed, so the thumbnail file is not
            // left locked.
            using (Image lImage = Image.FromFile(lThumbnailPath))
            {
                return new Bitmap(lImage);
            }
        }

        #endregion
    }
}
