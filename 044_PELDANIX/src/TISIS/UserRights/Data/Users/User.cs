using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TISIS.UserRights.Serialization.Users;
using System.Windows.Media.Imaging;
using System.ComponentModel;

namespace TISIS.UserRights.Data.Users
{
    /// <summary>
    /// An abstract representation of a User in PELDANIX
    /// </summary>
    public partial class User : RightsOwner, INotifyPropertyChanged
    {
        bool m_IsDeletable = false;
        
        /// <summary>
        /// Contstructor
        /// </summary>
        public User()
        {
            // The setter raises PropertyChanged, so this also notifies any listener, though none
            // can be attached yet during construction.
            IsDeletable = false;
        }

        /// <summary>
        /// Creates a new instance of UserSerialized
        /// </summary>
        /// <returns>a new instance of UserSerialized</returns>
        public virtual UserSerialized NewInstanceSerialized()
        {
            // The base user has no serialized form. Only overrides such as WindowsDomainUser
            // produce one, so callers must not invoke this on a plain User.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the Image from <see cref="UserImagePath"/>
        /// </summary>
        public virtual BitmapImage Image
        {
            get
            {
                // This is the fallback picture that derived users return when no photo can be
                // loaded.
                return new BitmapImage(new Uri("/Images/Users/Default.png", UriKind.RelativeOrAbsolute));
            }
        }
        /// <summary>
        /// Get/Set the <see cref="Image"/>'s URI on the disk or web
        /// <para>Can be null</para>
        /// </summary>
        public virtual string UserImagePath { get; set; }

        public override string ToString()
        {
            return UserName;
        }

        public virtual string ToStringFolder()
        {
            // The GUID keeps folder names distinct when two users share a UserName.
            return string.Format("[" + StringHelper.UserConstants.UserNamePrefix + "] {0} - {1}", UserName, GUID);
        }

        /// <summary>
        /// True if this <see cref="User"/> can be deleted
        /// </summary>
        public bool IsDeletable
        {
            get
            {
                return m_IsDeletable;
            }
            set
            {
                m_IsDeletable = value;
                OnPropertyChanged();
            }
        }

        public virtual User Clone()
        {
            // IsDeletable is not copied, so the clone starts as not deletable.
            User _Clone = new User();
            _Clone.UserName = this.UserName;
            _Clone.GUID = this.GUID;
            // The clone gets its own set holding the same Role objects. Adding or removing roles
            // on the clone leaves this user's set untouched.
            _Clone.Roles = new HashSet<Roles.Role>(Roles);
            return _Clone;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            // The handler is copied to a local first so that a listener unsubscribing between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler _NotifyPropertyChanged = PropertyChanged;

            if (_NotifyPropertyChanged == null)
                return;

            _NotifyPropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
