/*
 * Stores which view appears in each of four simple and four advanced status bar slots, each
 * written as an XML element. Every setter keeps the previous value, stores the new one, and then
 * passes the property name and that old value to the base class OnPropertyChanged. ResetDefault
 * goes through those same setters for all eight slots, so a reset raises one notification per
 * slot. Clone gives a separate object whose slot values can change without touching the original.
 */
using System.Xml.Serialization;
using Obnotec.TISIS.Common.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    public class StatusBarSettings : SettingBase
    {
        /// <summary>
        /// Slots 1 to 4 of the simple view; each is read and written only through its matching
        /// property.
        /// </summary>
        private EnumSimpleStatusBarView _simpleStatusBarView1;
        private EnumSimpleStatusBarView _simpleStatusBarView2;
        private EnumSimpleStatusBarView _simpleStatusBarView3;
        private EnumSimpleStatusBarView _simpleStatusBarView4;
        /// <summary>
        /// Slots 1 to 4 of the advanced view, typed by a separate enum, so a simple view value
        /// cannot be stored here.
        /// </summary>
        private EnumAdvancedStatusBarView _advancedStatusBarView1;
        private EnumAdvancedStatusBarView _advancedStatusBarView2;
        private EnumAdvancedStatusBarView _advancedStatusBarView3;
        private EnumAdvancedStatusBarView _advancedStatusBarView4;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public StatusBarSettings()
        {
            
        }

        [XmlElement]
        public EnumSimpleStatusBarView SimpleStatusBarView1
        {
            get { return _simpleStatusBarView1; }
            // The old value must be read before the field is overwritten; otherwise the base call
            // would receive the new value as the old one. No equality check is made, so assigning
            // the same value still raises a notification.
            set
            {
                EnumSimpleStatusBarView oldValue = _simpleStatusBarView1;
                _simpleStatusBarView1 = value;
                OnPropertyChanged(nameof(SimpleStatusBarView1), oldValue);
            }
       }

        [XmlElement]
        public EnumSimpleStatusBarView SimpleStatusBarView2
        {
            get { return _simpleStatusBarView2; }
            set
            {
                EnumSimpleStatusBarView oldValue = _simpleStatusBarView2;
                _simpleStatusBarView2 = value;
                OnPropertyChanged(nameof(SimpleStatusBarView2), oldValue);
            }
        }

        [XmlElement]
        public EnumSimpleStatusBarView SimpleStatusBarView3
        {
            get { return _simpleStatusBarView3; }
            set
            {
                EnumSimpleStatusBarView oldValue = _simpleStatusBarView3;
                _simpleStatusBarView3 = value;
                OnPropertyChanged(nameof(SimpleStatusBarView3), oldValue);
            }
        }

        [XmlElement]
        public EnumSimpleStatusBarView SimpleStatusBarView4
        {
            get { return _simpleStatusBarView4; }
            set
            {
                EnumSimpleStatusBarView oldValue = _simpleStatusBarView4;
                _simpleStatusBarView4 = value;
                OnPropertyChanged(nameof(SimpleStatusBarView4), oldValue);
            }
        }

        [XmlElement]
        public EnumAdvancedStatusBarView AdvancedStatusBarView1
        {
            get { return _advancedStatusBarView1; }
            // Uses the same order as the simple slots: read the old value first, then store the
            // new one, with the advanced enum.
            set
            {
                EnumAdvancedStatusBarView oldValue = _advancedStatusBarView1;
                _advancedStatusBarView1 = value;
                OnPropertyChanged(nameof(AdvancedStatusBarView1), oldValue);
            }
        }

        [XmlElement]
        public EnumAdvancedStatusBarView AdvancedStatusBarView2
        {
            get { return _advancedStatusBarView2; }
            set
            {
                EnumAdvancedStatusBarView oldValue = _advancedStatusBarView2;
                _advancedStatusBarView2 = value;
                OnPropertyChanged(nameof(AdvancedStatusBarView2), oldValue);
            }
        }

        [XmlElement]
        public EnumAdvancedStatusBarView AdvancedStatusBarView3
        {
            get { return _advancedStatusBarView3; }
            set
            {
                EnumAdvancedStatusBarView oldValue = _advancedStatusBarView3;
                _advancedStatusBarView3 = value;
                OnPropertyChanged(nameof(AdvancedStatusBarView3), oldValue);
            }
        }

        [XmlElement]
        public EnumAdvancedStatusBarView AdvancedStatusBarView4
        {
            get { return _advancedStatusBarView4; }
            set
            {
                EnumAdvancedStatusBarView oldValue = _advancedStatusBarView4;
                _advancedStatusBarView4 = value;
                OnPropertyChanged(nameof(AdvancedStatusBarView4), oldValue);
            }
        }

        /// <summary>
        /// Sets each slot through its property rather than writing the fields, so each of the eight
        /// slots reports its change along with its prior value. The simple bar ends up fully Empty,
        /// while the advanced bar shows ActiveCard, IdReader and LastCard in slots 1 to 3 and
        /// leaves slot 4 Empty.
        /// </summary>
        public override void ResetDefault()
        {
            SimpleStatusBarView1 = EnumSimpleStatusBarView.Empty;
            SimpleStatusBarView2 = EnumSimpleStatusBarView.Empty;
            SimpleStatusBarView3 = EnumSimpleStatusBarView.Empty;
            SimpleStatusBarView4 = EnumSimpleStatusBarView.Empty;
            AdvancedStatusBarView1 = EnumAdvancedStatusBarView.ActiveCard;
            AdvancedStatusBarView2 = EnumAdvancedStatusBarView.IdReader;
            AdvancedStatusBarView3 = EnumAdvancedStatusBarView.LastCard;
            AdvancedStatusBarView4 = EnumAdvancedStatusBarView.Empty;
        }

        /// <summary>
        /// MemberwiseClone copies every field, and the slot fields hold enum values, so changing a
        /// slot on the clone leaves the original untouched.
        /// </summary>
        public override object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Has an empty body, so for any pair of versions the stored slots stay as they are.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {

        }
    }
}
