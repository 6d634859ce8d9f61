using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    // The main program's document analyzer (027 DocumentAnalyzer.TestLimitUsedSpeedMaximal,
    // CreateISOAnalyser) gives the definition the program's post-processor family, its develop
    // switches and the user names of the ISO functions.
    public partial class ProgramDefinition
    {
        /// <summary>
        /// Family of the post-processor the program was last output with (the main program's
        /// EnumPostProcessor, of a part this one does not reference: kept as an enum value).
        /// </summary>
        public Enum PostProcessorFamily { get; set; }

        /// <summary>The M states of the part program type are developed.</summary>
        public bool DevelopMStatePartProType { get; set; }

        /// <summary>The macros are developed.</summary>
        public bool DevelopMacros { get; set; }

        /// <summary>The user names of the ISO functions.</summary>
        public ISOFunctionUsernamesManager ISOFunctionUsernamesManager { get; set; }
    }

    /// <summary>The names the user gave to ISO functions (function name to user name).</summary>
    public class ISOFunctionUsernamesManager
    {
        private readonly Dictionary<string, string> m_Usernames;

        public ISOFunctionUsernamesManager(IDictionary<string, string> _Usernames)
        {
            m_Usernames = _Usernames == null ? new Dictionary<string, string>() : new Dictionary<string, string>(_Usernames);
        }

        /// <summary>The user names, by function name.</summary>
        public IReadOnlyDictionary<string, string> Usernames => m_Usernames;
    }
}
