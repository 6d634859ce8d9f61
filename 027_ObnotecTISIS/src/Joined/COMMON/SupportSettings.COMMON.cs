using System.Xml.Serialization;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>
    /// Kind of article a support entry shows (SupportSettingsToImageConverter): tool articles take the tool
    /// image, any other kind the support image.
    /// </summary>
    public enum ArticleTypeId
    {
        Support = 0,
        Tool = 1
    }

    /// <summary>
    /// The names the support image converter reads an entry under: the article is the support number, its
    /// preview the entry's image bytes.
    /// </summary>
    public partial class SupportSettings
    {
        private int _TypeId;

        [XmlIgnore]
        public int ArticleId
        {
            get { return SupportNumber; }
        }

        [XmlIgnore]
        public byte[] ArticlePreviewPhotoPath
        {
            get { return Image; }
        }

        /// <summary>The entry's <see cref="ArticleTypeId"/>; not written to the XML file.</summary>
        [XmlIgnore]
        public int TypeId
        {
            get { return _TypeId; }
            set
            {
                _TypeId = value;
                OnPropertyChanged(nameof(TypeId));
            }
        }
    }
}
