using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

using Obnotec.TISIS.Localization;
namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    /// <summary>
    /// Class which allows managin and storing programs sub-programs
    /// </summary>
    public partial class SubProgramManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Creates new instance of the <see cref="SubProgramManager"/> class
        /// </summary>
        /// <param name="_SubProgramFolder">User sub-program folder</param>
        public SubProgramManager(string _SubProgramFolder)
        {
            mSubProgramFolder = _SubProgramFolder;

            // The folder is scanned once on construction. Later changes on disk appear only after
            // ReloadSubProgram.
            SubPrograms = SearchForSubPrograms(_SubProgramFolder);
        }

        #region Private fields
        /// <summary>
        /// Regular expression to identify a sub-program line
        /// </summary>
        private static readonly string mSubProgramListRegExp = @"(\bprogram.sub:|\bprg.sub:)";
        /// <summary>
        /// Regular expression to identify a sub-program file name and sub-program comment
        /// </summary>
        private static readonly string mSubProgramRegExp = @"(\d+|-\d+,\d+)";

        /// <summary>
        /// Sub-program directory
        /// </summary>
        private string mSubProgramFolder = null;

        /// <summary>
        /// List of sub-programs in the repository
        /// </summary>
        private ObservableCollection<SubProgram> mSubPrograms = new ObservableCollection<SubProgram>();
        #endregion

        /// <summary>
        /// List of sub-programs in the repository
        /// </summary>
        public ObservableCollection<SubProgram> SubPrograms
        {
            get { return mSubPrograms; }
            set
            {
                mSubPrograms = value;
                // The whole collection is replaced rather than edited in place, so this
                // notification is what lets bound views pick up the new instance.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Checks for new sub-programs in default sub program repository
        /// </summary>
        public void ReloadSubProgram()
        {
            SubPrograms = SearchForSubPrograms(mSubProgramFolder);
        }

        /// <summary>
        /// Searches for new sub-programs in given repository
        /// </summary>
        /// <param name="_SubProgramFolder">Path to program folder</param>
        /// <returns>List of new sub-programs</returns>
        private static ObservableCollection<SubProgram> SearchForSubPrograms(string _SubProgramFolder)
        {
            ObservableCollection<SubProgram> subPrograms = new ObservableCollection<SubProgram>();
            // A missing folder yields an empty collection rather than an exception, so the list
            // still binds.
            if (Directory.Exists(_SubProgramFolder))
            {
                // Every file in the folder and all its subfolders is scanned; names that
                // ExtractSubProgramData rejects are skipped without error.
                string[] subProgramFiles = Directory.GetFiles(_SubProgramFolder, "*.*", SearchOption.AllDirectories);

                for (int i = 0; i < subProgramFiles.Length; i++)
                {
                    string fileRecord = Path.GetFileNameWithoutExtension(subProgramFiles[i]);
                    int lowIndex = 0;
                    string lowIndexComment = "";
                    int hightIndex = 0;
                    string hightIndexComment = "";

                    if (ExtractSubProgramData(fileRecord, out lowIndex, out lowIndexComment, out hightIndex, out hightIndexComment))
                    {
                        subPrograms.Add(new SubProgram
                        {
                            FileName = subProgramFiles[i],
                            LowIndex = lowIndex,
                            LowIndexComment = lowIndexComment,
                            HigthIndex = hightIndex,
                            HigthIndexComment = hightIndexComment
                        });
                    }
                }
            }
            return subPrograms;
        }

        /// <summary>
        /// Imports specified sub programs
        /// </summary>
        /// <param name="_FileName">File to import</param>
        /// <returns>Status</returns>
        public bool ImportSubProgram(string _FileName)
        {
            if (File.Exists(_FileName))
            {
                // The sub-program line is read from the file contents: the sub-programs follow its
                // "programsub:" prefix, separated by commas, and each one is parsed on its own.
                string subProgramLine = File.ReadAllText(_FileName);
                subProgramLine = subProgramLine.Substring(subProgramLine.IndexOf(':') + 1);
                List<SubProgram> newSubPrograms = subProgramLine.Split(',').SelectMany(GetListOfSubProgramFromFile).ToList();
                Directory.CreateDirectory(mSubProgramFolder);
                foreach (SubProgram subProgram in newSubPrograms)
                {
                    FileMatchContext fileMatch = new FileMatchContext();
                    string subProgramText = LineData.GetSubProgramString(subProgram.HigthIndex, subProgram.LowIndexComment, subProgram.LowIndex, subProgram.HigthIndexComment, true);
                    string archiveFileName = System.IO.Path.GetFileName(subProgram.FileName);
                    int currentSubProgramId = subProgram.LowIndex;
                    // The key is "low_high", for example LowIndex 12 and HigthIndex 3 give "12_3".
                    // It is matched against file names found anywhere under the folder.
                    fileMatch.FilePath = $"{currentSubProgramId}_{subProgram.HigthIndex}";

                    //Check if sub-program already present
                    if (!Directory.GetFiles(mSubProgramFolder, "*.*", SearchOption.AllDirectories).Any(fileMatch.MatchesFilePath) || TISISMessageBoxResult.OKResult == TISISMessageBox.Show(string.Format(Obnotec.TISIS.Localization.Resource.LINE_VALIDATION_5_ERROR, fileMatch.FilePath, currentSubProgramId), "", MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        string destFileName = fileMatch.FilePath;
                        if (!string.IsNullOrEmpty(subProgram.LowIndexComment))
                        {
                            destFileName += $"_{subProgram.LowIndexComment}";
                        }
                        destFileName += $"{System.IO.Path.GetExtension(archiveFileName)}";
                        // The file is always written at the top level of the folder, and
                        // WriteAllText replaces an existing file with the same name.
                        System.IO.File.WriteAllText(Path.Combine(mSubProgramFolder, destFileName), subProgramText);
                    }
                }

                // True means the source file existed, even if every sub-program was skipped at the
                // prompt.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exports specified sub programs
        /// </summary>
        /// <param name="_SubPrograms">Sub-program to export</param>
        /// <param name="_FileName">Path where sub-program will be saved</param>
        /// <returns>Status</returns>
        public bool ExportSubProgram(IList<SubProgram> _SubPrograms, string _FileName)
        {
            StringBuilder sb = new StringBuilder();
            // Everything goes on a single line that starts with this prefix.
            sb.Append($"programsub: ");

            foreach (SubProgram subProgram in _SubPrograms)
            {
                sb.Append(LineData.GetSubProgramString(subProgram.HigthIndex, subProgram.LowIndexComment, subProgram.LowIndex, subProgram.HigthIndexComment, true));
                // A separator follows every item, including the last one. An empty list writes
                // only the prefix and a newline.
                sb.Append($", ");
            }
            sb.Append(Environment.NewLine);

            // An existing file at _FileName is overwritten.
            File.WriteAllText(_FileName, sb.ToString());

            return true;
        }

        /// <summary>
        /// Removes selected sub-program from the repository
        /// </summary>
        /// <param name="_SubProgram">Sub-program to remove</param>
        /// <returns>Status</returns>
        public bool Remove(SubProgram _SubProgram)
        {
            if (_SubProgram == null)
                return false;

            // Only items held in the current collection are deleted. The item stays in SubPrograms
            // until ReloadSubProgram rescans the folder.
            if (SubPrograms.Contains(_SubProgram))
            {
                try
                {
                    // A file that is already gone still counts as a successful removal.
                    if (File.Exists(_SubProgram.FileName))
                        System.IO.File.Delete(_SubProgram.FileName);
                    return true;
                }
                catch (Exception)
                {
                    // Any failure from File.Delete, such as a locked file or denied access, is
                    // reported as false instead of being thrown.
                    return false;
                }
            }
            return false;
        }
        #region Private static methods
        /// <summary>
        /// Tranform a TISIS line contain a supprogram update in a list subprogram resul
        /// </summary>
        /// <param name="strSubProgramLine">Line holding the sub-programs</param>
        /// <returns>List of sub-programs</returns>
        private static List<SubProgram> GetListOfSubProgramFromFile(string strSubProgramLine)
        {
            // The pattern has a capturing group, so Regex.Split keeps each matched "program.sub:"
            // or "prg.sub:" token in the result. The list therefore mixes separators with the text
            // between them. The '.' in the pattern matches any character.
            var listOfSubProgram = new List<string>(new Regex(mSubProgramListRegExp).Split(strSubProgramLine));
            List<SubProgram> ResultSubProgramList = new List<SubProgram>();
            Regex subProgramRegEx = new Regex(mSubProgramRegExp);
            // The index advances by hand: by one past a non-matching entry, or by two after a
            // sub-program and its comment entry are consumed together. An empty list gives an
            // empty result.
            for (int i = 0; i < listOfSubProgram.Count;)
            {
                if (!subProgramRegEx.IsMatch(listOfSubProgram[i]))
                {
                    i = i + 1;
                }
                else
                {
                    string reconSubprogram = listOfSubProgram[i];
                    // For the last entry there is no following element, so the comment part is
                    // empty.
                    string reconSubprogramComment = i + 1 < listOfSubProgram.Count ? listOfSubProgram[i + 1] : "";
                    // The entry is rebuilt with the same "programsub: " prefix and trailing
                    // newline that ExportSubProgram writes, so ExtractSubProgramData sees one line
                    // shape.
                    var tempsub = "programsub: " + reconSubprogram + reconSubprogramComment + Environment.NewLine;
                    int lowIndex = 0;
                    string lowIndexComment = "";
                    int hightIndex = 0;
                    string hightIndexComment = "" ;
                    if (ExtractSubProgramData(tempsub, out lowIndex, out lowIndexComment, out hightIndex, out hightIndexComment))
                    {
                        ResultSubProgramList.Add(new SubProgram
                        {
                            LowIndex = lowIndex,
                            LowIndexComment = lowIndexComment,
                            HigthIndex = hightIndex,
                            HigthIndexComment = hightIndexComment
                        });
                    }
                    i = i + 2;
                }
            }
            return ResultSubProgramList;
        }
        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is called by the Set accessor of each property.
        /// The CallerMemberName attribute that is applied to the optional propertyName
        /// parameter causes the property name of the caller to be substituted as an argument.
        /// </summary>
        /// <param name="_PropertyName">Name of the property that changed</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        /// <summary>
        /// Holds the file name searched for in the sub-program folder
        /// </summary>
        private sealed class FileMatchContext
        {
            public string FilePath;

            internal bool MatchesFilePath(string _FilePath)
            {
                // This is a prefix test on the file name only, ignoring the directory. Any name
                // that begins with FilePath counts as a match.
                return Path.GetFileName(_FilePath).StartsWith(FilePath);
            }
        }
    }
}
