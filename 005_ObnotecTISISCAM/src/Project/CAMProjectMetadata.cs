using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.CAM.Project
{
    /// <summary>
    /// Container for project metadata
    /// </summary>
    [XmlRoot()]
    public class CAMProjectMetadata : TrackableBase, ICloneable
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CAMProjectMetadata()
        {
            // A new project starts at version 100 until a value from the file replaces it.
            _Version = 100;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Copies only Name, so Version returns to 100 and MastercamVersion to null in the copy.
        /// </summary>
        public object Clone()
        {
            var cloneThis = new CAMProjectMetadata();

            cloneThis.Name = this.Name;

            return cloneThis;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the name of the CAM project or SYP file
        /// </summary>
        [XmlElement]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                // Raises the change through TrackableBase so that listeners and any tracking hear
                // every assignment, even when the value is the same.
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets and sets the version of the machine project or SYP file
        /// </summary>
        [XmlElement]
        public int Version
        {
            get { return _Version; }
            set
            {
                _Version = value;
                OnPropertyChanged("Version");
            }
        }

        /// <summary>
        /// Gets and sets the Mastercam version in the project or SYP file
        /// </summary>
        [XmlElement]
        public string MastercamVersion
        {
            get { return _MastercamVersion; }
            set
            {
                _MastercamVersion = value;
                OnPropertyChanged("MastercamVersion");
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
        private int _Version;
        private string _MastercamVersion;
        #endregion
    }
}
