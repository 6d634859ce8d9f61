using System.Xml.Serialization;
using System.ComponentModel;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.MRU
{
    /// <summary>
    /// Property based class for serializable objects to be place in the MRU List
    /// </summary>
    public partial class MRUTemplate : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild entries from the
        /// stored MRU list.
        /// </summary>
        public MRUTemplate()
        {
        }

        private EnumMachineType _MachineType;
        /// <summary>
        /// The MachineType parameter of the template. This element is stored as text
        /// in the template and can be read and displayed without fully loading the tor/rbt file.
        /// </summary>
        [XmlElement]
        public EnumMachineType MachineType
        {
            get { return _MachineType; }
            // Raises the event even when the new value equals the old one.
            set { _MachineType = value; OnPropertyChanged(); }
        }

        private EnumMachineSubtype _MachineSubtype;
        /// <summary>
        /// The Machine Subtype parameter of the template. This element is stored as text
        /// in the template and can be read and displayed without fully loading the tor/rbt file.
        /// </summary>
        [XmlElement]
        public EnumMachineSubtype MachineSubtype
        {
            get { return _MachineSubtype; }
            set { _MachineSubtype = value; OnPropertyChanged(); }
        }

        private string _FilePath;
        /// <summary>
        /// The path on the filesystem to the template
        /// </summary>
        [XmlElement]
        public string FilePath
        {
            get { return _FilePath; }
            // Raises PropertyChanged with the name "FileName", not "FilePath", so a binding on
            // FilePath itself gets no update; listeners must watch "FileName".
            set { _FilePath = value; OnPropertyChanged("FileName"); }
        }

        private string _TemplateDescription;
        /// <summary>
        /// The Description element of the saved template. This element is stored as text
        /// in the template and can be read and displayed without fully loading the tor/rbt file.
        /// </summary>
        [XmlElement]
        public string TemplateDescription
        {
            get { return _TemplateDescription; }
            // TemplateDescription, Unit, LCID and IsLANBENORProject raise no change event, so
            // bound views do not refresh when these are set after binding.
            set { _TemplateDescription = value; }
        }

        private EnumUnit _Unit;
        /// <summary>
        /// The Unit element of the saved template. This element is stored as text
        /// in the template and can be read and displayed without fully loading the tor/rbt file.
        /// </summary>
        [XmlElement]
        public EnumUnit Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private int _LCID;
        /// <summary>
        /// The LCID of the  language of the  template
        /// </summary>
        [XmlElement]
        public int LCID
        {
            get { return _LCID; }
            set { _LCID = value; }
        }

        private bool _IsLANBENORProject;
        /// <summary>
        /// Flag that specifies if this is a LANBENOR project
        /// </summary>
        [XmlElement]
        public bool IsLANBENORProject
        {
            get { return _IsLANBENORProject; }
            set { _IsLANBENORProject = value; }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no argument, CallerMemberName fills in the calling property's name, so MachineType
        /// and MachineSubtype raise events under their own names.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Copies the handler to a local first so a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

    }
}
