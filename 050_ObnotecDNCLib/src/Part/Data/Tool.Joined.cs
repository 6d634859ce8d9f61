using System.Collections.Specialized;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Tool members that ToolCatalog, ToolArticle, PartFile and the PTO parser use beside the
    /// declared ones. Number, Position and ParentToolArticle are other names of ToolNumber,
    /// ToolPosition and ToolArticle; the others are kept here, in memory only (not in the XML).
    /// </summary>
    public partial class Tool
    {
        /// <summary>
        /// Kinds of form tool an article can be marked with during the schema update.
        /// </summary>
        public enum TYPEFORMADV
        {
            ADV_1
        }

        [XmlIgnore]
        public int Number
        {
            get => ToolNumber;
            set => ToolNumber = value;
        }

        [XmlIgnore]
        public int Position
        {
            get => ToolPosition;
            set => ToolPosition = value;
        }

        [XmlIgnore]
        public ToolArticle ParentToolArticle
        {
            get => ToolArticle;
            set => ToolArticle = value;
        }

        [XmlIgnore]
        public string Name { get; set; }

        [XmlIgnore]
        public int ID { get; set; }

        [XmlIgnore]
        public bool Live { get; set; }

        [XmlIgnore]
        public double TapPitch { get; set; }

        [XmlIgnore]
        public bool Reamer { get; set; }

        [XmlIgnore]
        public string Holder { get; set; }

        [XmlIgnore]
        public ObservableTrackableCollection<Geometry> GeometryA { get; set; } = new ObservableTrackableCollection<Geometry>();

        [XmlIgnore]
        public ObservableTrackableCollection<Geometry> GeometryB { get; set; } = new ObservableTrackableCollection<Geometry>();

        [XmlIgnore]
        public Geometry GeometryC { get; set; } = new Geometry();

        [XmlIgnore]
        public int XComponentId { get; set; }

        [XmlIgnore]
        public int YComponentId { get; set; }

        [XmlIgnore]
        public int ZComponentId { get; set; }

        /// <summary>
        /// Index of the tool in its article when it was read; clones of an article keep this order.
        /// </summary>
        [XmlIgnore]
        public int InitialIndexInArticle { get; set; }

        /// <summary>
        /// Calibration plane the geometries of schema versions up to 3.4 were measured from.
        /// </summary>
        [XmlIgnore]
        public Geometry PlaneCalibration { get; set; } = new Geometry();

        /// <summary>
        /// Links the tool back to the article it is listed under; the link is not in the XML, so it
        /// is restored this way after a PTO file is read.
        /// </summary>
        public void InitializingWithArticle(ToolArticle _Article)
        {
            ToolArticle = _Article;
        }

        /// <summary>
        /// A change in a geometry collection is reported as a change of that collection, like a
        /// change inside ToolGeometry; nothing is recorded.
        /// </summary>
        private void ObservableGeometryOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            OnPropertyChanged(ReferenceEquals(_Sender, PresetterGeometries) ? nameof(PresetterGeometries) : nameof(Geometries));
        }
    
        // Members the Part.ISO parsers and writers use: NumeroOutil is the tool number,
        // NumberMagasin the position, eToolType the tool type, Article the article, Geometry the
        // geometries and IsUsed the active flag; the others are kept here, in memory only.

        [XmlIgnore]
        public int NumeroOutil
        {
            get => ToolNumber;
            set => ToolNumber = value;
        }

        [XmlIgnore]
        public int NumberMagasin
        {
            get => ToolPosition;
            set => ToolPosition = value;
        }

        [XmlIgnore]
        public EnumToolType eToolType
        {
            get => ToolType;
            set => ToolType = value;
        }

        [XmlIgnore]
        public ToolArticle Article
        {
            get => ToolArticle;
            set => ToolArticle = value;
        }

        [XmlIgnore]
        public ObservableTrackableCollection<Geometry> Geometry
        {
            get => Geometries;
            set => Geometries = value;
        }

        [XmlIgnore]
        public bool IsUsed
        {
            get => IsActive;
            set => IsActive = value;
        }

        [XmlIgnore]
        public bool IsMandatory { get; set; }

        [XmlIgnore]
        public string Introduction { get; set; }

        [XmlIgnore]
        public string Definition { get; set; }
}
}
