/*
 * Describes a machine group by id, name and parent group name. The data-member properties raise
 * change notification, and equality is defined by id and name together.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel
{
    [DataContract]
    public class MachineGroup : System.IEquatable<MachineGroup>, INotifyPropertyChanged
    {
        private string name;
        private string parentGroup;
        private long id;

        public MachineGroup()
        {
        }

        /// <summary>
        /// Id has no DataMember attribute, so under the class's DataContract it isn't serialized.
        /// It also raises no PropertyChanged, so views bound to it aren't told of changes.
        /// </summary>
        public long Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMemberAttribute()]
        public string ParentGroup
        {
            get { return this.parentGroup; }
            set { this.parentGroup = value; this.OnPropertyChanged("ParentGroup"); }
        }

        [DataMemberAttribute()]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; this.OnPropertyChanged("Name"); }
        }

        #region IEquatable<MachineGroup> Members

        /// <summary>
        /// Compares Id first and only then Name, using ordinal string equality. other must not be
        /// null, since its members are read without a check.
        /// </summary>
        public bool Equals(MachineGroup other)
        {
            return (this.Id == other.Id) ? (this.Name == other.Name) : false;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChangedEventHandler p = this.PropertyChanged;
            if (p != null) p(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
