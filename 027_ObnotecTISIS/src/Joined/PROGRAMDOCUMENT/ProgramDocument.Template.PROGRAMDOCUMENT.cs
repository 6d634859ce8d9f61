// What the program document (ProgramDocument.cs) calls when it builds a program from a
// template, opens a file (part id, master version, channel normalisation, incompatible articles) and
// saves it (cycle persistence, template save question, auto save timers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public static class PartTemplateProgramExtensions
    {
        extension(PartTemplate _Template)
        {
            /// <summary>True when the template itself names the program it generates (program name or template path).</summary>
            public bool HasGeneralData()
            {
                return !string.IsNullOrEmpty(_Template.ProgramName) || !string.IsNullOrEmpty(_Template.TemplatePath);
            }

            /// <summary>The values the template's wildcards are replaced with, by wildcard name.</summary>
            public Dictionary<string, string> Parameters
            {
                get
                {
                    var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    parameters["NAME"] = _Template.Name ?? string.Empty;
                    parameters["PROGRAMNAME"] = _Template.ProgramName ?? string.Empty;
                    parameters["DESCRIPTION"] = _Template.Description ?? string.Empty;
                    parameters["UNIT"] = _Template.Unit.ToString();
                    return parameters;
                }
            }

            /// <summary>True for a master program template (a user-defined template).</summary>
            public bool IsMasterProgram => _Template.UserDefinedTemplate;
        }
    }

    /// <summary>Key, code and function of the article an incompatibility is about.</summary>
    public class ArticleKeyCodeFunction
    {
        public ArticleKeyCodeFunction(ToolArticle _Article)
        {
            Key = _Article != null ? _Article.Reference : string.Empty;
            Code = _Article != null ? _Article.Label : string.Empty;
            Function = _Article != null ? _Article.Designation : string.Empty;
        }

        public string Key { get; private set; }
        public string Code { get; private set; }
        public string Function { get; private set; }
    }

    public partial class IncompatibleArticlesException
    {
        /// <summary>Key, code and function of the article that has no compatible partner (the first one).</summary>
        public ArticleKeyCodeFunction MissingKeyCodeFunction
        {
            get { return new ArticleKeyCodeFunction(FirstArticle ?? SecondArticle); }
        }
    }

    public static class ProgramChannelNormalizeExtensions
    {
        extension(ProgramChannel _Channel)
        {
            /// <summary>
            /// Writes the lines (read as the channel's Lines, its ISO code) back as the channel's ISO code, as the
            /// Lines setter does, with trailing blanks removed and one kind of line ending; every line that had to
            /// be changed counts one warning.
            /// </summary>
            public void NormalizeLines(IList<string> _Lines, ref int _WarningCounter)
            {
                var normalized = new List<string>(_Lines.Count);
                foreach (string line in _Lines)
                {
                    string trimmed = (line ?? string.Empty).TrimEnd(' ', '\t', '\r');
                    if (trimmed != line)
                        _WarningCounter++;
                    normalized.Add(trimmed);
                }
                _Channel.SetISOCode(string.Join(Environment.NewLine, normalized));
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private static readonly Regex s_Wildcard = new Regex("%([A-Za-z0-9_]+)%");

        /// <summary>
        /// Replaces the wildcards (%NAME%) of a template text with the template name and parameters.
        /// A line whose wildcard has no value loses it when full blocks are generated, and is left
        /// out otherwise; doubled lines that follow each other are removed when asked. The lines are split at
        /// CR LF or LF, whichever the template was saved with, and joined with this machine's line end.
        /// </summary>
        public static string ReplaceWildcardsWithParameters(string _Content, string _Name, Dictionary<string, string> _Parameters, bool _GenerateFullBlocks, bool _RemoveDoubledLines)
        {
            if (string.IsNullOrEmpty(_Content))
                return _Content;

            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (_Parameters != null)
                foreach (KeyValuePair<string, string> p in _Parameters)
                    values[p.Key] = p.Value;
            values["NAME"] = _Name ?? string.Empty;

            var lines = new List<string>();
            string previous = null;
            foreach (string line in _Content.Replace("\r\n", "\n").Split('\n'))
            {
                bool missing = false;
                string replaced = s_Wildcard.Replace(line, m =>
                {
                    string value;
                    if (values.TryGetValue(m.Groups[1].Value, out value))
                        return value;
                    missing = true;
                    return string.Empty;
                });
                if (missing && !_GenerateFullBlocks)
                    continue;
                if (_RemoveDoubledLines && previous != null && replaced.Length > 0 && replaced == previous)
                    continue;
                lines.Add(replaced);
                previous = replaced;
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// The message text (index 0) and caption (index 1) of an error with parameters: each
        /// parameter is given as label, language key and value and is appended as "label (language): value".
        /// </summary>
        public static List<string> AddParametersToMessage(string _Message, Obnotec.TISIS.Localization.LocalizerInstance _Localizer, params string[] _LabelLanguageValue)
        {
            StringBuilder text = new StringBuilder(_Message ?? string.Empty);
            for (int i = 0; i + 2 < _LabelLanguageValue.Length; i += 3)
            {
                string label = _LabelLanguageValue[i];
                string language = _Localizer != null ? _Localizer.GetText(_LabelLanguageValue[i + 1]) : _LabelLanguageValue[i + 1];
                string value = _LabelLanguageValue[i + 2];
                text.AppendLine();
                text.AppendFormat("{0} ({1}): {2}", label, language, value);
            }
            return new List<string> { text.ToString(), _Message ?? string.Empty };
        }
    }

    public partial class ProgramDocument
    {
        /// <summary>Localisation key of the language the article values are given in.</summary>
        public const string LanguageID_Key = "LanguageID";

        private EnumPersistence? m_PersistenceBeforeCycle;

        /// <summary>Gives the part of the document a part id when it has none.</summary>
        protected static bool CheckPartIDofDocument(ProgramDocument _Document, PartFile _PartFile, EnumMachineType _MachineType)
        {
            if (_PartFile == null || _PartFile.Data == null || _PartFile.Data.Header == null)
                return false;
            PartFileHeader header = _PartFile.Data.Header;
            if (header.PartID == null || string.IsNullOrEmpty(header.PartID.Value))
                header.PartID = PartGuid.NewGuid();
            return true;
        }

        /// <summary>Brings a part of an older version to the current one.</summary>
        public bool CheckMasterVersion(PartFile _PartFile, EnumMachineType _MachineType)
        {
            if (_PartFile == null)
                return false;
            _PartFile.UpdateVersion();
            return true;
        }

        /// <summary>Gives a PTO part the template behaviour its generator reads when it has none.</summary>
        public static void CheckXTGeneratorPortebleMachineAttribute(PartFile _PartFile)
        {
            if (_PartFile != null && _PartFile.Data != null && _PartFile.Data.Header != null && _PartFile.Data.Header.PTOBehaviour == null)
                _PartFile.Data.Header.PTOBehaviour = new PTOBehaviour();
        }

        /// <summary>True when the file is a default template, whose channel changes are not saved.</summary>
        public bool DisableTemplateSaveQuestion(PartFile _PartFile)
        {
            return TISISEnvironment.Instance().TemplateDB.IsDefaultTemplate(this.CurrentFileName);
        }

        /// <summary>Switches the document to file (ISO) persistence for a save.</summary>
        public void OpenCyclePersistence(ProgramDocument _Document)
        {
            if (!m_PersistenceBeforeCycle.HasValue)
                m_PersistenceBeforeCycle = _Document.CurrentPersistenceInfo.PersistenceMode;
            _Document.CurrentPersistenceInfo.PersistenceMode = EnumPersistence.ModeFile;
        }

        /// <summary>Returns the document to the persistence it had before <see cref="OpenCyclePersistence"/>.</summary>
        public void CloseCyclePersistence(ProgramDocument _Document)
        {
            if (m_PersistenceBeforeCycle.HasValue)
            {
                _Document.CurrentPersistenceInfo.PersistenceMode = m_PersistenceBeforeCycle.Value;
                m_PersistenceBeforeCycle = null;
            }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    /// <summary>The localizer as an object that can be handed on (Localizer.GetInstance()).</summary>
    public sealed class LocalizerInstance
    {
        internal static readonly LocalizerInstance Current = new LocalizerInstance();

        /// <summary>The localized text of a key.</summary>
        public string GetText(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }
    }

}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Localization;

    internal static partial class Localizer
    {
        /// <summary>The localizer as an object.</summary>
        public static LocalizerInstance GetInstance()
        {
            return LocalizerInstance.Current;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly List<System.Timers.Timer> m_AutoSaveTimers = new List<System.Timers.Timer>();

        /// <summary>The auto save timers running for the open documents.</summary>
        public List<System.Timers.Timer> AutoSaveTimers
        {
            get { return m_AutoSaveTimers; }
        }

        /// <summary>Stops and drops every auto save timer.</summary>
        public void KillAllAutoSaveTimers()
        {
            lock (m_AutoSaveTimers)
            {
                foreach (System.Timers.Timer timer in m_AutoSaveTimers)
                {
                    timer.Stop();
                    timer.Dispose();
                }
                m_AutoSaveTimers.Clear();
            }
        }
    }
}
