// What the raw ISO editor document's reload, template and print paths call: its
// machine type (read from its ISO text), the translated prompts (localization texts formatted with
// their arguments), the size above which a file is big, the default printer, and the file
// extension of the machine type in the file dialog's description.
using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        /// <summary>The machine type the document's ISO text is written for.</summary>
        public EnumMachineType MachineType
        {
            get { return string.IsNullOrEmpty(Content) ? EnumMachineType.Unknown : DNCParserBase.GetMachineTypeFromContent(Content); }
        }

        private static class TrackableDocumentSaveOption
        {
            /// <summary>The machine type the current raw ISO document is saved for (Unknown when none is current).</summary>
            public static EnumMachineType SaveCurrentValue
            {
                get
                {
                    MainViewModel mainViewModel = DocumentHost.MainViewModel;
                    RawISOEditorDocument document = mainViewModel == null ? null : mainViewModel.GetCurrentDocumentTisisOrDefault() as RawISOEditorDocument;
                    return document == null ? EnumMachineType.Unknown : document.MachineType;
                }
            }
        }

        private static class TranslationProvider
        {
            /// <summary>The localization text of the key.</summary>
            public static TranslatedText Translate(string _Key)
            {
                return new TranslatedText(LocalizationManager.GetString(_Key, false));
            }

            /// <summary>The new-file text: the text formatted with the template's name, then the suffix.</summary>
            public static string Translate(string _Text, PartTemplate _Template, string _Suffix)
            {
                return string.Format(_Text, _Template == null ? "" : _Template.Name) + _Suffix;
            }
        }

        private sealed class TranslatedText
        {
            private readonly string m_Text;

            public TranslatedText(string _Text)
            {
                m_Text = _Text;
            }

            /// <summary>The text with its placeholders filled by the arguments.</summary>
            public string ToString(params object[] _Arguments)
            {
                return string.Format(m_Text, _Arguments);
            }

            public override string ToString()
            {
                return m_Text;
            }
        }

        private static class ProgramConfiguration
        {
            /// <summary>Files larger than this (64000 bytes, as SubProgramEditorDocument refuses before the same transfer window) are refused by the transfer dialog.</summary>
            public const long ToleranceSizeFiles = 64000;

            /// <summary>The settings of the system's default printer.</summary>
            public static System.Drawing.Printing.PrinterSettings GetDefaultPrinter()
            {
                return new System.Drawing.Printing.PrinterSettings();
            }
        }
    }

    internal static class RawISOMachineTypeExtensions
    {
        extension(EnumMachineType _MachineType)
        {
            /// <summary>The file extension of the machine type's ISO files (its name, upper case).</summary>
            public string GetMachineTypeFileExtension()
            {
                return "." + _MachineType.ToString().ToUpperInvariant();
            }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string Document_IsoCode { get { throw new NotSupportedException("Resource text Document_IsoCode is not available."); } }
        internal static string Document_BigFile { get { throw new NotSupportedException("Resource text Document_BigFile is not available."); } }
        internal static string File_Path { get { throw new NotSupportedException("Resource text File_Path is not available."); } }
    }
}
