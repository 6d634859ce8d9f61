using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.TISIS.MachineBackend.Data.Macro;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.Wrapper;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapperObnotec;

namespace Obnotec.TISIS.MachineBackend.ProgramManagement
{
    /// <summary>
    /// Class containing methods to manage macros
    /// </summary>
    public static class MacroManagement
    {
        /// <summary>
        /// Program numbers reserved to the macro system.
        /// </summary>
        private static readonly int[] mMacroIds = Enumerable.Range(8000, 200).ToArray();

        /// <summary>
        /// The line separator regex
        /// </summary>
        private static readonly String LineSeparatorRegex = Environment.NewLine;

        /// <summary>
        /// The program comment regex
        /// </summary>
        private static readonly String ProgramCommentRegex = @"<(\w)+=""([\w\s\-\.]{1,30})""";

        /// <summary>
        /// The program macro main file regex
        /// </summary>
        private static readonly String ProgramMacroMainFileRegex = @"(O[0-9]{8}) REFFN=""([\w\-\.\s]*)"",CRC=""[A-Z0-9a-z=]*"",LEN=""([0-9]*)""";

        /// <summary>
        /// The convert Date to Date time
        /// </summary>
        private static readonly Func<DATE, DateTime> ConvertDateToDateTime =
            CDate =>
                CDate.year == 0 && CDate.month == 0 && CDate.day == 0 && CDate.hour == 0 && CDate.minute == 0 && CDate.dummy == 0
                    ? DateTime.MinValue
                    : new DateTime(CDate.year, CDate.month, CDate.day, CDate.hour, CDate.minute, CDate.dummy);

        /// <summary>
        /// Loads the macro file.
        /// </summary>
        /// <param name="_MachineDataBase">The macro data.</param>
        /// <param name="_ProgramCncFiles">The program CNC files.</param>
        /// <param name="_DisableNE9">if set to <c>true</c> [disable ne9].</param>
        /// <param name="_LoadingProgress">The loading progress.</param>
        /// <returns>Empty if success, or the description of the error</returns>
        public static String LoadIsoMacroFile(Machine _MachineDataBase, List<ProgramCncFile> _ProgramCncFiles, Boolean _DisableNE9, Action<int, String> _LoadingProgress = null)
        {
            // 80 percent of the bar is shared across the files after a start of 5. With 4 files
            // the steps are 20 each, giving 5, 25, 45, 65, 85 and then a fixed 95. An empty list
            // gives an infinite step, but the loop never runs.
            Double lProgressStep = 80.0 / _ProgramCncFiles.Count;
            Double lActualProgress = 5.0;
            if (_LoadingProgress != null)
            {
                _LoadingProgress((int)lActualProgress, Obnotec.TISIS.Localization.Localization.Translate("uLoadMacroMessage", false));
            }

            // G54 access is switched off before any file is loaded and switched back on after the
            // loop. That includes the case where a file failed, since the failure only breaks out
            // of the loop.
            if (_DisableNE9)
            {
                ProgramManagement.SetG54Access(_MachineDataBase, false);
            }

            UInt16 lFlibHandle = CncBackend.GetOdbExFlibHndl();
            // The result starts as null, so an empty file list returns null rather than an empty
            // string. Callers test success with IsNullOrEmpty.
            String lResult = null;
            foreach (ProgramCncFile lFile in _ProgramCncFiles)
            {
                // The same library handle is shared by every file. Progress is passed by reference
                // and no progress callback is given, so the only reports come from this method.
                lResult = MachineTools.LoadIsoMacroFilePath(lFile, lFlibHandle, ref lActualProgress, 5.0, null);

                // Loading stops at the first error, and later files are not sent to the
                // controller.
                if (!String.IsNullOrEmpty(lResult))
                {
                    break;
                }

                lActualProgress += lProgressStep;
                if (_LoadingProgress != null)
                {
                    _LoadingProgress((int)lActualProgress, Obnotec.TISIS.Localization.Localization.Translate("uLoadMacroMessage", false));
                }
            }

            if (_LoadingProgress != null)
            {
                _LoadingProgress(95, Obnotec.TISIS.Localization.Localization.Translate("uLoadMacroMessageVerifying", false));
            }

            if (_DisableNE9)
            {
                ProgramManagement.SetG54Access(_MachineDataBase, true);
            }

            return lResult;
        }

