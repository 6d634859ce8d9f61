// Helpers the converters call: number reading/formatting (ToDouble, MilliMeterToString), the axis radius
// conversion (a diameter axis shows radius values), the DNC name of a machine type, and the converters' log
// (Log.LogManager, written through Logger).
using System;
using System.Diagnostics;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS
{
    internal static class ConverterHelperExtensions
    {
        public static double ToDouble(this object _Value)
        {
            return Convert.ToDouble(_Value, CultureInfo.CurrentCulture);
        }

        /// <summary>A length in mm rounded to the micrometre (3 decimals).</summary>
        public static double Round(this double _Value)
        {
            return Math.Round(_Value, 3);
        }

        public static string MilliMeterToString(this double _Value, int _Decimals)
        {
            return _Value.ToString("F" + _Decimals, CultureInfo.CurrentCulture) + " mm";
        }

        public static bool IsConvertionToRadius(this Axis _Axis)
        {
            return _Axis.IsDiameterAxis;
        }

        public static string DncName(this Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            return _MachineType.ToString();
        }
    }
}

namespace Obnotec.TISIS.Log
{
    internal sealed class LogManager
    {
        private static readonly LogManager s_Instance = new LogManager();

        public static LogManager Instance()
        {
            return s_Instance;
        }

        public void WriteLog(LogType _Type, string _Source, string _Message)
        {
            Obnotec.EventLogger.Logger.Instance.WriteLog(_Source + ": " + _Message,
                _Type == LogType.EXCEPTIONS ? EventLogEntryType.Error : EventLogEntryType.Information, 0, 0);
        }
    }
}

namespace Obnotec.TISIS
{
    internal enum LogType
    {
        EXCEPTIONS,
    }
}

namespace Obnotec.TISIS
{
    /// <summary>
    /// The application context the converters read: the culture of the language the texts are shown in
    /// (LocalizationManager's current language) and the packed path template of the language flag images.
    /// </summary>
    internal static class Context
    {
        internal static class ApplicationContext
        {
            internal static class Language
            {
                public static CultureInfo CurrentCulture
                {
                    get
                    {
                        Obnotec.TISIS.Localization.Data.Language l_Language = Obnotec.TISIS.Localization.LocalizationManager.CurrentLanguage;
                        return l_Language != null && l_Language.Culture != null ? l_Language.Culture : CultureInfo.CurrentCulture;
                    }
                }

                public static string LCIDImagePath
                {
                    get { throw new NotSupportedException("Packed path LCIDImagePath is not available."); }
                }
            }
        }
    }
}
