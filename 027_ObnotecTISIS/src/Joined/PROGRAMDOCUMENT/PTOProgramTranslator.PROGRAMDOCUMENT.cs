// What the program document uses to put template cycle programs into its editors
// (ProgramDocumentBase.PTO.fs.cs): the machine definition's feature switches, the translation of a PTO
// cycle program to editor text, the editor text helper and the code language.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.AvalonEdit;

namespace Obnotec.TISIS.Document
{
    /// <summary>The feature groups of a machine definition.</summary>
    public enum MachineDefinitionFeatureGroup
    {
        /// <summary>Comment strings are closed (kept out of the editor text).</summary>
        CommentString = 0,
        /// <summary>Block numbers are closed (kept out of the editor text).</summary>
        BlockNumbers = 1
    }

    /// <summary>Translates PTO cycle programs to the text shown in the editors.</summary>
    public static class PTOProgramTranslator
    {
        private static readonly Regex s_BlockNumber = new Regex(@"^(\s*)N\d+\s*", RegexOptions.Multiline);
        private static readonly Regex s_Comment = new Regex(@"\([^()\r\n]*\)");

        /// <summary>
        /// The editor text of a cycle program: one kind of line ending; without comment strings
        /// and block numbers when those features are closed. The code language is the language
        /// the program's texts are written in.
        /// </summary>
        public static string TranslateToEditor(string _Program, Obnotec.TISIS.Localization.Data.Language _Language, bool _IsCommentStringClosed, bool _IsBlockNumberClosed)
        {
            if (string.IsNullOrEmpty(_Program))
                return _Program ?? string.Empty;
            string text = _Program.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            if (_IsCommentStringClosed)
                text = s_Comment.Replace(text, string.Empty);
            if (_IsBlockNumberClosed)
                text = s_BlockNumber.Replace(text, "$1");
            return text;
        }
    }

    /// <summary>Puts ISO code into text editors.</summary>
    public static class isocodehelp
    {
        /// <summary>Inserts the text at the caret of the editor.</summary>
        public static void TextEditorAddString(TextEditor _TextEditor, string _Text)
        {
            if (_TextEditor == null || _TextEditor.Document == null || string.IsNullOrEmpty(_Text))
                return;
            int offset = _TextEditor.TextArea != null ? Math.Min(Math.Max(_TextEditor.CaretOffset, 0), _TextEditor.Document.TextLength) : _TextEditor.Document.TextLength;
            _TextEditor.Document.Insert(offset, _Text);
        }
    }
}

namespace Obnotec.Monitoring.MachineDefinition
{
    using Obnotec.TISIS.Document;

    /// <summary>The feature switches of the machine definition.</summary>
    public sealed class MachineDefinitionFeatures
    {
        private readonly HashSet<MachineDefinitionFeatureGroup> m_Active = new HashSet<MachineDefinitionFeatureGroup>();

        public bool IsActiveFeature(MachineDefinitionFeatureGroup _Group)
        {
            lock (m_Active)
                return m_Active.Contains(_Group);
        }

        public void SetFeature(MachineDefinitionFeatureGroup _Group, bool _Active)
        {
            lock (m_Active)
            {
                if (_Active)
                    m_Active.Add(_Group);
                else
                    m_Active.Remove(_Group);
            }
        }
    }

    /// <summary>The machine definition of the monitoring.</summary>
    public static class MachineDefinition
    {
        private static readonly MachineDefinitionFeatures s_Features = new MachineDefinitionFeatures();

        public static MachineDefinitionFeatures Features
        {
            get { return s_Features; }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static partial class Localizer
    {
        /// <summary>The language the code is written in (the current language).</summary>
        public static Obnotec.TISIS.Localization.Data.Language GetCodeLanguage()
        {
            return LocalizationManager.CurrentLanguage;
        }
    }
}
