/*
 * Keeps a colour as text so the data contract serializer stores it under the name "Color", and
 * raises PropertyChanged whenever that text changes. The static ToSolidColorBrush overloads turn
 * the stored text, a plain string or any object back into a new SolidColorBrush through WPF's
 * ColorConverter, returning null instead of throwing when the input is null, empty or cannot be
 * parsed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace ISOTracer.Serializable;

[DataContract]
public class SerializableSolidColorBrush : INotifyPropertyChanged
{
    #region Fields
    private string m_StringColor;
    #endregion

    #region Constructors and Destructors

    #endregion

    #region Properties
    [DataMember(Name="Color")]
    public string StringColor
    {
        get
        {
            return m_StringColor;
        }
        set
        {
            m_StringColor = value;
            OnPropertyChanged();
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region 

    public SerializableSolidColorBrush()
    {
        
    }

    public SerializableSolidColorBrush(Brush _Color)
    {
        // Stores the brush's ToString text, which for a SolidColorBrush is its #AARRGGBB form that
        // the converter reads back; a null brush throws here.
        StringColor = _Color.ToString();
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion

    #region Methods

    public static SolidColorBrush ToSolidColorBrush(SerializableSolidColorBrush _Color)
    {
        if (_Color == null 
         || string.IsNullOrEmpty(_Color.StringColor))
        {
            return null;
        }

        try
        {
            // Accepts named colours such as "Red" as well as hex forms; text it cannot read
            // throws, and the catch below turns that into null.
            object result = ColorConverter.ConvertFromString(_Color.StringColor);

            if (result != null)
            {
                return new SolidColorBrush((Color)result);
            }
        }
        catch (System.Exception)
        {
            //just ignore
        }

        return null;
    }

    public static SolidColorBrush ToSolidColorBrush(string _Color)
    {
        if (string.IsNullOrEmpty(_Color))
        {
            return null;
        }
        try
        {
            object result = ColorConverter.ConvertFromString(_Color);
            if (result != null)
            {
                return new SolidColorBrush((Color)result);
            }
        }
        catch (System.Exception)
        {
            //just ignore
        }

        return null;
    }
    public static SolidColorBrush ToSolidColorBrush(object _Color)
    {

        if (_Color == null)
        {
            return null;
        }

        if(_Color is SerializableSolidColorBrush pei)
        {
            return ToSolidColorBrush(pei);
        }

        // Other values go through their text form: a Color prints as #AARRGGBB and parses back,
        // and a string passed as object is used unchanged.
        return ToSolidColorBrush(_Color.ToString());
    }

    #endregion
}
