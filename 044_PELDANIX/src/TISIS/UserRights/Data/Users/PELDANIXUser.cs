/*
 * Holds a bindable user record with a password, its confirmation, an image path and an RFID tag
 * id, and raises PropertyChanged on every set so bound views refresh. Setting Password or
 * ConfirmationPass also notifies a property named IsOK, and setting UserImagePath also notifies
 * Image, so those values are read again. The Image and ImagePassword getters build a new
 * BitmapImage on every read, from either the stored path or a packaged resource.
 * NewInstanceSerialized copies fields into a serialized form, and Clone builds a separate user
 * whose role set is new but holds the same Role objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Users;
using TISIS.UserRights.Serialization.Roles;
using TISIS.UserRights.Serialization.Users;

namespace TISIS.UserRights.Data.Users
{
    /// <summary>
    /// <para>Utilisateur du système de l'application</para>
    /// <para>Ver 1.00.00 du 08/06/2016</para>
    /// </summary>
    public partial class PELDANIXUser : User, INotifyPropertyChanged
    {
        #region 'Variables'

        /// <summary>
        /// Backing field for Password, stored exactly as assigned.
        /// </summary>
        private string m_Password;
        private string m_ConfirmationPass;
        private string m_UserImagePath;
        private string m_TagUuid;
        #endregion

        #region 'Constructeur'

        /// <summary>
        /// All fields start null, so Image returns the packaged default picture until a path is
        /// set.
        /// </summary>
        public PELDANIXUser() : base()
        {
        }
        #endregion

        #region 'Propriétés'

        /// <summary>
        /// Le mot de passe associé

        /// </summary>
        public string Password
        {
            get
            {
                return this.m_Password;
            }

            // The value is stored without comparing it to the old one, so assigning the same value
            // still raises both notifications.
            set
            {
                this.m_Password = value;
                this.OnPropertyChanged("Password");
                this.OnPropertyChanged("IsOK");
            }
        }

        /// <summary>
        /// La confirmation du mot de passe associé

        /// </summary>
        public string ConfirmationPass
        {
            get
            {
                return this.m_ConfirmationPass;
            }

            // Mirrors the Password setter so that IsOK is notified when either side of the pair
            // changes.
            set
            {
                this.m_ConfirmationPass = value;
                this.OnPropertyChanged("ConfirmationPass");
                this.OnPropertyChanged("IsOK");
            }
        }

        /// <summary>
        /// L'image de l'utilisateur courant
        /// <para>ver 1.00.00</para>
        /// </summary>
        public override BitmapImage Image
        {
            get
            {
                // A null or empty path selects the packaged default image, but a whitespace-only
                // path goes to the else branch.
                if (this.UserImagePath == null || this.UserImagePath == String.Empty)
                {
                    return new BitmapImage((new Uri("pack://application:,,,/Rm.Libraries.UserRights;component/Resources/User_1.png")));
                }
                else
                {
                    // The path must parse as an absolute URI, and a full file path such as
                    // C:\img.png qualifies; a relative path makes the Uri constructor throw.
                    return new BitmapImage((new Uri(this.UserImagePath)));
                }
            }
        }
  

    

        /// <summary>
        /// L'image associé au mot de passe.
        /// <para>see too Password</para>
        /// <para>ver 1.00.00</para>
        /// </summary>
        public  BitmapImage ImagePassword
        {
            get
            {
                // The visible icon is returned only when Password is non-null and differs from
                // PasswordClear; for example, Password "abc" with PasswordClear "abc" gives the
                // not-visible icon.
                if (this.Password != null)
                {
                    if (!String.Equals(this.Password, this.PasswordClear))
                    {
                        return new BitmapImage(new Uri("pack://application:,,,/DalvoNor.UserRights;component/Resources/PasswordVisible.png"));
                    }
                }

                return new BitmapImage(new Uri("pack://application:,,,/DalvoNor.UserRights;component/Resources/PasswordNotVisible.png"));
            }
        }



        /// <summary>
        /// Le chemin image de l'utilisateur courant
        /// <para>ver 1.00.00</para>
        /// </summary>
        public override string UserImagePath
        {
            get
            {
                return m_UserImagePath;
            }
            // Also notifies Image because that getter derives its bitmap from this path.
            set
            {
                m_UserImagePath = value;
                this.OnPropertyChanged("UserImagePath");
                this.OnPropertyChanged("Image");
            }
        }

        /// <summary>
        /// L'ide d'une étiquette RFID  en liens avec cet utilisateur
        /// </summary>
        public string TagUuid
        {
            get
            {
                return m_TagUuid;
            }
            set
            {
                m_TagUuid = value;
                this.OnPropertyChanged("TagUuid");
            }
        }

        #endregion

        #region 'Méthodes'

        public override UserSerialized NewInstanceSerialized()
        {
            PELDANIXUserSerialized s = new PELDANIXUserSerialized();

            s.ID = this.ID;
            s.SID = this.SID;
            s.PasswordEncrypted = this.PasswordEncrypted;
            s.Password = this.Password;
            s.UserName = this.UserName;
            s.TagUuid = this.TagUuid;
            s.UserImagePath = this.UserImagePath;

            return s;
        }

        /// <summary>
        /// Passes this user and the candidate groups to the static helper, which selects the
        /// result.
        /// </summary>
        public List<Group> GetGroups(IList<Group> _Groups)
        {
            return TISIS.UserRights.Serialization.Users.UserSerialized.GetGroups(this, _Groups);
        }

        private List<RoleSimplified> FlattenRoles()
        {
            List<RoleSimplified> _Roles = new List<RoleSimplified>();

            // Roles are converted in enumeration order, and an empty role set gives an empty list.
            foreach (Role r in this.Roles)
            {
                _Roles.Add(r.NewInstanceSimplified());
            }

            return _Roles;
        }

        public override string ToStringFolder()
        {
            // The format indices are swapped so ID prints first; ID 5 with SID "S-1" gives "ID :
            // 5, S-1".
            return String.Format("ID : {1}, {0}", this.SID, this.ID);
        }

        public override User Clone()
        {
            PELDANIXUser c = new PELDANIXUser();

            c.ID = this.ID;
            c.SID = this.SID;
            c.Password = this.Password;
            c.UserImagePath = this.UserImagePath;
            // A new set means adding or removing roles on the copy leaves the original's set
            // unchanged, but each Role instance is still shared.
            c.Roles = new HashSet<Role>(this.Roles);
            c.UserName = this.UserName;

            return c;
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the caller's name when no argument is given, but every call
        /// here passes the name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying to a local first keeps the null check and the call on the same delegate,
            // even if a handler unsubscribes in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
