using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.DNCLib.Part.PTO.Writer;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Loading of a part file as the main program's PTO document calls it (PTODocument.Open:
    /// <c>PartFile.LoadFromFile(configuration, fileName)</c>): the file is read by the PTO parser.
    /// </summary>
    public partial class PartFile
    {
        /// <summary>
        /// Reads the part file <paramref name="_FileName"/> through <see cref="PTOParser.Parse"/>, which
        /// also links each catalogue tool to its article. The PTO parser takes no load options and no
        /// load configuration is declared anywhere, so <paramref name="_LoadConfiguration"/> is not read.
        /// </summary>
        public static PartFile LoadFromFile(object _LoadConfiguration, string _FileName)
        {
            return new PTOParser().Parse(_FileName);
        }
    }

    /// <summary>
    /// Saving of a part file as the main program's PTO document calls it (PTODocument.SaveCopy:
    /// <c>DatabaseSaveManager.GetData().SaveDocument(partFile, fileName)</c>): the file is written by
    /// the PTO writer. One instance serves the whole process.
    /// </summary>
    public class DatabaseSaveManager
    {
        private static readonly object s_Lock = new object();

        private static DatabaseSaveManager s_Instance;

        public static DatabaseSaveManager GetData()
        {
            lock (s_Lock)
            {
                if (s_Instance == null)
                {
                    s_Instance = new DatabaseSaveManager();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Writes <paramref name="_File"/> to <paramref name="_FileName"/> through
        /// <see cref="PTOWriterBase.WriteToFile"/> (an existing file is replaced; the writer edits the
        /// program texts of the passed part file in place before writing).
        /// </summary>
        public void SaveDocument(PartFile _File, string _FileName)
        {
            new PTOWriterBase().WriteToFile(_File, _FileName);
        }
    }
}
