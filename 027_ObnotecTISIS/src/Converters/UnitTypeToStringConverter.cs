/*
 * Builds the unit label for a unit type from two bound values, the EnumUnitType and the EnumUnit.
 * Most labels come from localized text keys, and the unit decides between the plain key and an
 * alternative one; a few labels are literal strings.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

using Obnotec.DNCLib;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Converts a unit type to its unit text
    /// </summary>
    public class UnitTypeToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Both values must be present in this order and of these exact types; otherwise the
            // result is empty text.
            if (_Values.Count() == 2 && _Values[0] is EnumUnitType && _Values[1] is DNCLib.EnumUnit)
            {
                EnumUnitType type = (EnumUnitType)_Values[0];
                EnumUnit unit = (EnumUnit)_Values[1];
                string unitTypeString = "";
                switch (type)
                {
                    // none returns immediately, so no label is shown.
                    case EnumUnitType.none:
                        return "";
                    case EnumUnitType.mm:
                        // EnumUnit.E selects the plain key, and every other unit selects the
                        // "_imp" key, e.g. mm with another unit looks up "mm_imp".
                        unitTypeString = unit == EnumUnit.E ? Local.Instance.GetLocalizedTextEx("mm") : Local.Instance.GetLocalizedTextEx("mm_imp");
                        break;

                    case EnumUnitType.cm:
                        unitTypeString = unit == EnumUnit.E ? Local.Instance.GetLocalizedTextEx("cm") : Local.Instance.GetLocalizedTextEx("cm_imp");
                        break;

                    // dm shares the m keys, so dm and m show the same label.
                    case EnumUnitType.dm:
                    case EnumUnitType.m:
                        unitTypeString = unit == EnumUnit.E ? Local.Instance.GetLocalizedTextEx("m") : Local.Instance.GetLocalizedTextEx("m_imp");
                        break;
                    case EnumUnitType.km:
                        unitTypeString = unit == EnumUnit.E ? Local.Instance.GetLocalizedTextEx("km") : Local.Instance.GetLocalizedTextEx("km_imp");
                        break;

                    // mm2, cm2, mm3 and cm3 use a single key whatever the unit is.
                    case EnumUnitType.mm2:
                        unitTypeString = Local.Instance.GetLocalizedTextEx("mm2");
                        break;

                    case EnumUnitType.cm2:
                        unitTypeString = Local.Instance.GetLocalizedTextEx("cm2");
                        break;

                    // For the other unit, dm2 switches to the "ft2" key and m2 to the "in2" key,
                    // not to "_imp" variants.
                    case EnumUnitType.dm2:
                        unitTypeString = unit == EnumUnit.E ? Local.Instance.GetLocalizedTextEx("dm2") : Local.Instance.GetLocalizedTextEx("ft2");
                        break;

                    case EnumUnitType.m2:
                        unitTypeString = unit == EnumUnit.E ? Local.Instance.GetLocalizedTextEx("m2") : Local.Instance.GetLocalizedTextEx("in2");
                        break;
                    case EnumUnitType.mm3:
                        unitTypeString = Local.Instance.GetLocalizedTextEx("mm3");
                        break;
                    case EnumUnitType.cm3:
                        unitTypeString = Local.Instance.GetLocalizedTextEx("cm3");
                        break;
                    // dm3 and m3 are fixed strings that are not localized and do not depend on the
                    // unit.
                    case EnumUnitType.dm3:
                        unitTypeString = "dm³";
                        break;
                    case EnumUnitType.m3:
                        unitTypeString = "m³";
                        break;
                    case EnumUnitType.m_deg:
                        unitTypeString = Local.Instance.GetLocalizedTextEx("m_deg");
                        break;
                    // custom takes its text from the "reloperator.Custom" key.
                    case EnumUnitType.custom:
                        unitTypeString = Local.Instance.GetLocalizedTextEx("reloperator.Custom");
                        break;
                    // Any enum value not listed above gives empty text.
                    default:
                        return "";
                }
                return unitTypeString;
            }

            return "";
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
    
}
