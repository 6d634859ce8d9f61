using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Geometry members that Tool, ToolCatalog and PartFile use beside the declared ones, kept in
    /// memory only (not in the XML), and the backing field of PropertyChanged that Clone clears so
    /// that a copy does not notify the original's subscribers.
    /// </summary>
    public partial class Geometry
    {
        private PropertyChangedEventHandler m_NotifyingObjectIsChanged;

        public override event PropertyChangedEventHandler PropertyChanged
        {
            add { m_NotifyingObjectIsChanged += value; }
            remove { m_NotifyingObjectIsChanged -= value; }
        }

        protected override void OnPropertyChanged(string _PropertyName)
        {
            m_NotifyingObjectIsChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        [XmlIgnore]
        public bool Prefix { get; set; }

        [XmlIgnore]
        public double SubX { get; set; }

        [XmlIgnore]
        public double SubY { get; set; }

        [XmlIgnore]
        public int SubChild { get; set; }

        [XmlIgnore]
        public bool PresetableMaterial { get; set; }

        [XmlIgnore]
        public double YLeft { get; set; }

        [XmlIgnore]
        public double YRight { get; set; }

        [XmlIgnore]
        public double YTotal { get; set; }

        [XmlIgnore]
        public double YLeftTotal { get; set; }

        [XmlIgnore]
        public double YRightTotal { get; set; }
    
        // Members the Part.ISO parsers and writers use: ExtendedAttribs are the unused parameters
        // of the tool line; the others are kept here, in memory only.

        [XmlIgnore]
        public Dictionary<string, string> ExtendedAttribs
        {
            get => NotUsedParameters;
            set => NotUsedParameters = value;
        }

        [XmlIgnore]
        public int NLifetime { get; set; }

        [XmlIgnore]
        public int MaxLifeUsage { get; set; }

        [XmlIgnore]
        public double DLengthCompensation { get; set; }

        [XmlIgnore]
        public double DRadiusCompensation { get; set; }

        [XmlIgnore]
        public double Length { get; set; }

        [XmlIgnore]
        public double JetLength { get; set; }

        [XmlIgnore]
        public double Limit1Length { get; set; }

        [XmlIgnore]
        public double Limit2Length { get; set; }

        [XmlIgnore]
        public bool IsMagasin { get; set; }

        [XmlIgnore]
        public int PositionRevolver { get; set; }

        [XmlIgnore]
        public int IndexCorrection { get; set; }

        [XmlIgnore]
        public string SubOp91 { get; set; }

        [XmlIgnore]
        public SubDiameter SubDiameter { get; set; }

        [XmlIgnore]
        public int CWOfSet { get; set; }

        [XmlIgnore]
        public string Op11 { get; set; }

        [XmlIgnore]
        public string Op13 { get; set; }

        [XmlIgnore]
        public string Tipcode { get; set; }

        [XmlIgnore]
        public string StructInsert { get; set; }

        [XmlIgnore]
        public double CornerRadius { get; set; }

        [XmlIgnore]
        public bool IsFinished { get; set; }
}
}
