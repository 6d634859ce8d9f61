// What NormalizeIsoCode (ProgramDocumentBase.NormalizeIsoCode.cs) reads before it changes the case of the
// ISO code: IsoEditor.SetWithSpace(Ini.IniFile.ReadBoolean(Keyword.SettingSection, Keyword.IsoWithSpace)), the
// editor's with-space setting read from the settings INI file. Neither the INI file nor the section/key names
// stand in the code: they stay throwing stand-ins; the reader itself reads "[section]" / "key=value" lines.
using System;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The ISO editor's with-space setting.</summary>
        private static class IsoEditor
        {
            internal static bool WithSpace { get; private set; }

            internal static void SetWithSpace(bool _WithSpace)
            {
                WithSpace = _WithSpace;
            }
        }

        /// <summary>The settings INI file.</summary>
        private static class Ini
        {
            internal static IniFileReader IniFile
            {
                get { throw new NotSupportedException("Ini.IniFile"); }
            }
        }

        /// <summary>The section and key names of the settings INI file.</summary>
        private static class Keyword
        {
            internal static string SettingSection
            {
                get { throw new NotSupportedException("Keyword.SettingSection"); }
            }

            internal static string IsoWithSpace
            {
                get { throw new NotSupportedException("Keyword.IsoWithSpace"); }
            }
        }

        /// <summary>Reads values of an INI file ("[section]" headers, "key=value" lines).</summary>
        private sealed class IniFileReader
        {
            private readonly string m_Path;

            internal IniFileReader(string _Path)
            {
                m_Path = _Path;
            }

            /// <summary>The key's value in the section as a boolean (false when missing or not a boolean).</summary>
            internal bool ReadBoolean(string _Section, string _Key)
            {
                string section = null;
                foreach (string rawLine in System.IO.File.ReadAllLines(m_Path))
                {
                    string line = rawLine.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    int equal = line.IndexOf('=');
                    if (equal > 0 && string.Equals(section, _Section, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(line.Substring(0, equal).Trim(), _Key, StringComparison.OrdinalIgnoreCase))
                    {
                        string value = line.Substring(equal + 1).Trim();
                        bool result;
                        return bool.TryParse(value, out result) && result;
                    }
                }
                return false;
            }
        }
    }
}