        /// <summary>
        /// Loads the macro file.
        /// </summary>
        /// <param name="_MachineDataBase">The macro data.</param>
        /// <param name="_Filename">The filename.</param>
        /// <param name="_DisableNE9">if set to <c>true</c> [disable NE9].</param>
        /// <param name="_LoadingProgress">Macro loading progress</param>
        /// <returns>Empty if success, or the description of the error</returns>
        public static String LoadIsoMacroFile(Machine _MachineDataBase, String _Filename, Boolean _DisableNE9, Action<int, String> _LoadingProgress = null)
        {
            String lFileContent = null;
            try
            {
                lFileContent = System.IO.File.ReadAllText(_Filename);
            }
            catch (Exception)
            {
                // A file that cannot be read returns a localization key rather than the exception
                // text.
                return "uMacroXmlImportNotValidMessage";
            }

            List<ProgramCncFile> lProgramFiles = ParseMacroContent(lFileContent);

            return LoadIsoMacroFile(_MachineDataBase, lProgramFiles, _DisableNE9, _LoadingProgress);
        }

        /// <summary>
        /// Loads the iso macro.
        /// </summary>
        /// <param name="_Path">The path.</param>
        /// <param name="_Code">The code.</param>
        /// <returns>Empty string if success, or an error message</returns>
        public static String LoadIsoMacro(Int16 _Path, String _Code)
        {
            UInt16 lFlibHandle = CncBackend.GetOdbExFlibHndl();

            // Progress starts at 95 because this single-code load has no callback and runs as a
            // last step.
            Double lActualProgress = 95.0;

            ProgramCncFile lFile = new ProgramCncFile();
            lFile.FileType = EnumCncFileType.ISO;
            lFile.Path = _Path;
            Int32 lLinesCount = 0;
            lFile.AddData(StringHelper.ParseIsoCBlock(_Code, ref lLinesCount));
            return MachineTools.LoadIsoMacroFilePath(lFile, lFlibHandle, ref lActualProgress, 5.0, null);
        }

        /// <summary>
        /// Downloads all macro.
        /// </summary>
        /// <param name="_Macros">The macros.</param>
        /// <param name="_LoadingProgress">The loading progress.</param>
        /// <returns>Empty if success, or description of the error</returns>
        public static String DownloadAllMacro(IEnumerable<ProgramMacroInformation> _Macros, Action<int, String> _LoadingProgress = null)
        {
            // The same 80 percent split as loading is used, but starting from 10. For example, 8
            // macros advance the bar by 10 each.
            Int32 lCount = _Macros.Count();
            Double lProgressStep = 80.0 / lCount;

            Int32 lActualCount = 1;
            Double lActualProgress = 10.0;

            if (_LoadingProgress != null)
            {
                _LoadingProgress((int)lActualProgress, Obnotec.TISIS.Localization.Localization.Translate("uMacroXmlExportMessage", false));
            }

            String lResult = "";
            foreach (ProgramMacroInformation lMacro in _Macros)
            {
                StringBuilder lStrBuilder = new StringBuilder();
                // Each macro's content is stored wrapped in one leading and one trailing newline.
                lStrBuilder.Append(Environment.NewLine);

                // The end-of-program and the name/comment are both stripped from each macro.
                lResult = DownloadIsoMacro(lMacro.Path, lMacro.ProgramNumber, ref lStrBuilder, true, true);

                // On error, this macro and all later macros keep their previous Content.
                if (!String.IsNullOrEmpty(lResult))
                {
                    break;
                }

                lStrBuilder.Append(Environment.NewLine);
                lMacro.Content = lStrBuilder.ToString();

                lActualProgress += lProgressStep;
                lActualCount++;
                if (_LoadingProgress != null)
                {
                    _LoadingProgress((int)lActualProgress, Obnotec.TISIS.Localization.Localization.Translate("uMacroXmlExportMessage", false));
                }
            }

            if (_LoadingProgress != null)
            {
                _LoadingProgress(99, Obnotec.TISIS.Localization.Localization.Translate("uLoadMacroMessageVerifying", false));
            }

            return lResult;
        }

