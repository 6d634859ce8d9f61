using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.TISIS.Library.NameServer.Properties;

namespace Obnotec.TISIS.Library.Data 
{
    /// <summary>
    /// Provides information about stored data
    /// </summary>
    public partial class LibraryTag : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Both fields are strings, which cannot change, so a memberwise copy already gives a tag
        /// that is independent of its source.
        /// </summary>
        private string _Value;
        private string _Name;

        /// <summary>
        /// Gets or sets the tag's name
        /// </summary>
        [XmlAttribute]
        public string Name 
        { 
            get { return _Name;}
            set 
            { 
                _Name = value;
                OnPropertyChanged(Resources.PROP_NAME_NAME);
            }
        }

        /// <summary>
        /// The tag's name under the name TagCollection looks tags up by; not written to XML.
        /// </summary>
        [XmlIgnore]
        public string Tag
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [XmlAttribute]
        public string Value 
        {
            get { return _Value;}
            set 
            { 
                _Value = value;
                OnPropertyChanged(Resources.PROP_NAME_VALUE);
            }
        }

        #region IClonable interface
        /// <summary>
        /// Clones the instance
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy is enough for the string fields; the clone starts with no subscribers.
            LibraryTag clone = (LibraryTag)this.MemberwiseClone();
            clone.PropertyChanged = null;
            return clone;
        }
        #endregion

        #region INotifyPropertyChanged interface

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
            // Checks for handlers first, because raising the event with no subscribers would throw
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
