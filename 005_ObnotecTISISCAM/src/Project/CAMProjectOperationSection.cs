using System;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.CAM.Project
{
    /// <summary>
    /// Class to hold a section of an operation in a SYP file.  A section is delimited by a start and end line
    /// </summary>
    public partial class CAMProjectOperationSection : TrackableBase, ICloneable
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CAMProjectOperationSection()
        {
            // Defaults give an empty name and a zero range, StartLine 0 and EndLine 0, and leave
            // the section neither read-only nor CAM-editable.
            Name = "";
            StartLine = 0;
            EndLine = 0;
            IsReadOnly = false;
            IsCAMEditable = false;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// All five fields are value types or strings, so this member-by-member copy is already
        /// independent of the source.
        /// </summary>
        public object Clone()
        {
            var cloneThis = new CAMProjectOperationSection();

            cloneThis.Name = this.Name;
            cloneThis.StartLine = this.StartLine;
            cloneThis.EndLine = this.EndLine;
            cloneThis.IsReadOnly = this.IsReadOnly;
            cloneThis.IsCAMEditable = this.IsCAMEditable;

            return cloneThis;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the name of the operation section
        /// </summary>
        [XmlAttribute(AttributeName = "Name")]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                // Every setter raises its change even when the value is unchanged.
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets and sets the line number where the project line begins
        /// </summary>
        [XmlAttribute(AttributeName = "StartLine")]
        public int StartLine
        {
            // No check ties StartLine to EndLine; a caller can store a start after the end, and
            // any range rule must be kept by the code that sets these values.
            get { return _StartLine; }
            set
            {
                _StartLine = value;
                OnPropertyChanged("StartLine");
            }
        }

        /// <summary>
        /// Gets and sets the line number where the project line ends
        /// </summary>
        [XmlAttribute(AttributeName = "EndLine")]
        public int EndLine
        {
            get { return _EndLine; }
            set
            {
                _EndLine = value;
                OnPropertyChanged("EndLine");
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the block can be changed by the user
        /// </summary>
        [XmlAttribute(AttributeName = "IsReadOnly")]
        public bool IsReadOnly
        {
            // IsReadOnly and IsCAMEditable are stored separately, so both can be true at once;
            // nothing here keeps them consistent.
            get { return _IsReadOnly; }
            set
            {
                _IsReadOnly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the block is editable
        /// </summary>
        [XmlAttribute(AttributeName = "IsCAMEditable")]
        public bool IsCAMEditable
        {
            get { return _IsCAMEditable; }
            set
            {
                _IsCAMEditable = value;
                OnPropertyChanged("IsCAMEditable");
            }
        }
        #endregion

        #region Public and internal serialization methods
        #endregion

        #region Public events and event triggers
        #endregion

        #region Public and internal members
        #endregion

        #region Private members
        private string _Name;
        private int _StartLine;
        private int _EndLine;
        private bool _IsReadOnly;
        private bool _IsCAMEditable;
        #endregion
    }
}