        /// <summary>
        /// Results the file in a string.
        /// </summary>
        /// <param name="_Macros">The macros.</param>
        /// <param name="_Code">The code.</param>
        /// <param name="_LoadingProgress">The loading progress.</param>
        /// <returns>Empty if success, or description of the error</returns>
        public static String DownloadIsoMacro(IEnumerable<ProgramMacroInformation> _Macros, ref StringBuilder _Code, Action<int, String> _LoadingProgress = null)
        {
            if (_Code == null)
            {
                _Code = new StringBuilder();
            }

            Int32 lCount = _Macros.Count();
            Double lProgressStep = 80.0 / lCount;

            Int32 lActualCount = 1;
            Double lActualProgress = 10.0;

            if (_LoadingProgress != null)
            {
                _LoadingProgress((int)lActualProgress, String.Format(Obnotec.TISIS.Localization.Localization.Translate("uTransferProgram3Message2", false), lActualCount, lCount));
            }

            // The whole concatenated block is wrapped once in newlines, and the macros are
            // appended back to back inside it.
            _Code.Append(Environment.NewLine);

            String lResult = "";
            foreach (ProgramMacroInformation lMacro in _Macros)
            {
                StringBuilder lStrBuilder = new StringBuilder();
                lResult = DownloadIsoMacro(lMacro.Path, lMacro.ProgramNumber, ref lStrBuilder, true, true);
                if (!String.IsNullOrEmpty(lResult))
                {
                    break;
                }

                _Code.Append(lStrBuilder.ToString());

                lActualProgress += lProgressStep;
                lActualCount++;
                if (_LoadingProgress != null)
                {
                    _LoadingProgress((int)lActualProgress, String.Format(Obnotec.TISIS.Localization.Localization.Translate("uTransferProgram3Message2", false), lActualCount, lCount));
                }
            }

            _Code.Append(Environment.NewLine);
            if (_LoadingProgress != null)
            {
                _LoadingProgress(99, Obnotec.TISIS.Localization.Localization.Translate("uLoadMacroMessageVerifying", false));
            }

            return lResult;
        }

        /// <summary>
        /// Downloads the iso macro.
        /// </summary>
        /// <param name="_Path">The path.</param>
        /// <param name="_ProgramNumber">The program number.</param>
        /// <param name="_Code">The code.</param>
        /// <param name="_RemoveEndProgram">if set to <c>true</c> [remove end program].</param>
        /// <param name="_RemoveProgramNameAndComment">if set to <c>true</c> [remove program name and comment].</param>
        /// <returns>Empty if success, or an error</returns>
        public static String DownloadIsoMacro(Int16 _Path, Int32 _ProgramNumber, ref StringBuilder _Code, Boolean _RemoveEndProgram = false, Boolean _RemoveProgramNameAndComment = false)
        {
            return MachineTools.DownloadIsoMacro(_Path, _ProgramNumber, ref _Code, _RemoveEndProgram, _RemoveProgramNameAndComment);
        }

