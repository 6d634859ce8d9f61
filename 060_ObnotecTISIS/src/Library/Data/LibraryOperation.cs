using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.NameServer.Properties;

namespace Obnotec.TISIS.Library.Data 
{
    /// <summary>
    /// Represents information about how an operation is stored
    /// </summary>
    public partial class LibraryOperation : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Backing fields. OriginalOperationId has no XML element and no change notification.
        /// </summary>
        private string _Name;
        private int _Channel;
        private string _IsoCode;
        private EnumMachineType _MachineType;
        private List<LibraryUsedTool> _UsedTools;
        private EnumUnit _Unit;
        private EnumOperationIcon _Icon;
        private Guid _OriginalOperationId;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LibraryOperation()
        {
            // Starts as an empty list so that Clone and the XML reader can add to it without a
            // null check.
            _UsedTools = new List<LibraryUsedTool>();
        }

        /// <summary>
        /// Gets or sets the operation name.
        /// </summary>
        [XmlElement]
        public string Name 
        { 
            get { return _Name;} 
            set 
            { 
                _Name = value;
                // The event name comes from the resources and is shared with LibraryTag.Name.
                OnPropertyChanged(Resources.PROP_NAME_NAME);
            }
        }

        /// <summary>
        /// Gets or sets the operation channel.
        /// </summary>
        [XmlElement]
        public int Channel
        {
            get { return _Channel; }
            set
            {
                _Channel = value;
                OnPropertyChanged(Resources.PROP_NAME_CHANNEL);
            }
        }

        /// <summary>
        /// Gets or sets the original operation instance id
        /// </summary>
        [XmlIgnore]
        public Guid OriginalOperationId
        {
            get { return _OriginalOperationId; }
            // Not serialized and raises no event, so it is lost on an XML round trip and bound
            // views are not told of changes.
            set { _OriginalOperationId = value; }
        }

        /// <summary>
        /// Gets or sets the icon type.
        /// </summary>
        [XmlElement]
        public EnumOperationIcon Icon
        {
            get { return _Icon; }
            set
            {
                _Icon = value;
                OnPropertyChanged(Resources.PROP_NAME_ICON);
            }
        }

        /// <summary>
        /// Gets or sets the machine type.
        /// </summary>
        [XmlElement]
        public EnumMachineType MachineType
        {
            get { return _MachineType; }
            set
            {
                _MachineType = value;
                OnPropertyChanged(Resources.PROP_NAME_MACHINE_TYPE);
            }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        [XmlElement]
        public EnumUnit Unit
        {
            get { return _Unit; }
            set
            {
                _Unit = value;
                OnPropertyChanged(Resources.PROP_NAME_UNIT);
            }
        }

        /// <summary>
        /// Gets or sets the ISO code.
        /// </summary>
        [XmlElement]
        public string IsoCode 
        {
            get { return _IsoCode; }
            set
            {
                _IsoCode = value;
                OnPropertyChanged(Resources.PROP_NAME_ISO_CODE);
            }
        }

        /// <summary>
        /// Gets or sets a list of Used Tools
        /// </summary>
        [XmlArrayItem(ElementName = "UsedTool"), XmlArray]
        public List<LibraryUsedTool> UsedTools
        {
            get { return _UsedTools; }
            // Replacing the list raises the event. Adding or removing entries in the existing list
            // does not, since List<T> gives no change notice.
            set
            {
                _UsedTools = value;
                OnPropertyChanged(Resources.PROP_NAME_USED_TOOLS);
            }
        }

        #region INotifyPropertyChanged intf.
        /// <summary>
        /// Event that is raised when a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Implementation of the property changed event
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        #region ICloneable intf.
        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Value fields and strings come across as they are. A string cannot change, so sharing
            // it is harmless.
            var _Copy = (LibraryOperation)MemberwiseClone();
            _Copy.PropertyChanged = null;
            // Gives the copy a list of its own, so adding or removing tools on one object does not
            // affect the other. Assigning through the property raises the copy's PropertyChanged.
            _Copy.UsedTools = new List<LibraryUsedTool>();
            // Each tool is cloned in turn. A null entry in UsedTools makes this loop throw.
            foreach (var _UsedTool in UsedTools)
                _Copy.UsedTools.Add((LibraryUsedTool)_UsedTool.Clone());

            return _Copy;
        }
        #endregion
    }
}
