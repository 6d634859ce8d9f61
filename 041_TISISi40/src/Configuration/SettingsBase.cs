/*
 * Base for settings objects: subclasses override Reset to set defaults and Merge to copy values
 * from another instance, and call the two notification helpers in their property setters.
 */
using System.ComponentModel;

namespace TISIS.i40.Configuration
{
    public abstract class SettingsBase : INotifyPropertyChanged, INotifyPropertyChanging
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        #endregion

        #region Methods

        /// <summary>
        /// Both do nothing by default, so a subclass that overrides neither keeps its values on
        /// Reset and Merge.
        /// </summary>
        public virtual void Reset(){}

        public virtual void Merge(SettingsBase _Other){}

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        protected virtual void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(_PropertyName));
        }

        #endregion
    }
}