        /// <summary>
        /// Parses the macro content.
        /// </summary>
        /// <param name="_Content">Content to parse</param>
        /// <returns>A list of programs cnc</returns>
        public static List<ProgramCncFile> ParseMacroContent(String _Content)
        {
            // The split pattern is Environment.NewLine used as a regex. It holds no
            // metacharacters, so it splits on the literal line break.
            String[] lLines = new Regex(LineSeparatorRegex).Split(_Content);

            List<ProgramCncFile> lResult = new List<ProgramCncFile>();
            Regex lRegexProgramMainFile = new Regex(ProgramMacroMainFileRegex);
            for (Int32 i = 0; i < lLines.Length; i++)
            {
                // Records are taken to be three lines, a header and two following lines. A
                // non-header line skips itself and the next two, because the loop's own increment
                // adds the third.
                if (!lRegexProgramMainFile.IsMatch(lLines[i]))
                {
                    i += 2;
                    continue;
                }

                String lName = lLines[i];
                // The line after the header is read as hexadecimal with 16 subtracted, so "20"
                // gives 16. Text that is not hex throws, and a header in the last two lines runs
                // past the array.
                Int32 lLength = Convert.ToInt32(lLines[i + 1], 16) - 16;
                String lCRC = "";
                Int32 lProgramNumber = 0;

                Match lCRCReg = lRegexProgramMainFile.Match(lName);
                if (lCRCReg.Success)
                {
                    lProgramNumber = Convert.ToInt32(lCRCReg.Groups[1].Value.Substring(1));
                }

                Match lSubExp = Regex.Match(lName, @"<O[0-9]{8}[\w\s]*<REFFN=""([\w\-\.\s]*)""");
                if (lSubExp.Success)
                {
                    lCRC = lSubExp.Groups["title1"].Value;
                }

                String lSecondLine = lLines[i + 2];
                ProgramCncFile lProgramCncFile = new ProgramCncFile();
                lProgramCncFile.FileType = EnumCncFileType.ISO;
                lProgramCncFile.Path = (Int16)lLength;
                lProgramCncFile.Comment = lCRC;
                lProgramCncFile.LinesCount = lProgramNumber;
                // The stored data is the header line and the line after the length line, each
                // ending in a newline.
                lProgramCncFile.AddData(lName + Environment.NewLine + lSecondLine + Environment.NewLine);

                lResult.Add(lProgramCncFile);
                // The record's two following lines are skipped, together with the loop's own
                // increment.
                i += 2;
            }

            return lResult;
        }

        /// <summary>
        /// Sets the working directory for the specified type.
        /// </summary>
        /// <param name="_FlibHandle">The library handle.</param>
        /// <param name="_DirectoryPath">The directory path.</param>
        /// <param name="_Type">The directory type.</param>
        /// <returns>Empty string if success, or an error message</returns>
        private static String SetWorkingDirectory(UInt16 _FlibHandle, String _DirectoryPath, Int16 _Type)
        {
            Int16 lRetCode = CncBackend.SetCurrentDirectory(_FlibHandle, _Type, _DirectoryPath);

            if (lRetCode != 0)
            {
                return String.Format("Unable to set the current directory: {0}{1} : {2}", lRetCode.JoinErrorMessage(), "uMachineErrorFocasSource", _DirectoryPath);
            }

            return String.Empty;
        }

