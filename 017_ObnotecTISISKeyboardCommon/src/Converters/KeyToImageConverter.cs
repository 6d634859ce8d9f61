/*
 * Chooses an icon for a MindFusion SpecialKey. The key is compared by identity with fixed key
 * instances, and for Shift and Ctrl also by its label text. The first match sets an asset path,
 * which is then used as a key into the application's resources. Unmatched keys and values that are
 * not keys produce null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using MindFusion.UI.Wpf;

namespace Obnotec.TISIS.Keyboard.Common.Converters
{
    public class KeyToImageConverter : IValueConverter
    {
        public KeyToImageConverter()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            SpecialKey k = _Value as SpecialKey;
            // Values that are not a SpecialKey, including null, return null here, so the key shows
            // no image.
            if (object.Equals(k, null)) return null;
            string n = "";
            // The first match wins. Labels "Shift" and "Ctrl" pick the left icon, and the same
            // text with a trailing space picks the right one.
            if (object.Equals(k, SpecialKeysCaps.CapsLowLeft)) n = "/Assets/SimpleCaps.png";
            else if ((k.GetLabel() != null && string.Equals((string)k.GetLabel(), "Shift")) || object.Equals(k, SpecialKeysShifts.LeftShift)) n = "/Assets/ShiftLeft.png";
            else if ((k.GetLabel() != null && string.Equals((string)k.GetLabel(), "Shift ")) || object.Equals(k, SpecialKeysShifts.RightShift)) n = "/Assets/ShiftRight.png";
            else if ((k.GetLabel() != null && string.Equals((string)k.GetLabel(), "Ctrl")) || object.Equals(k, SpecialKeysOthers.LeftCtrl)) n = "/Assets/CtrlLeft.png";
            else if ((k.GetLabel() != null && string.Equals((string)k.GetLabel(), "Ctrl ")) || object.Equals(k, SpecialKeysOthers.RightCtrl)) n = "/Assets/CtrlRight.png";
            else if (object.Equals(k, SpecialKeysOthers.Suppr)) n = "/Assets/Supp.png";
            else if (object.Equals(k, SpecialKeysOthers.BackSlash)) n = "/Assets/BackSlash.png";
            else if (object.Equals(k, SpecialKeysOthers.PgUp)) n = "/Assets/PageUp.png";
            else if (object.Equals(k, SpecialKeysOthers.PgDwn)) n = "/Assets/PageDown.png";
            else if (object.Equals(k, SpecialKeysOthers.Num_Del)) n = "/Assets/Numlock.png";
            else if (object.Equals(k, SpecialKeysOthers.Num_Slash)) n = "/Assets/NumSlash.png";
            // The path serves only as a dictionary key, so the image must be registered under
            // exactly this string.
            if (!string.IsNullOrEmpty(n)) return Application.Current.Resources[n];
            return null;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            return null;
        }
    }
}
