/*
 * Value converters for WPF bindings, each turning a bound value into display text, a flag or a
 * culture; all but CultureInfoToStringConverter and EnumDescriptionConverter throw
 * NotSupportedException from ConvertBack, so they only work one way. Several build their text
 * through Localization.GetValue keys, and two of them add the TabImageSize setting in parentheses
 * after that text. IdentifierBaseConverter is a MarkupExtension whose ProvideValue hands back the
 * instance itself, so a subclass such as IdentifierTemplateNameConverter can be created inline in
 * XAML. The classes share no state with each other; only FileSizeToOctetConverter keeps settable
 * fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Obnotec.DNCLib;
using Obnotec.TISIS;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Maps a MaterialEnum value to a localized material name.
    /// </summary>
    public class MaterialChoiceConvertor: IValueConverter
    {
        public MaterialChoiceConvertor() { }

        /// <summary>
        /// Each known material has its own localization key; the result is "name (TabImageSize)",
        /// with the current TabImageSize setting as the second part.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture) {
            // Anything that is not a MaterialEnum, null included, falls through and returns null.
            if (_Value is MaterialEnum) {
                switch ( (MaterialEnum)_Value ) {
                    case MaterialEnum.Steel:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Steel" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.ReSulfuratedSteel:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_ReSulfuratedSteel" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Brass:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Brass" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.StainlessSteel:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_AusteniticStainlessSteel" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Titanium:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Titanium" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Inconel:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Inconel" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Aluminium:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Aluminium" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.ReSulfurizedAluminium:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_ReSulfurizedAluminium" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Aluminium_AlCuMg:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Aluminium_AlCuMg" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Alpacka:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Alpacka" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Electrolytic_Copper:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Electrolytic_Copper" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Copper_Beryllium:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Copper_Beryllium" ), Properties.Settings.Default.TabImageSize );
                    case MaterialEnum.Copper_Chromium:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Copper_Chromium" ), Properties.Settings.Default.TabImageSize );

                    // Any enum value without its own case, including ones added to MaterialEnum
                    // later, shows the localized "Other" text, not an error.
                    default:
                        return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.Material_Other" ), Properties.Settings.Default.TabImageSize );
                }
            }

            return null;
        }

        public object ConvertBack( object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture ) {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Turns an EnumModeDisplayToolArticle value into localized text followed by TabImageSize in
    /// parentheses.
    /// </summary>
    public class ModeDisplayToolArticleToStringConverter : IValueConverter
    {
        public ModeDisplayToolArticleToStringConverter()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value is Settings.Configuration.EnumModeDisplayToolArticle)
            {
                Settings.Configuration.EnumModeDisplayToolArticle tm = (Settings.Configuration.EnumModeDisplayToolArticle)_Value;
                if(tm == Settings.Configuration.EnumModeDisplayToolArticle.ByQrCode )
                {
                    return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.ToolArticle_ByQrCode" ), Properties.Settings.Default.TabImageSize );
                }
                else if(tm == Settings.Configuration.EnumModeDisplayToolArticle.TakeOver )
                {
                    return string.Format( "{0} ({1})", Localization.GetValue( "Project.LocalizedText.ToolArticle_TakeOver" ), Properties.Settings.Default.TabImageSize );
                }
                
                // An enum value other than ByQrCode or TakeOver throws, which stops the binding
                // from updating. A non-enum value returns null, two lines below.
                throw new ArgumentOutOfRangeException("_Value");
            }

            return null;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Combines several bound values into one boolean, for example to drive visibility through a
    /// trigger or a further converter.
    /// </summary>
    public class MultiVisibilityConverter : System.Windows.Data.IMultiValueConverter
    {
        public MultiVisibilityConverter()
        {
        }

        /// <summary>
        /// The result is true only when every value is a boolean true. An empty array gives true,
        /// because All over no elements is true.
        /// </summary>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // A null array gives false, not an exception.
            if (_Values == null)
            {
                return false;
            }

            // A single value that is not a bool, such as DependencyProperty.UnsetValue while a
            // source is still unresolved, makes the whole result false.
            if (!_Values.All(value => value is bool))
            {
                return false;
            }
            return _Values.Cast<bool>().All(value => value);
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Converts between a culture name and a CultureInfo. Convert builds the CultureInfo and
    /// ConvertBack gives back its Name.
    /// </summary>
    public class CultureInfoToStringConverter : IValueConverter
    {
        public CultureInfoToStringConverter()
        {
        }

        /// <summary>
        /// Null input, or a name that the CultureInfo constructor rejects, yields an empty string
        /// instead of an exception.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return string.Empty;
            }
            try
            {
                // The value's ToString() is used as the culture name, so a string like "fr-FR" or
                // an existing CultureInfo both work.
                return new System.Globalization.CultureInfo(_Value.ToString());
            }
            catch (Exception)
            {
                return string.Empty;
            }          
        }

        /// <summary>
        /// Only a CultureInfo produces a name; null or any other type returns an empty string.
        /// </summary>
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return string.Empty;
            }
            System.Globalization.CultureInfo cInfo = (_Value as System.Globalization.CultureInfo);
            if (cInfo != null)
            {
                return cInfo.Name;
            }
            return string.Empty;
        }
    }


    /// <summary>
    /// Shows an enum value through its DescriptionAttribute text, and falls back to the member name
    /// when there is none.
    /// </summary>
    public class EnumDescriptionConverter : IValueConverter
    {
        public EnumDescriptionConverter()
        {
        }

        /// <summary>
        /// Precondition: any non-null value must be an Enum, because the cast below throws for any
        /// other type.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Returning UnsetValue makes the binding use its fallback value instead of showing
            // blank text.
            if (_Value == null || string.IsNullOrEmpty(_Value.ToString()))
            {
                return DependencyProperty.UnsetValue;
            }
            // this "parses" the description of an enum
            return GetDescription((Enum)_Value);
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            return _Value;
        }

        /// <summary>
        /// Looks up the public member named by ToString(). For a combined flags value or an
        /// undefined number, that name matches no member, so the raw ToString() text is returned.
        /// </summary>
        public static string GetDescription(Enum _En)
        {
            System.Reflection.MemberInfo[] infos;

            infos = _En.GetType().GetMember(_En.ToString());
            if (infos.Length > 0)
            {
                // get description from the first member info which is our enum's name
                object[] attributes = infos[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    // return the description
                    return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
                }
            }

            // This is reached when the member has no DescriptionAttribute or no member matched the
            // name.
            return _En.ToString();
        }
    }


    /// <summary>
    /// Rescales a numeric size between two FileDataInfo size units by powers of 1024, rounded to
    /// DecimalPoint places.
    /// </summary>
    public class FileSizeToOctetConverter : IValueConverter
    {
        /// <summary>
        /// These defaults convert from octets to gigaoctets with two decimals. XAML can set the
        /// public properties below to change them.
        /// </summary>
        private int m_DecimalPoint = 2;
        private FileDataInfo.EnumFileSizeDataType m_ConvertFrom = FileDataInfo.EnumFileSizeDataType.eoOctect;
        private FileDataInfo.EnumFileSizeDataType m_ConvertTo = FileDataInfo.EnumFileSizeDataType.eoGigaOctet;

        public FileSizeToOctetConverter()
        {
        }

        public int DecimalPoint
        {
            get { return m_DecimalPoint; }
            set { m_DecimalPoint = value; }
        }

        public FileDataInfo.EnumFileSizeDataType ConvertFrom
        {
            get { return m_ConvertFrom; }
            set { m_ConvertFrom = value; }
        }

        public FileDataInfo.EnumFileSizeDataType ConvertTo
        {
            get { return m_ConvertTo; }
            set { m_ConvertTo = value; }
        }

        /// <summary>
        /// Null gives an empty string. Input that does not parse as a double is returned unchanged,
        /// so the binding still shows something.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value == null)
            {
                return string.Empty;
            }

            double val;
            // Parsing goes through ToString(), so strings, ints and longs are all accepted.
            if (double.TryParse(_Value.ToString(), out val))
            {
                // Calcul
                sbyte puiss = getConvertionFactor( ConvertFrom, ConvertTo );
                // When both units are the same, the parsed number comes back as is, without
                // rounding.
                if (puiss == 0)
                {
                    return val;
                }
                // The factor is 1024 raised to the difference from getConvertionFactor. For
                // example, a difference of -3 with 1073741824 gives 1073741824 / 1024^3 = 1, and
                // 1536 with a difference of -1 gives 1.5.
                return Math.Round(val * Math.Pow( 1024, puiss), DecimalPoint);
            }

            return _Value;
        }

        /// <summary>
        /// Calcule la réduction en puissance entre deux unité
        /// </summary>
        /// <param name="_ConvertFrom">Unité en puissance de l'unitée source</param>
        /// <param name="_ConvertTo">Unité en puissance de l'unité de destination</param>
        /// <returns>La différence de puissance</returns>
        private sbyte getConvertionFactor(FileDataInfo.EnumFileSizeDataType _ConvertFrom, FileDataInfo.EnumFileSizeDataType _ConvertTo)
        {
            // The result is the enum's numeric value for the source unit minus that for the target
            // unit, narrowed to sbyte.
            return (sbyte) ( (sbyte)_ConvertFrom - (sbyte)_ConvertTo );
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Lets a converter be written directly as a markup extension in XAML. The service provider
    /// from the last ProvideValue call is kept for subclasses.
    /// </summary>
    public abstract class IdentifierBaseConverter : MarkupExtension
    {
        private IServiceProvider m_ServiceProvider;

        protected IdentifierBaseConverter() : base()
        {
        }

        protected IServiceProvider ServiceProvider
        {
            get { return m_ServiceProvider; }
            set { m_ServiceProvider = value; }
        }

        /// <summary>
        /// Returning this means XAML gets the converter instance itself as the value.
        /// </summary>
        public override object ProvideValue( IServiceProvider _ServiceProvider )
        {
            ServiceProvider = _ServiceProvider;
            return this;
        }
    } // class IdentifierBaseConverter


    /// <summary>
    /// Picks the roll-in label, the roll-out label or both, based on geometry display mode, a flag
    /// and the machine's axis type.
    /// </summary>
    public class IdentifierTemplateNameConverter : IdentifierBaseConverter, System.Windows.Data.IMultiValueConverter {
        public IdentifierTemplateNameConverter():base() {
        }

        /// <summary>
        /// It expects values[0] to be EnumModeDisplayGeometry, values[1] a bool and values[2] a
        /// Database.MachineBase. Any other shape gives the roll-in label.
        /// </summary>
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture) {
            if (_Values == null || _Values.Length < 3) {
                return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollInTemplate"));
            }

            // If any of the three type checks fails, the code drops to the roll-in default at the
            // end.
            if (_Values[0] is Settings.Configuration.EnumModeDisplayGeometry) {
                object bValueObj = _Values[1];

                if (bValueObj is bool) {
                    bool bValue = (bool) bValueObj;

                    if (_Values[2] is Database.MachineBase) {
                        // Parsing the value's own ToString() returns the same enum member.
                        Settings.Configuration.EnumModeDisplayGeometry displayGeometryMode = (Settings.Configuration.EnumModeDisplayGeometry) Enum.Parse(typeof(Settings.Configuration.EnumModeDisplayGeometry), _Values[0].ToString());
                        // The machine type is compared as an int with MachineType values, so the
                        // two enums only need matching numbers.
                        bool include2DTemplateNames = (int) ((Database.MachineBase) _Values[2]).Type == (int) MachineType.Machine_2_Axis;
                        // The checks run in order: mode eoBoth on a 2-axis machine gives roll-in,
                        // whatever the flag says.
                        if (displayGeometryMode == Settings.Configuration.EnumModeDisplayGeometry.eoBoth && include2DTemplateNames) {
                            return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollInTemplate"));
                        }
                        // 3-axis and 5-axis head-table machines always get roll-in, whatever the
                        // flag says.
                        if ((int) ((Database.MachineBase) _Values[2]).Type == (int) MachineType.Machine_3_Axis ||
                            (int) ((Database.MachineBase) _Values[2]).Type == (int) MachineType.Machine_5_Axis_Head_Table
                        ) {
                            return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollInTemplate"));
                        }
                        // With the flag false, 2-axis machines get roll-in and other machine types
                        // get roll-out.
                        if (!bValue) {
                            if (include2DTemplateNames) {
                                return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollInTemplate"));
                            }
                            return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollOutTemplate"));
                        }
                        // With the flag true, machines that are not 2-axis get roll-out.
                        if (!include2DTemplateNames) {
                            return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollOutTemplate"));
                        }
                        // Only remaining case: a 2-axis machine, mode not eoBoth, flag true, which
                        // shows "RollIn / RollOut".
                        return string.Format("{0} / {1}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollInTemplate"), Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollOutTemplate"));
                    }
                }
            }

            return string.Format("{0}", Localization.GetValue("Project.LocalizedText.Knowledge.Database.RollInTemplate"));
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture) {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// Returns true for any non-null value and false for null, to enable or show items only when a
    /// value is present.
    /// </summary>
    public class IsNullToBooleanConverter : System.Windows.Data.IValueConverter {
        public IsNullToBooleanConverter() : base() {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture) {
            if (_Value == null) {
                return false;
            }

            return true;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture) {
            throw new NotSupportedException();
        }
    }
}
