// The texts the part-variable and sub-program windows show come from text tables
// that are not part of this build: stand-ins that refuse (no values, no plain text). The empty
// warning list, the resource names and the resource lookup are plain code.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Obnotec.TISIS.Localization.Properties
{
    internal static partial class TisisLanguageDictionary
    {
        /// <summary>A new, empty list of warnings (filled by the checks that follow).</summary>
        public static List<string> gGetEmptyWarningList()
        {
            return new List<string>();
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    /// <summary>Stand-in for the part-variable texts: the texts are not part of this build.</summary>
    internal sealed class TisisLanguageDictionary
    {
        public static readonly TisisLanguageDictionary Instance = new TisisLanguageDictionary();

        public string CO_AskSaveChanges { get { throw new NotSupportedException("TisisLanguageDictionary: the texts are not part of this build."); } }

        public string ID_WarningTitle { get { throw new NotSupportedException("TisisLanguageDictionary: the texts are not part of this build."); } }
    }
}

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    /// <summary>Stand-in for the sub-program editor's texts: the texts are not part of this build.</summary>
    internal static class ResSubProgramEditor
    {
        public static object EditMenu_FindAndReplace { get { throw new NotSupportedException("ResSubProgramEditor: the texts are not part of this build."); } }
    }
}

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    /// <summary>Stand-in for the sub-program window's texts: the texts are not part of this build.</summary>
    internal sealed class TisisBaseLocalizationDictionary
    {
        public static readonly TisisBaseLocalizationDictionary Instance = new TisisBaseLocalizationDictionary();

        public string PromptSaveProgram { get { throw new NotSupportedException("TisisBaseLocalizationDictionary: the texts are not part of this build."); } }
    }
}

namespace Obnotec.TISIS.Controls.ResourceNames
{
    /// <summary>Names of the application's resources the sub-program windows look up.</summary>
    public static class ResourceNames
    {
        /// <summary>The extended dictionary of the main window's texts.</summary>
        public const string UI_MAIN_EXTENDED_DICTIONARY_RESOURCE = "UI_MAIN_EXTENDED_DICTIONARY_RESOURCE";

        /// <summary>The text of an operation that cannot be resolved.</summary>
        public const string STRING_OPERATION_UNRRESOLVED = "STRING_OPERATION_UNRRESOLVED";
    }
}

namespace Obnotec.TISIS.Controls.SubProgram
{
    /// <summary>Looks resources up in the application's resources.</summary>
    internal static class FileService
    {
        /// <summary>The application resource of that key when it is of the type asked, else null.</summary>
        public static T TryGetResource<T>(string _Key) where T : class
        {
            return Application.Current?.TryFindResource(_Key) as T;
        }
    }
}

namespace Obnotec.TISIS.Controls.SubProgram
{
    /// <summary>
    /// The resource names as the sub-program windows read them: inside this namespace the name
    /// ResourceNames would otherwise be the namespace Obnotec.TISIS.Controls.ResourceNames.
    /// </summary>
    internal static class ResourceNames
    {
        public const string UI_MAIN_EXTENDED_DICTIONARY_RESOURCE = Obnotec.TISIS.Controls.ResourceNames.ResourceNames.UI_MAIN_EXTENDED_DICTIONARY_RESOURCE;

        public const string STRING_OPERATION_UNRRESOLVED = Obnotec.TISIS.Controls.ResourceNames.ResourceNames.STRING_OPERATION_UNRRESOLVED;
    }
}
