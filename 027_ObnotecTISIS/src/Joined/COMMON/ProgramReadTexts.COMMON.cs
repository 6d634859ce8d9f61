// Texts of the system translations the main view model shows when a program can't be read; their values
// are not in the sources (throwing stand-ins).
using System;

namespace Obnotec.TISIS
{
    internal static class SystemTranslationsData
    {
        public static string Error
        {
            get { throw new NotSupportedException("SystemTranslationsData.Error: the text is not in the source."); }
        }

        /// <summary>Format text: {0} the error, {1} the new line and the file name.</summary>
        public static string AnErrorOccured1ReadingProgram2
        {
            get { throw new NotSupportedException("SystemTranslationsData.AnErrorOccured1ReadingProgram2: the text is not in the source."); }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    /// <summary>The texts of the localization resource (their values are not in the sources).</summary>
    public static partial class Resource
    {
        /// <summary>Format text: {0} the file path, {1} the subprogram id.</summary>
        public static string LINE_VALIDATION_5_ERROR
        {
            get { throw new NotSupportedException("Resource.LINE_VALIDATION_5_ERROR: the text is not in the source."); }
        }
    }
}
