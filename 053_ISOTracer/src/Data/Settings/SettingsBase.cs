/*
 * Abstract base for every settings group, giving change notification and a DefaultValue hook; the
 * KnownType list lets a serializer handle Settings, DynamicSettings and DrawingSettings stored as
 * this base type.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ISOTracer.Data.Settings
{
    [DataContract(Name = "SettingsBase")]
    [KnownType(typeof(Settings))]
    [KnownType(typeof(DynamicSettings))]
    [KnownType(typeof(DrawingSettings))]
    public abstract class SettingsBase : INotifyPropertyChanged
    {
        public abstract void DefaultValue();
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
