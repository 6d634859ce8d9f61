/*
 * Pairs one UserRightsEnum value with one RightStatusEnum value, raises PropertyChanged when
 * either is set, and compares by value over that pair so equal pairs match in hashed collections.
 */
using System.ComponentModel;

namespace TISIS.UserRights.Data.Right
{
    public partial class Right
    {

        #region Public Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Private Fields
        private RightStatusEnum m_Status;


        private UserRightsEnum m_UserRight;

        #endregion

        #region Public Properties

        public Right()
        {

        }

        /// <summary>
        /// No handler can be attached while the constructor runs, so the two setter calls here
        /// raise no events.
        /// </summary>
        public Right(UserRightsEnum _Right, RightStatusEnum _Status)
        {
            this.Status = _Status;
            this.UserRight = _Right;
        }

        public RightStatusEnum Status
        {
            get { return m_Status; }
            set { m_Status = value; this.OnPropertyChanged("Status"); }
        }



        public UserRightsEnum UserRight
        {
            get { return m_UserRight; }
            set { m_UserRight = value; this.OnPropertyChanged("Status"); }
        }

        #endregion


        /// <summary>
        /// Returns true only when obj is a Right with the same UserRight and the same Status; null
        /// or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Right item = obj as Right;
            if (item != null)
            {
                if (item.UserRight == this.UserRight)
                {
                    return item.Status == this.Status;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Hashes exactly the two fields that Equals compares, so equal pairs hash alike; with
        /// field hashes 1 for Status and 2 for UserRight this gives (391 + 1) * 23 + 2 = 9018.
        /// </summary>
        public override int GetHashCode()
        {
            return (17 * 23 + this.Status.GetHashCode()) * 23 + this.UserRight.GetHashCode();
        }


        #region Protected Methods
        /// <summary>
        /// Raises PropertyChanged with the given name only when a handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
