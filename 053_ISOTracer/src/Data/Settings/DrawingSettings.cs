/*
 * Holds the drawing options (angle step, rounding, thicknesses, font sizes, grid and colors) as
 * observable properties that raise a change notification on each set. Every color is kept twice: a
 * WPF Brush that the data contract ignores, and a SerializableSolidColorBrush mirror that is
 * serialized under the brush's name. The brush setters refresh the mirror, and the mirror setters,
 * used when the serializer reads data, rebuild the brush. The constructor fills the defaults
 * through DefaultValue, which goes through the public setters so the mirrors are populated too.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using ISOTracer.Serializable;

namespace ISOTracer.Data.Settings {
    /// <summary>
    /// The contract name is given explicitly, so the serialized form uses this name regardless of
    /// the CLR type name.
    /// </summary>
    [DataContract(Name = "DrawingSettings")]
    public sealed class DrawingSettings : SettingsBase {
        #region Members

        private double m_AngleShiftMode;
        private double m_RoundingValue;
        private double m_ThicknessOriginBorder;
        private Brush m_OriginColorBorder;
        private Brush m_TextColor;
        private int m_TitleFontSize;
        private int m_CoordinateFontSize;
        private int m_ShortcutsFontSize;
        /// <summary>
        /// Serializable mirrors of the Brush fields; each one is written in place of its brush and
        /// read back to rebuild it.
        /// </summary>
        private SerializableSolidColorBrush m_SerTextColor;
        private SerializableSolidColorBrush m_SerOriginColorBorder;
        private double m_ThicknessSelectedFunction;
        private Brush m_ColorSelectedFunction;
        private SerializableSolidColorBrush m_SerColorSelectedFunction;
        private Brush m_BackgroundColor;
        private SerializableSolidColorBrush m_SerBackgroundColor;
        private Brush m_ColorHoverFunction;
        private SerializableSolidColorBrush m_SerColorHoverFunction;

        private bool m_IsGridActivated;
        private double m_GridGap;

        #endregion

        #region Properties

        /// <summary>
        /// Excluded from the contract; SerBackgroundColor carries this color in the serialized form
        /// instead.
        /// </summary>
        [IgnoreDataMember]
        public Brush BackgroundColor
        {
            get => m_BackgroundColor;
            set
            {
                m_BackgroundColor = value;
                if (value != null)
                {
                    // The mirror is refreshed only for a non-null brush; assigning null keeps the
                    // previously stored serializable color.
                    m_SerBackgroundColor = new SerializableSolidColorBrush(value);
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Serialized under the name BackgroundColor. Its setter writes the brush field directly,
        /// so loading raises no PropertyChanged and does not rebuild the mirror again.
        /// </summary>
        [DataMember(Name = "BackgroundColor")]
        public SerializableSolidColorBrush SerBackgroundColor
        {
            get => m_SerBackgroundColor;
            set
            {
                m_SerBackgroundColor = value;
                m_BackgroundColor = SerializableSolidColorBrush.ToSolidColorBrush(value);
            }
        }

        [DataMember]
        public double AngleShiftMode
        {
            get => m_AngleShiftMode;
            set
            {
                m_AngleShiftMode = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public double RoundingValue
        {
            get => m_RoundingValue;
            set
            {
                m_RoundingValue = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public double ThicknessSelectedFunction
        {
            get => m_ThicknessSelectedFunction;
            set
            {
                m_ThicknessSelectedFunction = value;
                OnPropertyChanged();
            }
        }

        [IgnoreDataMember]
        public Brush ColorHoverFunction
        {
            get => m_ColorHoverFunction;
            set
            {
                m_ColorHoverFunction = value;
                if (value != null)
                {
                    // As with the background, a null brush leaves the old mirror in place.
                    m_SerColorHoverFunction = new SerializableSolidColorBrush(value);
                }

                OnPropertyChanged();
            }
        }

        [DataMember(Name = "ColorHoverFunction")]
        public SerializableSolidColorBrush SerColorHoverFunction
        {
            get => m_SerColorHoverFunction;
            set
            {
                m_SerColorHoverFunction = value;
                // Field assignment only, so loading a hover color raises no change notification.
                m_ColorHoverFunction = SerializableSolidColorBrush.ToSolidColorBrush(value);
            }
        }

        [IgnoreDataMember]
        public Brush ColorSelectedFunction
        {
            get => m_ColorSelectedFunction;
            set
            {
                m_ColorSelectedFunction = value;
                if (value != null)
                {
                    m_SerColorSelectedFunction = new SerializableSolidColorBrush(value);
                }

                OnPropertyChanged();
            }
        }

        [DataMember(Name = "ColorSelectedFunction")]
        public SerializableSolidColorBrush SerColorSelectedFunction
        {
            get => m_SerColorSelectedFunction;
            set
            {
                m_SerColorSelectedFunction = value;
                // Same direct field write as the other mirrors, so no notification is raised here.
                m_ColorSelectedFunction = SerializableSolidColorBrush.ToSolidColorBrush(value);
            }
        }

        [DataMember]
        public double ThicknessOriginBorder
        {
            get => m_ThicknessOriginBorder;
            set
            {
                m_ThicknessOriginBorder = value;
                OnPropertyChanged();
            }
        }

        [IgnoreDataMember]
        public Brush OriginColorBorder
        {
            get => m_OriginColorBorder;
            set
            {
                m_OriginColorBorder = value;
                if (value != null)
                {
                    m_SerOriginColorBorder = new SerializableSolidColorBrush(value);
                }

                OnPropertyChanged();
            }
        }

        [DataMember(Name = "OriginColorBorder")]
        public SerializableSolidColorBrush SerOriginColorBorder
        {
            get => m_SerOriginColorBorder;
            set
            {
                m_SerOriginColorBorder = value;
                // Unlike the other mirror setters, this goes through the OriginColorBorder
                // property: it raises PropertyChanged and, when the converted brush is non-null,
                // replaces m_SerOriginColorBorder with a new mirror built from that brush.
                OriginColorBorder = SerializableSolidColorBrush.ToSolidColorBrush(value);
            }
        }

        [IgnoreDataMember]
        public Brush TextColor
        {
            get => m_TextColor;
            set
            {
                m_TextColor = value;
                if (value != null)
                {
                    m_SerTextColor = new SerializableSolidColorBrush(value);
                }

                OnPropertyChanged();
            }
        }

        [DataMember(Name = "TextColor")]
        public SerializableSolidColorBrush SerTextColor
        {
            get => m_SerTextColor;
            set
            {
                m_SerTextColor = value;
                // This mirror setter checks for null; a null mirror leaves the current text brush
                // unchanged.
                if (value != null)
                {
                    m_TextColor = SerializableSolidColorBrush.ToSolidColorBrush(value);
                }
            }
        }

        [DataMember]
        public int TitleFontSize
        {
            get => m_TitleFontSize;
            set
            {
                m_TitleFontSize = value;
                OnPropertyChanged();
            }
        }
        [DataMember]
        public int ShortcutsFontSize
        {
            get => m_ShortcutsFontSize;
            set
            {
                m_ShortcutsFontSize = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public int CoordinateFontSize
        {
            get => m_CoordinateFontSize;
            set
            {
                m_CoordinateFontSize = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public bool IsGridActivated
        {
            get => m_IsGridActivated;
            set
            {
                m_IsGridActivated = value;
                OnPropertyChanged();
            }
        }

        [DataMember]
        public double GridGap
        {
            get => m_GridGap;
            set
            {
                m_GridGap = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Constructors
        public DrawingSettings()
        {
            // Defaults are assigned at construction through the property setters.
            DefaultValue();
        }

        #endregion

        /// <summary>
        /// Resets the settings through the public setters, so each one raises PropertyChanged and
        /// each color also rebuilds its serializable mirror. RoundingValue is not assigned here and
        /// keeps whatever value it already holds.
        /// </summary>
        public override void DefaultValue()
        {
            // ColorConverter parses the ARGB hex string and the result is unboxed to Color; the
            // leading 7F byte gives the background partial transparency.
            BackgroundColor = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#7FFFFFFF"));
            AngleShiftMode = 45.0;
            ThicknessOriginBorder = 1.5;
            OriginColorBorder = new SolidColorBrush(Colors.Black);
            TextColor = new SolidColorBrush(Colors.Black);
            TitleFontSize = 25;
            ShortcutsFontSize = 16;
            CoordinateFontSize = 12;
            ThicknessSelectedFunction = 3.0;
            ColorSelectedFunction = new SolidColorBrush(Colors.Red);
            ColorHoverFunction = new SolidColorBrush(Colors.Blue);

            GridGap = 5.0;
            IsGridActivated = true;
        }
    }
}
