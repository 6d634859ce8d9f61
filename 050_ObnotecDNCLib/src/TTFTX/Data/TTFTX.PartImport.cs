// The names the part import (PTODocumentTTFTXUtils) reads from a TTFTX file.
// Names that stand for an element the file already has forward to it; the others are new
// elements/attributes of the file.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXPartInformation
    {
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string MachineMake { get; set; }
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string NCType { get; set; }
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string PartNumber { get; set; }
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string PartDescription { get; set; }
        [XmlIgnore]
        public double? PartWeight { get; set; }
        [XmlIgnore]
        public int? CostumerUnitCount { get; set; }
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string CostumerUnitDescription { get; set; }
        [XmlIgnore]
        public int? AdviseUnithardness { get; set; }

        /// <summary>The customer (<see cref="Customer"/>).</summary>
        [XmlIgnore]
        public string CustomerName
        {
            get { return Customer; }
            set { Customer = value; }
        }

        /// <summary>The customer's drawing (<see cref="Drawing"/>).</summary>
        [XmlIgnore]
        public string CustomerDrawingName
        {
            get { return Drawing; }
            set { Drawing = value; }
        }

        /// <summary>The advised material (<see cref="Material"/>).</summary>
        [XmlIgnore]
        public string AdviseMaterial
        {
            get { return Material; }
            set { Material = value; }
        }
    }

    public partial class TTFTXTool
    {
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public int TurnToolCatalogTCode { get; set; }
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public int TurnToolCatalogBCode { get; set; }
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public bool UseArticleMaterial { get; set; }
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public string Name { get; set; }
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public string Description { get; set; }

        /// <summary>The article number (<see cref="Article"/>).</summary>
        [XmlIgnore]
        public int ArticleNumber
        {
            get { return Article; }
            set { Article = value; }
        }
    }

    public partial class TTFTXChannel
    {
        /// <summary>The channel number (<see cref="Id"/>).</summary>
        [XmlIgnore]
        public int Index
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <summary>The channel's ISO code (<see cref="ISOCode"/>).</summary>
        [XmlIgnore]
        public string Content
        {
            get { return ISOCode; }
            set { ISOCode = value; }
        }
    }

    public partial class TTFTXGeometry
    {
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public double DirectionWidth { get; set; }

        /// <summary>The geometry number (<see cref="Number"/>).</summary>
        [XmlIgnore]
        public int Index
        {
            get { return Number; }
            set { Number = value; }
        }

        /// <summary>Shape length along X (<see cref="X"/>).</summary>
        [XmlIgnore]
        public double ShapeA
        {
            get { return X; }
            set { X = value; }
        }

        /// <summary>Shape length along Y (<see cref="Y"/>).</summary>
        [XmlIgnore]
        public double ShapeB
        {
            get { return Y; }
            set { Y = value; }
        }

        /// <summary>Shape length along Z (<see cref="Z"/>).</summary>
        [XmlIgnore]
        public double ShapeD
        {
            get { return Z; }
            set { Z = value; }
        }

        /// <summary>Nose radius or width (<see cref="R"/>).</summary>
        [XmlIgnore]
        public double RadiusOrWidth
        {
            get { return R; }
            set { R = value; }
        }

        /// <summary>Tip orientation (<see cref="Q"/>).</summary>
        [XmlIgnore]
        public int Orientation
        {
            get { return Q; }
            set { Q = value; }
        }
    }

    public partial class TTFTXVariable
    {
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public string Description { get; set; }
        [XmlAttribute]
        [System.Xml.Serialization.XmlIgnore]
        public int Group { get; set; }
    }
}
