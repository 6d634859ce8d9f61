// Names the reception window (ReceiveProgramList) reads that stand nowhere.
// MultiLanguageResource is a text reader: a stand-in that refuses (no values, no plain text);
// PartFileHelper holds the program-file extensions the window sorts received files by.
using System;

namespace Obnotec.TISIS.Controls.ReceptionFile
{
    /// <summary>Stand-in for the multi-language text reader (keys such as "829000300/FILESAVINGERROR").</summary>
    internal static class MultiLanguageResource
    {
        public static string FindResource(string _Key)
        {
            throw new NotSupportedException("MultiLanguageResource: the text tables are not part of this build.");
        }
    }

    /// <summary>
    /// Extensions of the program files received from a machine, upper-case: the window compares
    /// them with the upper-cased extension of the chosen file.
    /// </summary>
    internal static class PartFileHelper
    {
        /// <summary>ISO program (the extension the pilot settings give part files).</summary>
        public const string ISO_FILE_EXTENSION = ".ISO";

        /// <summary>ISO program as the machine's control stores it (main program file, MPF).</summary>
        public const string ISO_FILE_EXTENSION_MPF_MACHINE = ".MPF";

        /// <summary>ISO program of generated G-codes (".gc", one of the program extensions the main view opens).</summary>
        public const string ISO_FILE_EXTENSION_FOR_GENCODES = ".GC";

        /// <summary>Tool list in XML.</summary>
        public const string XML_FILE_EXTENSION = ".XML";
    }
}
