/*
 * Wraps the ordered collection of project operations as an XML root whose Operations element holds
 * one Operation element per entry, with change tracking inherited from TrackableBase.
 */
using System;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.CAM.Project
{
    [XmlRoot()]
    public class CAMProjectOperationList : TrackableBase, ICloneable
    {
        #region Constructor
        public CAMProjectOperationList()
        {
            // Creating the collection here lets Clone append to it without a null check.
            _Operations = new ObservableTrackableCollection<CAMProjectOperation>();
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            var cloneThis = new CAMProjectOperationList();

            // Operations are copied one at a time through ObjectCopier.Clone and added in the same
            // order, so the clone's indexes match the source list.
            foreach (var item in this.Operations)
                cloneThis.Operations.Add((CAMProjectOperation)ObjectCopier.Clone(item));

            return cloneThis;
        }
        #endregion

        #region Public Properties
        [XmlArray("Operations"), XmlArrayItem("Operation")]
        public ObservableTrackableCollection<CAMProjectOperation> Operations
        {
            get { return _Operations; }
            set
            {
                _Operations = value;
                OnPropertyChanged("Operations");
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
        private ObservableTrackableCollection<CAMProjectOperation> _Operations;
        #endregion
    }
}
