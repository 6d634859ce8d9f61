/*
 * Holds a named role identified by a GUID, whose Rights map gives a RightStatusEnum to each
 * UserRightsEnum value and starts every right as Denied. The setters for GUID, Name and
 * IsDeletable raise PropertyChanged, but changes made through SetRight raise nothing. Clone
 * returns a Role with its own copy of the map, so changing the clone's rights leaves the source
 * untouched. RoleComparer treats two roles as equal by GUID alone and ignores their name and
 * rights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TISIS.UserRights.Data.Right;

namespace TISIS.UserRights.Data.Roles
{
    public partial class Role : ICloneable, INotifyPropertyChanged
    {
        #region Private Properties

        private Guid m_Guid;

        private string m_Name;

        private bool m_IsDeletable;

        #endregion

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Seeds one Denied entry for each UserRightsEnum member, so reading Rights with any
        /// defined value succeeds; new roles are deletable by default.
        /// </summary>
        public Role()
        {
            Rights = new Dictionary<UserRightsEnum, RightStatusEnum>();
            foreach (var item in Enum.GetValues(typeof(UserRightsEnum)))
            {
                this.Rights.Add((UserRightsEnum)item, RightStatusEnum.Denied);
            }
            this.IsDeletable = true;
        }

        #endregion

        #region Public Properties

        public Guid GUID
        {
            get { return m_Guid; }
            set { m_Guid = value; OnPropertyChanged("GUID"); }
        }



        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// The setter can swap in a whole new map, so the full coverage from the constructor holds
        /// only while no other dictionary is assigned.
        /// </summary>
        public Dictionary<UserRightsEnum, RightStatusEnum> Rights { get; set; }

        /// <summary>
        /// Overwrites the status when the right is already a key and adds it otherwise, so an
        /// unseeded key gets an entry instead of throwing.
        /// </summary>
        public void SetRight(UserRightsEnum _Right, RightStatusEnum _Status)
        {
            if (this.Rights.ContainsKey(_Right))
            {
                this.Rights[_Right] = _Status;
            }
            else
            {
                this.Rights.Add(_Right, _Status);
            }

        }


        public bool IsDeletable
        {
            set { m_IsDeletable = value; OnPropertyChanged("IsDeletable"); }
            get { return m_IsDeletable; }
        }

        #endregion

        /// <summary>
        /// The all-Denied map seeded by new Role() is discarded and replaced by a copy of this
        /// role's map; the setters fire PropertyChanged on the clone, which has no subscribers yet.
        /// </summary>
        public object Clone()
        {
            var clone = new Role();

            clone.Name = this.Name;
            clone.GUID = this.GUID;
            clone.Rights = this.CloneDictionaryCloningValues(this.Rights);
            clone.IsDeletable = this.IsDeletable;

            return clone;
        }

        /// <summary>
        /// Copies each pair into a dictionary presized to the source count that keeps the source's
        /// key comparer; the values are enums, so this shallow copy is already independent of the
        /// original.
        /// </summary>
        private Dictionary<UserRightsEnum, RightStatusEnum> CloneDictionaryCloningValues<UserRightsEnum, RightStatusEnum>(Dictionary<UserRightsEnum, RightStatusEnum> original)
        {
            Dictionary<UserRightsEnum, RightStatusEnum> ret = new Dictionary<UserRightsEnum, RightStatusEnum>(original.Count, original.Comparer);
            foreach (KeyValuePair<UserRightsEnum, RightStatusEnum> entry in original)
            {
                ret.Add(entry.Key, entry.Value);
            }
            return ret;
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }

    public class RoleComparer : IEqualityComparer<Role>
    {
        /// <summary>
        /// Compares the boxed GUIDs, so two separate Role objects with the same GUID count as
        /// equal.
        /// </summary>
        public bool Equals(Role one, Role two)
        {
            return EqualityComparer<object>.Default.Equals(one.GUID, two.GUID);
        }

        /// <summary>
        /// Hashes only the GUID, which matches Equals.
        /// </summary>
        public int GetHashCode(Role item)
        {
            return EqualityComparer<object>.Default.GetHashCode(item.GUID);
        }
    }
}
