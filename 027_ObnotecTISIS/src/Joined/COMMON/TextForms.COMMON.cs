// The other forms the program reads texts in: "key".Translate(), LanguageDictionary.Current.Translate<T>(key, ...),
// the CriticalMessages ids (read through Translate.Evaluate, a packed-text reader), and LocalizationManager
// named without its namespace. Texts by key come from LocalizationManager (048).
global using LocalizationManager = Obnotec.TISIS.Localization.LocalizationManager;

using System;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    internal static class TranslateExtensions
    {
        public static string Translate(this string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }

        /// <summary>The text in lower case without leading and trailing white space.</summary>
        public static string ToLoweredStringTrimmed(this string _Text)
        {
            return _Text.ToLower().Trim();
        }

        public static string Translate(this string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }

    internal static partial class LanguageDictionary
    {
        internal static partial class Current
        {
            public static Obnotec.TISIS.Localization.Data.Language Language
            {
                get { return LocalizationManager.CurrentLanguage; }
            }

            public static T Translate<T>(string _Key, params object[] _Context)
            {
                return (T)(object)LocalizationManager.GetLocalizedString(_Key);
            }
        }
    }

    internal enum CriticalMessages
    {
        Manual_7_Type, Manual_39_None, Manual_42_Distance, Manual_43_AlphabeticalType, Manual_45_ChangeZeroChangeValue,
        Manual_46_IncrementMode, Manual_47_EvenValues, Manual_48_OddValues, Manual_49_AddTranslationCode, Manual_50_EvenCode,
        Manual_51_OddCode, Manual_52_Go, Manual_53_G_Code, Manual_54_M_Code, Manual_55_C_Code, Manual_56_D_Code, Manual_57_I_Code,
        Manual_58_E_Code, Manual_59_U_Code, Manual_60_Orientation, Manual_61_FrontInvertedLetters, Manual_62_ReferenceFrameChange,
        Manual_63_Type_A, Manual_64_Type_B, Manual_65_Type_C, Manual_66_Type_D, Manual_67_Type_E
    }
}
