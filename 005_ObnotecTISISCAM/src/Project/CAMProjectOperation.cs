/*
 * Holds one operation of a CAM project: its channel, id, generation status and an ordered
 * collection of sections, written to XML as attributes plus a nested OperationSections list. Each
 * property setter stores the value and then raises a property-changed notification through
 * TrackableBase. Clone builds a new operation whose sections are copied one by one.
 */
using System;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProjectOperation : TrackableBase, ICloneable
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CAMProjectOperation()
        {
            // Defaults go through the setters, so they take the same notification path as later
            // edits; a new operation starts on channel 0 with id 0 and status NotGenerated.
            Channel = 0;
            Id = 0;
            Status = EnumOperationStatus.NotGenerated;

            // The collection is created here so that Clone and callers can add to it at once
            // without a null check.
            OperationSections = new ObservableTrackableCollection<CAMProjectOperationSection>();
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            var cloneThis = new CAMProjectOperation();

            cloneThis.Channel = this.Channel;
            cloneThis.Status = this.Status;
            cloneThis.Id = this.Id;

            // Each section goes through ObjectCopier.Clone and is cast back to
            // CAMProjectOperationSection before it is added, keeping the source order.
            foreach (var item in this.OperationSections)
                cloneThis.OperationSections.Add((CAMProjectOperationSection)ObjectCopier.Clone(item));

            return cloneThis;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the channel associated with the operation
        /// </summary>
        [XmlAttribute(AttributeName = "Channel")]
        public int Channel
        {
            get { return _Channel; }
            set
            {
                _Channel = value;
                OnPropertyChanged("Channel");
            }
        }

        /// <summary>
        /// Gets and sets the current operation status
        /// </summary>
        [XmlAttribute(AttributeName = "Status")]
        public EnumOperationStatus Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets and sets the operation id
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets and sets the list of operation sections
        /// </summary>
        [XmlArray("OperationSections"), XmlArrayItem("OperationSection")]
        public ObservableTrackableCollection<CAMProjectOperationSection> OperationSections
        {
            get { return _OperationSections; }
            set
            {
                // Replacing the whole collection raises one change notification for
                // OperationSections; adding to or removing from the existing collection does not
                // pass through this setter.
                _OperationSections = value;
                OnPropertyChanged("OperationSections");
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
        private int _Channel;
        private int _Id;
        private EnumOperationStatus _Status;
        private ObservableTrackableCollection<CAMProjectOperationSection> _OperationSections;
        #endregion
    }
}
