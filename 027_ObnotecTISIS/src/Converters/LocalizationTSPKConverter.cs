/*
 * Multi-binding converter that looks up the TSPK translation of an English text for the current UI
 * language, using the language files carried by a support package. It expects the English string
 * in values[0] and an AddSupportPackage in values[1]. It returns an empty string whenever any step
 * of the lookup finds nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Obnotec.TISIS.Controls.AddNewArticlePackages;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Localization.TSPK;

namespace Obnotec.TISIS.Converters
{
    public class LocalizationTSPKConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "";
            if (values != null)
            {
                // UnsetValue appears while a source binding has not resolved yet. Both slots are
                // checked before casting so that the string cast is never applied to it.
                if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
                {
                    string EN_str = (string)values[0];
                    AddSupportPackage currentLanguage = values[1] as AddSupportPackage;
                    if (!string.IsNullOrWhiteSpace(EN_str) && currentLanguage != null)
                    {
                        int currentLanguageSelectedIndex = LocalizationFileLoader.GetLanguageSelectedIndex();
                        // The package's LanguageFiles are deserialized on every call, and the
                        // first file whose LanguageId equals the selected language index is used.
                        LanguageFile languageFile = SerializationFile.DeserializeLanguageFile(currentLanguage.LanguageFiles).FirstOrDefault(x => x.LanguageId == currentLanguageSelectedIndex);
                        if (languageFile != null)
                        {
                            // Matching is an exact, case-sensitive comparison against
                            // CurrentLanguageName. If there are duplicates, the first entry wins.
                            LocalizedString localizedString = languageFile.LocalizedStrings.FirstOrDefault(x => x.CurrentLanguageName == EN_str);
                            if (localizedString != null)
                            {
                                result = localizedString.TSPKCurrentLanguageName;
                            }
                        }
                    }
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
