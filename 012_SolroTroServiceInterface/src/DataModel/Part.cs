using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// Part Data Object.
    /// </summary>
    public partial class Part : INotifyPropertyChanged, ICloneable
    {
        #region Properties

        private long _PartID;
        private string _Name;
        private string _Remarks;
        private string _Material;
        private double _Diameter;
        private long _CreationTimeStamp;
        private long _ModifiedTimeStamp;
        private string _Client;
        private IList<FileReference> _PartInfoFiles;
        private IList<FileReference> _PartSetupFiles;

        public Part()
        {
            // Both lists start empty so Clone and bindings can enumerate them; a caller may still
            // replace them with null through the setters.
            PartInfoFiles = new ObservableCollection<FileReference>();
            PartSetupFiles = new ObservableCollection<FileReference>();
        }
        /// <summary>
        /// Unique ID of the part. 
        /// </summary>
        [DataMember]
        public long PartID {
            get { return _PartID; }
            set { _PartID = value; OnPropertyChanged("PartID"); }
        }

        /// <summary>
        /// Name of the Part.
        /// </summary>
        [DataMember]
        public string Name {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Remarks for the part.
        /// </summary>
        [DataMember]
        public string Remarks {
            get { return _Remarks; }
            set { _Remarks = value; OnPropertyChanged("Remarks"); }
        }

        /// <summary>
        /// Material of the Part.
        /// </summary>
        [DataMember]
        public string Material {
            get { return _Material; }
            set { _Material = value; OnPropertyChanged("Material"); }
        }

        /// <summary>
        /// Diameter of the Part.
        /// </summary>
        [DataMember]
        public double Diameter {
            get { return _Diameter; }
            set { _Diameter = value; OnPropertyChanged("Diameter"); }
        }

        /// <summary>
        /// Creation date of the part.
        /// </summary>
        [IgnoreDataMember]
        public DateTime CreationDate
        {
            // Only CreationTimeStamp crosses the service; this date is rebuilt from it on every
            // read.
            get { return FromTimeStamp(CreationTimeStamp); }
            set { CreationTimeStamp = ToTimeStamp(value); }
        }

        /// <summary>
        /// Gets or sets the creation time stamp.
        /// </summary>
        /// <value>
        /// The creation time stamp.
        /// </value>
        [DataMember]
        public long CreationTimeStamp { 
            get { return _CreationTimeStamp; }
            set { _CreationTimeStamp = value; OnPropertyChanged("CreationTimeStamp"); }
        }

        /// <summary>
        /// Modified date of the part.
        /// </summary>
        [IgnoreDataMember]
        public DateTime ModifiedDate
        {
            // Same as CreationDate: a computed view of ModifiedTimeStamp, rebuilt on every read
            // and never serialized.
            get { return FromTimeStamp(ModifiedTimeStamp); }
            set { ModifiedTimeStamp = ToTimeStamp(value); }
        }

        /// <summary>
        /// Gets or sets the modified time stamp.
        /// </summary>
        /// <value>
        /// The modified time stamp.
        /// </value>
        [DataMember]
        public long ModifiedTimeStamp { 
            get { return _ModifiedTimeStamp; }
            set { _ModifiedTimeStamp = value; OnPropertyChanged("ModifiedTimeStamp"); }
        }


        /// <summary>
        /// Owner of the part.
        /// </summary>
        [DataMember]
        public string Client {
            get { return _Client; }
            set { _Client = value; OnPropertyChanged("Client"); }
        }

        /// <summary>
        /// Any IList is accepted here, so after a set the list need not be observable and UI
        /// bindings only see the swap itself.
        /// </summary>
        [DataMember]
        public IList<FileReference> PartInfoFiles { 
            get { return _PartInfoFiles; } 
            set { _PartInfoFiles = value; OnPropertyChanged("PartInfoFiles"); } 
        }

        [DataMember]
        public IList<FileReference> PartSetupFiles { 
            get { return _PartSetupFiles; } 
            set { _PartSetupFiles = value; OnPropertyChanged("PartSetupFiles"); } 
        }
        #endregion

        #region Methods
        #region A deep copy function for the Create New Part From Existing Part functionality 
        /// <summary>
        /// Create A deep copy of the Part object
        /// </summary>
        /// <returns>Returns new copy of Part</returns>
        public object Clone()
        {
            // MemberwiseClone copies the scalar and string fields as they are but shares the list
            // references, so both lists are replaced below.
            Part _Part = (Part)this.MemberwiseClone();

            // Each FileReference is cloned, so editing a file entry on the copy leaves the source
            // part unchanged.
            _Part.PartInfoFiles = new ObservableCollection<FileReference>();
            // Throws if the source list is null, so both lists must be set before Clone is called.
            foreach (FileReference _FileRef in this.PartInfoFiles)
                _Part.PartInfoFiles.Add((FileReference)_FileRef.Clone());

            _Part.PartSetupFiles = new ObservableCollection<FileReference>();
            foreach (FileReference _FileRef in this.PartSetupFiles)
                _Part.PartSetupFiles.Add((FileReference)_FileRef.Clone());

            return _Part;
        }
        #endregion

        #region Time conversion
        /// <summary>
        /// Converts a time into a time stamp.
        /// </summary>
        /// <param name="_Time">The time.</param>
        /// <returns>The time stamp.</returns>
        private long ToTimeStamp(DateTime _Time)
        {
            // Integer division drops sub-unit ticks, so the stored stamp can be earlier than the
            // given date.
            return (_Time.Ticks - Support.PackedResourceReader.ReadInt64(140)) / Support.PackedResourceReader.ReadInt32(148);
        }

        /// <summary>
        /// Converts a time stamp into a time.
        /// </summary>
        /// <param name="_TimeStamp">The time stamp.</param>
        /// <returns>The time.</returns>
        private DateTime FromTimeStamp(long _TimeStamp)
        {
            // Must stay the inverse of ToTimeStamp; change both conversions together or stored
            // stamps will decode to other dates.
            return new DateTime(_TimeStamp * Support.PackedResourceReader.ReadInt32(152) + Support.PackedResourceReader.ReadInt64(156));
        }
        #endregion
        #endregion

        #region Property Changed handling
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot make the call fail.
            PropertyChangedEventHandler _PropertyChangedEvent = PropertyChanged;
            if (_PropertyChangedEvent != null)
                _PropertyChangedEvent(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
    
    /// <summary>
    /// List of Part Data Objects
    /// </summary>
    [CollectionDataContract(Name = "Parts")]
    public class PartList : List<Part>
    {
        /// <summary>
        /// A parameterless constructor keeps the type creatable by code that needs one.
        /// </summary>
        public PartList() { }
        public PartList(IEnumerable<Part> collection) : base(collection) { }
    }
}
