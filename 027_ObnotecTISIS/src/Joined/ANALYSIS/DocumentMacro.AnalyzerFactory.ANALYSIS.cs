// What the document analyzer's machine definition and analyzer factory
// (DocumentAnalyzer.TestLimitUsedSpeedMaximal) read through the macro facade: the Z-C counts of the programs, the settings
// and machine of the knowledge base, the user names of the ISO functions, and the program's
// post-processor and develop switches. What a Z-C count counts in a program is not in the sources:
// its reader throws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public sealed partial class DocumentMacro
    {
        /// <summary>The manager of the user names of the ISO functions.</summary>
        public ISOFunctionUsernamesManager GetISOFunctionUsernamesManager(Dictionary<string, string> _Usernames)
        {
            return new ISOFunctionUsernamesManager(_Usernames);
        }
    }

    public sealed partial class MacroKnowledgeBase
    {
        /// <summary>The settings of the application the document is open in.</summary>
        public Obnotec.TISIS.Settings.Configuration.Settings Settings => m_Document?.MainViewModel?.Settings;

        /// <summary>The name of the document's machine: the name of its machine tree file (null without a machine).</summary>
        public string MachineName
        {
            get
            {
                string treeFileName = m_Document?.Machine?.MachineTreeFileName;
                return string.IsNullOrEmpty(treeFileName) ? null : Path.GetFileNameWithoutExtension(treeFileName);
            }
        }
    }

    public sealed partial class MacroProgram
    {
        /// <summary>The Z-C count per tool number of the program (not in the sources: throws).</summary>
        public Dictionary<int, int> GetNbZCsInProgram(Program _Program)
        {
            throw new NotSupportedException("What the Z-C count of a program counts is not in the sources.");
        }

        /// <summary>
        /// The counts, with the counts of the part's active programs added in when there are active
        /// programs (per tool number).
        /// </summary>
        public Dictionary<int, int> CumulNbZCs(Dictionary<int, int> _Counts, bool _WithActivePrograms)
        {
            Dictionary<int, int> result = _Counts == null ? new Dictionary<int, int>() : new Dictionary<int, int>(_Counts);
            if (!_WithActivePrograms)
            {
                return result;
            }
            foreach (Program program in new MacroKnowledgeBase(m_Document).Programs.Where(_Program => _Program.IsActive))
            {
                foreach (KeyValuePair<int, int> count in GetNbZCsInProgram(program))
                {
                    result.TryGetValue(count.Key, out int previous);
                    result[count.Key] = previous + count.Value;
                }
            }
            return result;
        }
    }

    /// <summary>The analysis switches of a document.</summary>
    public class DocumentConfiguration
    {
        /// <summary>The macros are developed in the analysis.</summary>
        public bool DevelopMacros { get; set; }
    }

    internal static class ProgramAnalysisState
    {
        /// <summary>The analysis state the main program keeps for a program, beside the program.</summary>
        private sealed class State
        {
            public bool IsActive;
            public EnumPostProcessor PostProcessorLastUsed;
            public bool DevelopMStatePartProType;
        }

        private static readonly ConditionalWeakTable<Program, State> s_States = new ConditionalWeakTable<Program, State>();

        extension(Program _Program)
        {
            /// <summary>The program is active in the part's knowledge base.</summary>
            public bool IsActive
            {
                get { return s_States.GetOrCreateValue(_Program).IsActive; }
                set { s_States.GetOrCreateValue(_Program).IsActive = value; }
            }

            /// <summary>The post-processor the program was last output with.</summary>
            public EnumPostProcessor PostProcessorLastUsed
            {
                get { return s_States.GetOrCreateValue(_Program).PostProcessorLastUsed; }
                set { s_States.GetOrCreateValue(_Program).PostProcessorLastUsed = value; }
            }

            /// <summary>The M states of the part program type are developed in its analysis.</summary>
            public bool DevelopMStatePartProType
            {
                get { return s_States.GetOrCreateValue(_Program).DevelopMStatePartProType; }
                set { s_States.GetOrCreateValue(_Program).DevelopMStatePartProType = value; }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The analysis switches of the document.</summary>
        public Obnotec.TISIS.Document.DocumentFeatures.DocumentConfiguration DocumentConfig { get; } = new Obnotec.TISIS.Document.DocumentFeatures.DocumentConfiguration();
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The names the user gave to ISO functions (function name to user name).</summary>
        [XmlIgnore]
        public Dictionary<string, string> ISOFunctionUsernames { get; set; } = new Dictionary<string, string>();
    }
}