        /// <summary>
        /// Sets the working directory.
        /// </summary>
        /// <param name="_FlibHandle">The library handle.</param>
        /// <param name="_DirectoryPath">The directory path.</param>
        /// <returns>Empty string if success, or an error message</returns>
        private static String SetWorkingDirectory(UInt16 _FlibHandle, String _DirectoryPath)
        {
            // The directory is set for type 1 and then type 2. A failure on the first type returns
            // at once, so the second type is never set.
            String lResult = SetWorkingDirectory(_FlibHandle, _DirectoryPath, 1);
            if (!String.IsNullOrEmpty(lResult))
            {
                return lResult;
            }

            lResult = SetWorkingDirectory(_FlibHandle, _DirectoryPath, 2);
            if (!String.IsNullOrEmpty(lResult))
            {
                return lResult;
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the number of files in the specified directory.
        /// </summary>
        /// <param name="_FlibHandle">The library handle.</param>
        /// <param name="_DirectoryPath">The directory path.</param>
        /// <param name="_NumberOfFiles">The number of files.</param>
        /// <returns>Empty string if success, or an error message</returns>
        private static String GetNumberOfFiles(UInt16 _FlibHandle, String _DirectoryPath, ref Int16 _NumberOfFiles)
        {
            ODBPDFNFIL lDirectoryInformation = new ODBPDFNFIL();
            Int16 lRetCode = CncBackend.ReadDirectoryInformation(_FlibHandle, _DirectoryPath, lDirectoryInformation);

            if (lRetCode != 0)
            {
                return String.Format("Unable to read the directory information: {0}{1} : {2}", lRetCode.JoinErrorMessage(), "uMachineErrorFocasSource", _DirectoryPath);
            }

            // Only the file count of the directory information is used.
            _NumberOfFiles = lDirectoryInformation.file_num;
            return String.Empty;
        }

        /// <summary>
        /// Gets the information about programs and macros present in the specified folder.
        /// </summary>
        /// <param name="_Path">The path.</param>
        /// <param name="_FolderPath">The folder path.</param>
        /// <param name="_ProgramMacroInformation">The program macro information.</param>
        /// <returns>Information about programs and macro</returns>
        public static String GetFolderProgramInformation(Int16 _Path, String _FolderPath, ICollection<ProgramMacroInformation> _ProgramMacroInformation)
        {
            // A null collection is treated as nothing to fill, and an empty string is returned
            // with no controller call.
            if (_ProgramMacroInformation == null)
            {
                return "";
            }

            UInt16 lFlibHandle = CncBackend.GetOdbExFlibHndl();
            // The folder path is built as base, folder, then "/DEVICE" only when a folder is
            // given. With _Path 1 and folder "/A" this gives "//CNC_MEM/USER/PATH1/A/DEVICE"; with
            // an empty folder it gives "//CNC_MEM/USER/PATH1".
            String lBasePath = "//CNC_MEM/USER/PATH" + _Path;
            String lDevicePath = String.IsNullOrEmpty(_FolderPath) ? "" : "/DEVICE";

            String lFullPath = "{0}{1}{2}".ToFormat(lBasePath, _FolderPath, lDevicePath);

            CncBackend.ChangePath(_Path);

            // The working directory is set and the file count is read before any directory read.
            // An error from either step is returned as is, and nothing is added to the collection.
            String lResult = SetWorkingDirectory(lFlibHandle, lFullPath);

            if (!String.IsNullOrEmpty(lResult))
            {
                return lResult;
            }

            Int16 lNumberOfFiles = 0;
            lResult = GetNumberOfFiles(lFlibHandle, lFullPath, ref lNumberOfFiles);
            if (!String.IsNullOrEmpty(lResult))
            {
                return lResult;
            }

            Int32 lMainProgramNumber;
            MachineTools.GetExecutingPath(out lMainProgramNumber);
            Int32 lTopProgramNumber = 0;
            // The directory is read in pages of at most 10 entries. With 23 files the pages are
            // 10, 10 and 3, and the loop stops once the remaining count reaches zero or below.
            Int16 lNumberToRead = lNumberOfFiles;
            Action lLimitNumberToRead = () =>
            {
                if (lNumberToRead > 10)
                {
                    lNumberToRead = 10;
                }
            };
            lLimitNumberToRead();

            // Each page starts at lTopProgramNumber. That value is moved to one past the program
            // number of the last entry of the page, so the next page continues after it.
            do
            {
                Int32 lPreviousTopProgramNumber = lTopProgramNumber;
                PRGDIR3 lMessagePrg = new PRGDIR3();
                Int16 lRetCode = CncBackend.ReadProgramDirectory(lFlibHandle, 2, ref lTopProgramNumber, ref lNumberToRead, lMessagePrg);
                if (lRetCode != 0)
                {
                    return String.Format("WrapperEx10Message DeviceFolder: {0}{1} : {2}", lRetCode.JoinErrorMessage(), "SetError", lFullPath);
                }

                for (Int32 i = 1; i <= lNumberToRead; i++)
                {
                    Int32 lTempOdbId = 0;
                    ProgramMacroInformation lProgramInfo = CreateProgramMacroInformation(lMessagePrg, _FolderPath, _Path, i, ref lTempOdbId, lMainProgramNumber);
                    if (lProgramInfo != null)
                    {
                        _ProgramMacroInformation.Add(lProgramInfo);

                        // The start number is only moved when the last slot of the page produced
                        // an entry. When that slot has no matching field, the start stays where it
                        // was and is handled below.
                        if (i == lNumberToRead)
                        {
                            lTopProgramNumber = lTempOdbId + 1;
                        }
                    }
                }

                // If no progress was made on the start number, it is bumped by one. This keeps the
                // next call from asking for the same start again.
                if (lPreviousTopProgramNumber == lTopProgramNumber)
                {
                    lTopProgramNumber += 1;
                }

                // The remaining count is reduced by the requested page size, not by the number of
                // entries added. This means the loop always ends after ceil(files / 10) pages.
                lNumberOfFiles -= lNumberToRead;
                lNumberToRead = lNumberOfFiles;
                lLimitNumberToRead();
            }
            while (lNumberOfFiles > 0);

            return "";
        }

        /// <summary>
        /// Gets the single folder program information.
        /// </summary>
        /// <param name="_Path">The path.</param>
        /// <param name="_FolderPath">The folder path.</param>
        /// <param name="_ProgramNumber">The program number.</param>
        /// <returns>Macro program information</returns>
        public static ProgramMacroInformation GetSingleFolderProgramInformation(Int16 _Path, String _FolderPath, Int32 _ProgramNumber)
        {
            UInt16 lFlibHandle = CncBackend.GetOdbExFlibHndl();
            String lBasePath = "//CNC_MEM/USER/PATH" + _Path;
            String lDevicePath = String.IsNullOrEmpty(_FolderPath) ? "" : "/DEVICE";
            String lFullPath = "{0}{1}{2}".ToFormat(lBasePath, _FolderPath, lDevicePath);
            // Every failure here, whether from the directory, the count or the read, collapses
            // into a null return, and the error text is not kept.
            if (!String.IsNullOrEmpty(SetWorkingDirectory(lFlibHandle, lFullPath)))
            {
                return null;
            }

            Int16 lNumberOfFiles = 0;
            if (!String.IsNullOrEmpty(GetNumberOfFiles(lFlibHandle, lFullPath, ref lNumberOfFiles)))
            {
                return null;
            }

            Int32 lProgramNumberFromIndex = _ProgramNumber;
            // Only one directory entry is requested, starting from the given program number.
            Int16 lOdbId = 1;
            Int32 lMainProgramNumber;
            MachineTools.GetExecutingPath(out lMainProgramNumber);

            PRGDIR3 lMessagePrg = new PRGDIR3();
            if (CncBackend.ReadProgramDirectory(lFlibHandle, 2, ref lProgramNumberFromIndex, ref lOdbId, lMessagePrg) != 0)
            {
                return null;
            }

            Int32 lTempOdbId = 0;

            return CreateProgramMacroInformation(lMessagePrg, _FolderPath, _Path, 1, ref lTempOdbId, lMainProgramNumber);
        }

        /// <summary>
        /// Creates the program information.
        /// </summary>
        /// <param name="_MessagePrg">The message PRG.</param>
        /// <param name="_FolderPath">The folder path.</param>
        /// <param name="_Path">The path.</param>
        /// <param name="_Index">The index.</param>
        /// <param name="_TempOdbId">Receives the program number.</param>
        /// <param name="_MainProgramNumber">The main program number.</param>
        /// <returns>
        /// Macro program information
        /// </returns>
        private static ProgramMacroInformation CreateProgramMacroInformation(PRGDIR3 _MessagePrg, String _FolderPath, Int16 _Path, Int32 _Index, ref Int32 _TempOdbId, Int32 _MainProgramNumber = -1)
        {
            // The entry is picked by reflection on a field named "data" plus the 1-based index, so
            // index 3 reads data3. An index with no such field gives null, and callers skip it.
            System.Reflection.FieldInfo lFieldInfo = typeof(PRGDIR3).GetField(String.Format("Directory{0}", _Index));

            if (lFieldInfo == null)
            {
                return null;
            }

            PRGDIR3_data lMessagePrgData = (PRGDIR3_data)lFieldInfo.GetValue(_MessagePrg);

            EnumMacroType lMacroType = EnumMacroType.Client;
            // Program numbers 8000 to 8199 are classed as macros; every other number is a program.
            if (MacroManagement.mMacroIds.Contains(lMessagePrgData.number))
            {
                lMacroType = EnumMacroType.Obnotec;
            }

            MatchCollection lMatchesProgramHeaderRegex = new Regex(ProgramCommentRegex).Matches(lMessagePrgData.comment);
            String lComment = lMessagePrgData.comment;

            // The full raw comment is kept unless the header pattern matches at least twice. In
            // that case only the second match is looked at.
            if (lMatchesProgramHeaderRegex.Count > 1)
            {
                Match lMatch = lMatchesProgramHeaderRegex[1];
                Group lTitle1 = lMatch.Groups["title1"];
                Group lTitle2 = lMatch.Groups["title2"];

                if (lTitle1.Success)
                {
                    lComment = lTitle1.Value;
                }
                else if (lTitle2.Success)
                {
                    lComment = lTitle2.Value;
                }
            }

            // The program number is handed back through _TempOdbId so the paging loop can work out
            // the next start number.
            _TempOdbId = lMessagePrgData.number;
            return new ProgramMacroInformation
            {
                Path = _Path,
                Comment = lComment,
                CreationDate = ConvertDateToDateTime(lMessagePrgData.cdate),
                ModificationDate = ConvertDateToDateTime(lMessagePrgData.mdate),
                Length = lMessagePrgData.length,
                ProgramNumber = lMessagePrgData.number,
                FolderPath = _FolderPath,
                MacroType = lMacroType,
                Description = String.Format("uOverallXMLMessage", _Path, lMessagePrgData.number),
                Active = (_MainProgramNumber == lMessagePrgData.number)
            };
        }

        /// <summary>
        /// Renames the file folder.
        /// </summary>
        /// <param name="_FileFolderPath">The file folder path.</param>
        /// <param name="_NewName">The new name.</param>
        /// <returns>Empty string if success, or an error message</returns>
        public static String RenameFileOrFolder(String _FileFolderPath, String _NewName)
        {
            // Any nonzero return code is reported with the same fixed key, and the code itself is
            // not kept.
            if (CncBackend.RenameDirectoryOrFile(CncBackend.GetOdbExFlibHndl(), _FileFolderPath, _NewName) != 0)
            {
                // Impossible de renommer le dossier/fichier
                return "uErrorDocRenameMessage";
            }

            return "";
        }

        /// <summary>
        /// Creates the file or folder.
        /// </summary>
        /// <param name="_FileFolderPath">The file folder path.</param>
        /// <returns>Empty string if success, or an error message</returns>
        public static String CreateFileOrFolder(String _FileFolderPath)
        {
            Int16 lRetCode = CncBackend.CreateFileOrDir(CncBackend.GetOdbExFlibHndl(), _FileFolderPath);
            if (lRetCode != 0)
            {
                return String.Format("uCreateDocSetInformation: WrapperError, {0}{1} : {2}", lRetCode.JoinErrorMessage(), "uMachineErrorFocasSource", _FileFolderPath);
            }

            return "";
        }

        /// <summary>
        /// Deletes the file folder.
        /// </summary>
        /// <param name="_FileFolderPath">The file folder path.</param>
        /// <returns>Empty string if success, or an error message</returns>
        public static String DeleteFileOrFolder(String _FileFolderPath)
        {
            Int16 lRetCode = CncBackend.DeleteDirectoryOrFile(CncBackend.GetOdbExFlibHndl(), _FileFolderPath);
            if (lRetCode != 0)
            {
                return String.Format("uDeleteDocInformationMessage1: WrapperError, {0}{1} : {2}", lRetCode.JoinErrorMessage(), "uMachineErrorFocasSource", _FileFolderPath);
            }

            return "";
        }
    }
}
