// Other names under which the main program's settings classes raise their change notification;
// each forwards to OnPropertyChanged (with the old value, so BeginUpdate/RollBack keep working).
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Common.Settings
{
    public abstract partial class SettingBase
    {
        protected void NotifyPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            OnPropertyChanged(_PropertyName);
        }

        protected void NotifyPropertyChanged(string _PropertyName, object _OldValue)
        {
            OnPropertyChanged(_PropertyName, _OldValue);
        }

        protected void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        protected void RaisePropertyChanged(string _PropertyName, object _OldValue)
        {
            OnPropertyChanged(_PropertyName, _OldValue);
        }

        protected void OnNotify(string _PropertyName, object _OldValue)
        {
            OnPropertyChanged(_PropertyName, _OldValue);
        }

        protected void OnNotifyIgnoreOldValue(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>The property name is the setter's name without its "set_" prefix.</summary>
        protected void OnPropertyChange(MethodBase _Setter, object _OldValue, object _NewValue)
        {
            string name = _Setter.Name.StartsWith("set_") ? _Setter.Name.Substring(4) : _Setter.Name;
            OnPropertyChanged(name, _OldValue);
        }

        /// <summary>Gives every setting its default value (ResetDefault), as a settings section's constructor does.</summary>
        protected void InitializeAllPropertiesWithDefaultValues()
        {
            ResetDefault();
        }

        /// <summary>The change of a property as the CAM settings raise it (sender, name, old value).</summary>
        protected void RaiseItemChanged(object _Sender, string _PropertyName, object _OldValue)
        {
            OnPropertyChanged(_PropertyName, _OldValue);
        }

        /// <summary>Raises the change of a property from outside the class (setting holders).</summary>
        public void RaiseSettingChanged(string _PropertyName, object _OldValue)
        {
            OnPropertyChanged(_PropertyName, _OldValue);
        }
    }
}
