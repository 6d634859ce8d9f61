/*
 * Stores per-function display settings under keys such as "Global" and "G0" to "G3", each key
 * holding a list of PropertySettings. DynamicSettings seeds or resets the defaults and looks an
 * entry up by function and name. PropertySettings wraps one value, reads a named property off it
 * and converts the result to a requested type. It also listens to a notifying value, so an edit
 * inside it is re-raised as a change of Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Media;
using ISOTracer.Data.Types;
using ISOTracer.Serializable;

namespace ISOTracer.Data.Settings
{
    [DataContract(Name = "DynamicSettings")]
    public sealed class DynamicSettings : SettingsBase
    {
        public DynamicSettings()
        {
            // Properties has to exist before DefaultValue runs, since DefaultValue reads its
            // Count.
            Properties = new DynamicSettingsDictionary();
            DefaultValue();
        }
        [DataMember]
        public DynamicSettingsDictionary Properties { get; set; }
        public override void DefaultValue()
        {
            // An empty dictionary receives the five defaults; a filled one is reset in place,
            // which requires the Global and G0 to G3 keys to exist with a first item of the
            // expected type.
            if(Properties.Count == 0)
            {
                Properties.Add("Global", new List<PropertySettings>() { new PropertySettings("Global", "Thickness", "ISOTracerDynamicSettingsThicknessName", new NumericUpDownData(1.5, 1, 5, 0.1), true) });
                Properties.Add("G0", new List<PropertySettings>() { new PropertySettings("G0", "Color", "ISOTracerDynamicSettingsColorName", new SerializableSolidColorBrush(new SolidColorBrush(Colors.LimeGreen))) });
                Properties.Add("G1", new List<PropertySettings>() { new PropertySettings("G1", "Color", "ISOTracerDynamicSettingsColorName", new SerializableSolidColorBrush(new SolidColorBrush(Colors.DodgerBlue))) });
                Properties.Add("G2", new List<PropertySettings>() { new PropertySettings("G2", "Color", "ISOTracerDynamicSettingsColorName", new SerializableSolidColorBrush(new SolidColorBrush(Colors.DarkViolet))) });
                Properties.Add("G3", new List<PropertySettings>() { new PropertySettings("G3", "Color", "ISOTracerDynamicSettingsColorName", new SerializableSolidColorBrush(new SolidColorBrush(Colors.HotPink))) });
            }
            else
            {
                // Thickness gets a fresh object, so the Value setter rewires its change handler,
                // whereas the colors change through StringColor on the existing wrappers.
                Properties["Global"][0].Value = new NumericUpDownData(1.5, 1, 5, 0.1);
                (Properties["G0"][0].Value as SerializableSolidColorBrush).StringColor = Colors.LimeGreen.ToString();
                (Properties["G1"][0].Value as SerializableSolidColorBrush).StringColor = Colors.DodgerBlue.ToString();
                (Properties["G2"][0].Value as SerializableSolidColorBrush).StringColor = Colors.DarkViolet.ToString();
                (Properties["G3"][0].Value as SerializableSolidColorBrush).StringColor = Colors.HotPink.ToString();
            }
        }
        public T GetGlobalSettings<T>(string _SettingsName, string _PropertyName)
        {
            return GetFunctionSetting<T>("Global", _SettingsName, _PropertyName);
        }
        /// <summary>
        /// Finds the function's list, takes the first entry whose Name matches and asks it for
        /// _PropertyName converted to T.
        /// </summary>
        public T GetFunctionSetting<T>(string _Function, string _SettingsName, string _PropertyName = "")
        {
            ICollection<PropertySettings> settings = null;
            if (Properties.ContainsKey(_Function))
            {
                settings = Properties[_Function];
            }
            // Example: ("G0", "Color", "StringColor") with T as SolidColorBrush reads the
            // wrapper's StringColor property and passes it through the SolidColorBrush type
            // converter.
            object res = settings?.FirstOrDefault(a => a.Name == _SettingsName)?.GetValue(_PropertyName, typeof(T));
            // A missing key or name, a null value, or a result whose type is not exactly T gives
            // default(T); a subclass of T counts as a mismatch too.
            if(res == null || res.GetType() != typeof(T))
            {
                return default(T);
            }
            return (T)res;
        }
    }
    /// <summary>
    /// Only these two types are declared known for the object-typed Value, so the serializer can
    /// write and read them.
    /// </summary>
    [DataContract(Name = "Property")]
    [KnownType(typeof(NumericUpDownData))]
    [KnownType(typeof(SerializableSolidColorBrush))]
    public class PropertySettings : INotifyPropertyChanged
    {
        private object m_Value;
        public PropertySettings(string _Function, string _Name, string _LocalizedName, object _Value, bool _IsGlobal = false)
        {
            Function = _Function;
            Name = _Name;
            LocalizedName = _LocalizedName;
            Value = _Value;
            IsGlobal = _IsGlobal;
        }
        [DataMember]
        public bool IsGlobal { get; set; }
        [DataMember]
        public string Function { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string LocalizedName { get; set; }
        [DataMember]
        public object Value
        {
            get { return m_Value; }
            set
            {
                // The old value is unhooked first so it stops forwarding changes here; removal
                // works with a freshly built delegate because delegates with the same target and
                // method compare equal.
                if (m_Value != null && m_Value is INotifyPropertyChanged)
                {
                    EventInfo handler = m_Value.GetType().GetEvents().FirstOrDefault(a => a.EventHandlerType == typeof(PropertyChangedEventHandler));
                    if(handler != null)
                    {
                        // The private handler is found by its string name, so renaming
                        // PropertySettingOnPropertyChanged makes this setter throw.
                        Delegate del = Delegate.CreateDelegate(handler.EventHandlerType, this, GetType().GetMethod("PropertySettingOnPropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic));
                        handler.RemoveEventHandler(m_Value, del);
                    }
                }
                m_Value = value;
                if (m_Value != null && m_Value is INotifyPropertyChanged)
                {
                    EventInfo handler = m_Value.GetType().GetEvents().FirstOrDefault(a => a.EventHandlerType == typeof(PropertyChangedEventHandler));
                    if (handler != null)
                    {
                        Delegate del = Delegate.CreateDelegate(handler.EventHandlerType, this, GetType().GetMethod("PropertySettingOnPropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic));
                        handler.AddEventHandler(m_Value, del);
                    }
                }
                OnPropertyChanged("Value");
            }
        }
        /// <summary>
        /// Hands back the whole Value when no property name is given, when Value is an enum,
        /// primitive or string, or when it has no public property of that name; otherwise it reads
        /// that property. Either way the result goes through GetConvertedValue.
        /// </summary>
        public object GetValue(string _PropertyName, Type _Type)
        {
            if(Value == null)
            {
                return null;
            }
            Type valueType = Value.GetType();
            if(string.IsNullOrEmpty(_PropertyName) || valueType.IsEnum || valueType.IsPrimitive || valueType == typeof(string))
            {
                return GetConvertedValue(Value, _Type);
            }
            PropertyInfo propInfo = valueType.GetProperty(_PropertyName);
            if(propInfo == null)
            {
                return GetConvertedValue(Value, _Type);
            }
            return GetConvertedValue(propInfo.GetValue(Value), _Type);
        }
        /// <summary>
        /// Null, or a value already of the target type, passes through. Otherwise CanConvertFrom is
        /// checked against the source type, but the converter is then given the value's string
        /// form; a failed conversion returns the value unconverted, which GetFunctionSetting's
        /// exact type check rejects. Example: the string "42" with target int becomes the int 42.
        /// </summary>
        private static object GetConvertedValue(object _Value, Type _Type)
        {
            if(_Value == null || _Value.GetType() == _Type)
            {
                return _Value;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(_Type);
            if (converter.CanConvertFrom(_Value.GetType()))
            {
                try
                {
                    return converter.ConvertFrom(_Value.ToString());
                }
                catch (Exception)
                {
                    return _Value;
                }
            }
            return _Value;
        }
        /// <summary>
        /// Forwards the inner property's name and then "Value", so bindings on either one refresh.
        /// </summary>
        private void PropertySettingOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            OnPropertyChanged(_E.PropertyName);
            OnPropertyChanged("Value");
        }
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
