using System;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    // Names the main program (027 MainViewModel, supports settings) reads a package's tool supports
    // and program pieces under when it builds the per-support settings entries.

    /// <summary>
    /// A program piece a support package offers for its supports (a selectable part of the program
    /// the support is used with); the settings entry of a support keeps the package's pieces and the
    /// selected one.
    /// </summary>
    public class ProgramPiece : ICloneable
    {
        [XmlElement]
        public string Name { get; set; }

        public object Clone()
        {
            return new ProgramPiece { Name = this.Name };
        }

        public override string ToString()
        {
            return this.Name;
        }
    }

    public partial class ToolSupport
    {
        private string sSupportFile;

        /// <summary>The file of the package the support comes from; stored settings entries are matched by it.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string SupportFile
        {
            get { return this.sSupportFile; }
            set
            {
                string _old = this.sSupportFile;
                this.sSupportFile = value;
                base.LogPropertyChange("SupportFile", _old, value);
            }
        }

        /// <summary>The name of the support's machine type (<see cref="MachineType"/>).</summary>
        [XmlIgnore]
        public string MachineName
        {
            get { return this.MachineType.ToString(); }
        }

        /// <summary>The support's own values a settings entry takes over (number, description, machine type).</summary>
        [XmlIgnore]
        public ToolSupport Properties
        {
            get { return this; }
        }
    }

    public partial class SupportPackage
    {
        private bool bAutoOriginEnabled;

        private ObservableTrackableCollection<ProgramPiece> oobsProgramPieces = new ObservableTrackableCollection<ProgramPiece>();

        /// <summary>Whether the supports of the package set their origin automatically.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public bool AutoOriginEnabled
        {
            get { return this.bAutoOriginEnabled; }
            set
            {
                bool _old = this.bAutoOriginEnabled;
                this.bAutoOriginEnabled = value;
                base.LogPropertyChange("AutoOriginEnabled", _old, value);
            }
        }

        /// <summary>The program pieces the package offers; the first is preselected for a new support entry.</summary>
        [XmlArray("ProgramPieces")]
        [XmlArrayItem("ProgramPiece")]
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<ProgramPiece> ProgramPieces
        {
            get { return this.oobsProgramPieces; }
            set
            {
                ObservableTrackableCollection<ProgramPiece> _old = this.oobsProgramPieces;
                this.oobsProgramPieces = value ?? new ObservableTrackableCollection<ProgramPiece>();
                base.LogPropertyChange("ProgramPieces", _old, value);
            }
        }
    }
}
