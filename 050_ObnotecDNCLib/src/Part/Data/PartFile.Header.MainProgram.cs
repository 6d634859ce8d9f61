using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Older shape of the part file the main program's documents read: the file header
    /// (<see cref="Header"/>), the part data (<see cref="Data"/>) and the succession table
    /// (<see cref="SuccessionTable"/>), joined to the informations, programs and succession links of the file.
    /// </summary>
    public partial class PartFile
    {
        private PartFileHeader m_Header;

        /// <summary>Header of the file; its part values are the file's <see cref="Informations"/>.</summary>
        [XmlIgnore]
        public PartFileHeader Header
        {
            get
            {
                if (m_Header == null)
                    m_Header = new PartFileHeader(this);
                return m_Header;
            }
            set
            {
                if (value == null || value == m_Header)
                    return;
                this.Informations = value.Infos;
                this.Header.CopyStateFrom(value);
            }
        }

        /// <summary>Header and programs of the file.</summary>
        [XmlIgnore]
        public PartData Data
        {
            get { return new PartData(this.Header, this.Programs); }
            set
            {
                if (value == null)
                    return;
                if (value.Header != null && value.Header != this.Header)
                {
                    if (value.Header.OwnInformations != null)
                        this.Informations = value.Header.OwnInformations;
                    this.Header.CopyStateFrom(value.Header);
                }
                if (value.Programs != this.Programs)
                {
                    this.Programs.Clear();
                    if (value.Programs != null)
                        foreach (Program program in value.Programs)
                            this.Programs.Add(program);
                }
            }
        }

        /// <summary>The programs of the file (<see cref="Programs"/>).</summary>
        [XmlIgnore]
        public PartData PartProgram => this.Data;

        /// <summary>The succession links of the file (<see cref="ProgramSuccessionLinks"/>).</summary>
        [XmlIgnore]
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks SuccessionTable
        {
            get
            {
                if (this.ProgramSuccessionLinks == null)
                    this.ProgramSuccessionLinks = new Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks();
                return this.ProgramSuccessionLinks;
            }
            set { this.ProgramSuccessionLinks = value; }
        }
    }

    /// <summary>Header and programs of a part file.</summary>
    public class PartData
    {
        public PartData()
        {
            this.Header = new PartFileHeader(null);
            this.Programs = new ObservableCollection<Program>();
        }

        internal PartData(PartFileHeader _Header, ObservableCollection<Program> _Programs)
        {
            this.Header = _Header;
            this.Programs = _Programs;
        }

        public PartFileHeader Header { get; set; }

        public ObservableCollection<Program> Programs { get; set; }

        /// <summary>The channels of every program.</summary>
        public System.Collections.Generic.IEnumerable<ProgramChannel> ProgramChannels
        {
            get
            {
                foreach (Program program in this.Programs)
                    foreach (ProgramChannel channel in program.ProgramChannels)
                        yield return channel;
            }
        }
    }

    /// <summary>Behaviour of a PTO template.</summary>
    public class PTOBehaviour
    {
        public int SaveTemplateOnIFAFirstStart { get; set; }
    }

    /// <summary>Identifier of a part: a generated GUID, or one the customer gave.</summary>
    public class PartGuid
    {
        public PartGuid(string _Value, bool _IsCustomerDefined)
        {
            this.Value = _Value;
            this.IsCustomerDefined = _IsCustomerDefined;
        }

        public string Value { get; private set; }

        public bool IsCustomerDefined { get; private set; }

        public static PartGuid NewGuid()
        {
            return new PartGuid(Guid.NewGuid().ToString(), false);
        }

        public override string ToString()
        {
            return this.Value;
        }
    }

    /// <summary>
    /// Header of a part file: the part values are read from and written to the owner's
    /// <see cref="PartFile.Informations"/>; the rest is the header's own state.
    /// </summary>
    public partial class PartFileHeader
    {
        private readonly PartFile m_Owner;
        private readonly PartInfos m_Own;

        internal PartFileHeader(PartFile _Owner)
        {
            m_Owner = _Owner;
            if (_Owner == null)
                m_Own = new PartInfos();
            this.PTOBehaviour = new PTOBehaviour();
        }

        internal PartInfos OwnInformations => m_Own;

        internal PartInfos Infos
        {
            get
            {
                if (m_Owner == null)
                    return m_Own;
                if (m_Owner.Informations == null)
                    m_Owner.Informations = new PartInfos();
                return m_Owner.Informations;
            }
        }

        /// <summary>True when a header value changed since the last <see cref="ClearModified"/>.</summary>
        public bool IsModified { get; private set; }

        /// <summary>Identifier of the template (<see cref="PartInfos.TemplateName"/>).</summary>
        public string ShortIdentifier
        {
            get { return Infos.TemplateName; }
            set { Infos.TemplateName = value; this.IsModified = true; }
        }

        /// <summary>Unique identifier of the template (<see cref="PartInfos.TemplateID"/>).</summary>
        public string UUID
        {
            get { return Infos.TemplateID; }
            set { Infos.TemplateID = value; this.IsModified = true; }
        }

        /// <summary>Version of the template (<see cref="PartInfos.Version"/>).</summary>
        public int TemplateVersion
        {
            get { return Infos.Version; }
            set { Infos.Version = value; this.IsModified = true; }
        }

        public EnumMachineType MachineType
        {
            get { return Infos.MachineType; }
            set { Infos.MachineType = value; this.IsModified = true; }
        }

        public EnumMachineSubtype MachineSubtype
        {
            get { return Infos.MachineSubtype; }
            set { Infos.MachineSubtype = value; this.IsModified = true; }
        }

        public double Diameter
        {
            get { return Infos.Diameter; }
            set { Infos.Diameter = value; this.IsModified = true; }
        }

        public int UpgradeNumber { get; set; }

        public PartGuid PartID { get; set; } = PartGuid.NewGuid();

        public DateTime LastModified { get; set; }

        public double? BarLength { get; set; }

        public EnumTemplateType Type { get; set; }

        public PTOBehaviour PTOBehaviour { get; set; }

        public void UpdateModificationDate()
        {
            this.LastModified = DateTime.Now;
            this.IsModified = true;
        }

        public void AcceptChanges()
        {
            this.IsModified = false;
        }

        public void ClearModified()
        {
            this.IsModified = false;
        }

        internal void CopyStateFrom(PartFileHeader _Other)
        {
            this.UpgradeNumber = _Other.UpgradeNumber;
            this.PartID = _Other.PartID;
            this.LastModified = _Other.LastModified;
            this.BarLength = _Other.BarLength;
            this.Type = _Other.Type;
            this.PTOBehaviour = _Other.PTOBehaviour;
        }
    }
}

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ProgramChannel
    {
        /// <summary>Identifier of the channel as the analyzer results name it: its path (<see cref="Path"/>).</summary>
        [XmlIgnore]
        public int ID => Path;
    }
}
