using Singletons;
namespace Obnotec.TISIS.Right
{
    using System.ComponentModel;

    /// <summary>
    /// Defines an application level right option
    /// </summary>
    public partial class ApplicationOption : INotifyPropertyChanged
    {
        #region Data members

        private bool isOptionActive;

        /// <summary>
        /// Defines the option
        /// </summary>
        private EnumApplicationOption option;

        #endregion

        #region Accessors

        /// <summary>
        /// Get/set IsOptionActive
        /// </summary>
        public bool IsOptionActive
        {
            get
            {
                return isOptionActive;
            }

            set
            {
                // Notifies on every assignment, even when the value is unchanged, so bound views
                // refresh whenever this is set.
                isOptionActive = value;
                Sentinel1323.Notify(this, StringResources.ReadInternedString(5674));
            }
        }

        /// <summary>
        /// Get/set Option
        /// </summary>
        public EnumApplicationOption Option
        {
            get
            {
                return option;
            }

            set
            {
                // Like IsOptionActive, this raises a notification on every set, not only on an
                // actual change.
                option = value;
                Sentinel1323.Notify(this, StringResources.ReadInternedString(5703));
            }
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Event raised when a data member is updated
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method called to raise the notify property changed event.
        /// Automatically uses the property that called to this function when the _PropertyName
        /// value is null.
        /// </summary>
        /// <param name="_PropertyName">The name of the property that was changed</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                // With no argument, CallerMemberName supplies the calling member's name, so a
                // property can call this bare.
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
