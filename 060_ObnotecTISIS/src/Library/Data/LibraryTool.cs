/*
 * Holds one library tool's name, channel, machine type, unit and tool article as properties marked
 * for XML element serialization. Each setter first stores the value in its backing field and then
 * calls OnPropertyChanged with the property's name, so listeners that read the property during the
 * event see the new value.
 */
namespace Obnotec.TISIS.Library.Data
{
    using System.Xml.Serialization;
    using Obnotec.DNCLib;
    using Obnotec.DNCLib.Part.Data;
    using System.ComponentModel;

    public partial class LibraryTool: INotifyPropertyChanged
    {
        #region Data Members
        string name;
        int channel;
        EnumMachineType machineType;
        EnumUnit unit;
        ToolArticle toolArticle;
        #endregion Data Members

        #region Construction
        /// <summary>
        /// The public parameterless constructor lets XmlSerializer create instances before it
        /// assigns the element values through the setters.
        /// </summary>
        public LibraryTool()
        {
        }
        #endregion Construction
        [XmlElement]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                // The event is raised on every assignment, even when the new value equals the old
                // one.
                OnPropertyChanged(nameof(Name));
            }
        }
        [XmlElement]
        public int Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
                OnPropertyChanged(nameof(Channel));
            }
        }
        [XmlElement]
        public EnumMachineType MachineType
        {
            get
            {
                return machineType;
            }
            set
            {
                machineType = value;
                OnPropertyChanged(nameof(MachineType));
            }
        }
        [XmlElement]
        public EnumUnit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
                OnPropertyChanged(nameof(Unit));
            }
        }
        [XmlElement]
        public ToolArticle ToolArticle
        {
            get
            {
                return toolArticle;
            }
            set
            {
                toolArticle = value;
                OnPropertyChanged(nameof(ToolArticle));
            }
        }
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Callers pass nameof explicitly; with no argument the compiler supplies the calling
        /// member's name.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers the event field is null, so setting a property only updates the
            // field.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion INotifyPropertyChanged Members
    }
}
