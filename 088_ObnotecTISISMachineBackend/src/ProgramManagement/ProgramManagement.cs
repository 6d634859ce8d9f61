/*
 * Moves NC programs between the backend and the CNC through the wrapper calls, and reads and sets
 * execution positions. Uploads and downloads follow the same sequence: pick the channel with
 * pdf_set_path, end any pending transfer, start, loop over chunks, then end. The single-program
 * loaders are shared by the multi-channel upload, the package upload and the difference transfer.
 * Two pieces of static state link the calls: the Interrupt flag, checked between steps and inside
 * chunk loops, and a program-name-to-comment map that each ISO upload updates and that the package
 * upload reads to skip unchanged programs. Most methods return an error message string, with an
 * empty string meaning success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Obnotec.DNCLib.Part.Data;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.ISO.Parser;
using System.Threading;
using Obnotec.TISIS.MachineBackend.ProgramManagement.PartialTransfer;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Common.Enums;
using TISIS.MachineBackend.Common.Data;
using Holders;

namespace Obnotec.TISIS.MachineBackend.ProgramManagement
{
    public static partial class ProgramManagement
    {
        /// <summary>
        /// Shared stop request for every transfer in this class. The upload loops read it between
        /// steps and after each chunk, and return the interrupted message when it is set. The chunk
        /// loops also end the open download before returning. The methods here only read it; it is
        /// changed through the Interrupt property.
        /// </summary>
        private static bool _Interrupt = false;
        /// <summary>
        /// Set once by the static constructor from a resource blob value. After that it changes
        /// only through the DebugActiveAfterTransferNE9 property.
        /// </summary>
        private static bool _DebugActiveAfterTransferNE9 = false;
        private const string _NE9ProgramName = "9001";
        private const short _NE9NCChannel = 200;
        private const Int32 _NE9ProgramMinNumber = 9000;
        private const Int32 _NE9ProgramMaxNumber = 9999;
        private const Int32 _StandardProgramMinNumber = 8000;
        private const Int32 _StandardProgramMaxNumber = 8999;
        /// <summary>
        /// Maps each program name to the comment last uploaded with it. The static constructor
        /// loads it once, and LoadIsoProgram adds to it or overwrites it after every ISO upload.
        /// _UploadProgramPackage compares a package's names and comments against it to mark files
        /// for upload. When it is empty, every path is cleared and reloaded. The map is static, so
        /// it is shared by all machines and callers of this class.
        /// </summary>
        static private Dictionary<string, string> ProgNameCommentBU;
        /// <summary>
        /// Runs once, before the class is first used. If either read throws, the type initializer
        /// fails, and every later use of the class throws TypeInitializationException.
        /// </summary>
        static ProgramManagement()
        {
            _DebugActiveAfterTransferNE9 = ResourceBlobReader.ReadInt32(5156) != 0;
            ProgNameCommentBU = ProgramCommentsManagementManager.GetProgramsNameAndComment();
        }

        /// <summary>
        /// Setting this to true makes a running upload stop at its next check. It stays set until
        /// it is assigned false again.
        /// </summary>
        public static bool Interrupt
        {
            get { return _Interrupt; }
            set { _Interrupt = value; }
        }

        /// <summary>
        /// Exposes the flag that the static constructor read from the resource blob, so it can be
        /// changed at run time.
        /// </summary>
        public static bool DebugActiveAfterTransferNE9
        {
            get { return _DebugActiveAfterTransferNE9; }
            set { _DebugActiveAfterTransferNE9 = value; }
        }

        #region NE9_Interface
        /// <summary>
        /// Requests edit mode using a flag read from the resource blob. If an edit is already
        /// pending, it waits once for a fixed blob delay and does not check again. If the CNC is in
        /// alarm, it sets the edit request back to another blob value and returns an error message.
        /// Otherwise it returns an empty string.
        /// </summary>
        private static string _SetEdit(Machine _MachineDataBase)
        {
            _MachineDataBase.MachineInfos.EditRequest.Value = ResourceBlobReader.ReadInt32(4388) != 0;
            if (_MachineDataBase.MachineInfos.EditPending.Value)
            {
                Thread.Sleep(ResourceBlobReader.ReadInt32(4392));
            }

            if (_MachineDataBase.MachineInfos.CncStatus.IsAlarm)
            {
                _MachineDataBase.MachineInfos.EditRequest.Value = ResourceBlobReader.ReadInt32(4396) != 0;
                return ResourceStringReader.ReadString(3174);
            }

            return string.Empty;
        }
        /// <summary>
        /// Acts only when the machine type, masked with one blob value, differs from another blob
        /// value. In that case it switches to MDI mode and waits a blob delay so the mode change
        /// can settle. If MDI is locked, it withdraws the edit request and returns an error message
        /// instead.
        /// </summary>
        private static string _SetMDI(Machine _MachineDataBase)
        {
            if ((_MachineDataBase.MachineInfos.MachineIdentification.MachineType & ResourceBlobReader.ReadInt32(4400)) != ResourceBlobReader.ReadInt32(4404))
            {
                if (!_MachineDataBase.MachineInfos.MdiLocked.Value)
                {
                    _MachineDataBase.MachineInfos.CncMode = global::TISIS.MachineBackend.Access.Data.Enum.EnumCncMode.Mdi;
                    Thread.Sleep(ResourceBlobReader.ReadInt32(4412));
                }
                else
                {
                    _MachineDataBase.MachineInfos.EditRequest.Value = ResourceBlobReader.ReadInt32(4416) != 0;
                    return ResourceStringReader.ReadString(3219);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Reports starting progress, then sets the protection flag on every path to
        /// _EnabledProtection. It always returns an empty string, so callers never receive an error
        /// from it.
        /// </summary>
        public static string EnabledNE9(Machine _MachineDataBase, bool _EnabledProtection, Action<int, string> _LoadingProgress = null)
        {
            if (_LoadingProgress != null)
                _LoadingProgress(ResourceBlobReader.ReadInt32(4420), ResourceStringReader.ReadString(3264));

            foreach (PathInfos pathInfo in _MachineDataBase.MachineInfos.PathInfos)
            {
                pathInfo.Protection.Value = _EnabledProtection;
            }
            // Listeners are notified once, after all paths have been updated, so they never see a
            // half-updated set.
            ProgramUpdateNotifier.Notify();
            return "";
        }

        /// <summary>
        /// Selects _ProgramName as the main program of one channel. The full name is built from the
        /// folder prefix, the channel number, a separator and the program name. A nonzero library
        /// code is returned inside a message that also names the channel.
        /// </summary>
        private static string _SelectMainProgram(string _ProgramName, short _Channel)
        {
            ushort handle = WrapperService.AllocLibHandle();
            // The selection below acts on the path set here, so this call must come first.
            WrapperChannel.pdf_set_path(_Channel);

            string path = string.Concat(ResourceStringReader.ReadString(3323), _Channel.ToString(), ResourceStringReader.ReadString(2205), _ProgramName);
            short result = WrapperFileManagement.pdf_slctmain(handle, path);
            if (result != 0)
            {
                return string.Concat(ResourceStringReader.ReadString(3362), result.ToString(), ResourceStringReader.ReadString(2069), _Channel.ToString());
            }

            return "";
        }

        private static string _SelectMainProgramAllPaths(Machine _MachineDataBase, string _ProgramName)
        {
            // Walks the paths from a blob start value up to PathCount inclusive. It stops at the
            // first path whose selection fails, so later paths keep their previous main program.
            for (short path = (short)ResourceBlobReader.ReadInt32(4424); path <= _MachineDataBase.MachineInfos.PathCount; path = (short)(path + ResourceBlobReader.ReadInt32(4428)))
            {
                string result = _SelectMainProgram(_ProgramName, path);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            return "";
        }

        /// <summary>
        /// Counts how many leading lines fit under _MaxSize by adding line lengths to a running
        /// total. Separators between lines are not counted. The line that first pushes the total
        /// over the limit is not counted. Example: for lengths 10, 20 and 30 with a limit of 35,
        /// the total goes 10, 30, then 60, so the count reached after the first two lines is
        /// returned. If every line fits, the count after all lines is returned.
        /// </summary>
        private static int _GetBytesToSend(IEnumerable<string> _Lines, int _MaxSize)
        {
            int size = ResourceBlobReader.ReadInt32(4432);
            int lineCount = ResourceBlobReader.ReadInt32(4436);
            foreach (string line in _Lines)
            {
                size += line.Length;
                if (size > _MaxSize)
                {
                    return lineCount;
                }
                lineCount += ResourceBlobReader.ReadInt32(4440);
            }
            return lineCount;
        }

        /// <summary>
        /// Applies per-channel text differences to the program file identified by _ProgramNumber. A
        /// New difference uploads the whole channel program, a Replace rewrites lines, and a Delete
        /// removes lines. The method stops at the first failure. Progress moves from
        /// _InitialProgress toward _FinalProgress, with each difference given an equal share.
        /// </summary>
        private static string _TransferProgramDifferences(
            Machine _MachineDataBase,
            int _ProgramNumber,
            Dictionary<short, List<TextDiff>> _Differences,
            Action<int, string> _LoadingProgress = null,
            int _InitialProgress = 0,
            int _FinalProgress = 100)
        {
            ushort handle = WrapperService.AllocLibHandle();
            if (_LoadingProgress != null)
                _LoadingProgress(_InitialProgress, ResourceStringReader.ReadString(3413));

            // Totals the differences across all channels, starting from a blob value. With no
            // differences the division below gives infinity, but the loops then never run, so the
            // value is never used.
            int totalDiffs = _Differences.Aggregate(ResourceBlobReader.ReadInt32(4444), (total, channelDiffs) => total + channelDiffs.Value.Count);
            // Gives each difference an equal share of the progress range. Example: with a range of
            // 0 to 100 and four differences, each gets 25. Only the New branch moves
            // currentProgress, through the ref argument. _UploadNE9ToChannel divides the share by
            // the source length, so a full upload adds about one share.
            double progressResolution = (_FinalProgress - _InitialProgress) / (double)totalDiffs;
            double currentProgress = _InitialProgress;

            foreach (KeyValuePair<short, List<TextDiff>> channelDiffs in _Differences)
            {
                short channel = channelDiffs.Key;
                List<TextDiff> diffs = channelDiffs.Value;
                // Replace and Delete address lines inside this file: the folder prefix, the
                // channel number, a separator and the program number.
                string path = string.Concat(ResourceStringReader.ReadString(3323), channel.ToString(), ResourceStringReader.ReadString(3452), _ProgramNumber.ToString());
                string result = "";
                WrapperChannel.pdf_set_path(channel);

                foreach (TextDiff diff in diffs)
                {
                    if (_LoadingProgress != null)
                        _LoadingProgress(Math.Min((int)currentProgress, ResourceBlobReader.ReadInt32(4448)), ResourceStringReader.ReadString(3457));

                    // Starts from a blob value. The New branch never assigns retCode, so the check
                    // after the switch sees this starting value for New differences.
                    short retCode = (short)ResourceBlobReader.ReadInt32(4452);
                    switch (diff.Operation)
                    {
                        case EnumOperation.New:
                            // An error from the channel upload is held in result and returned
                            // right after the retCode check below.
                            result = _UploadNE9ToChannel(_MachineDataBase, diff.Text, channel, ref currentProgress, progressResolution, _LoadingProgress);
                            break;
                        case EnumOperation.Replace:
                            // Replace text up to a blob length is written in one pdf_wrpdf_line
                            // call. Longer text is split into blocks.
                            if (diff.Text.Length <= ResourceBlobReader.ReadInt32(4456))
                            {
                                int startIndex = ResourceBlobReader.ReadInt32(4460);
                                // Trims the text, drops a blob number of leading characters and
                                // appends the separator, then writes the text at diff.Line.
                                string lineData = diff.Text.Trim().Substring(startIndex) + ResourceStringReader.ReadString(289);
                                retCode = WrapperFileManagement.pdf_wrpdf_line(handle, path, diff.Line, lineData, (uint)lineData.Length);
                            }
                            else
                            {
                                bool isFirstBlock = true;
                                int startIndex = ResourceBlobReader.ReadInt32(4468);
                                string text = diff.Text.Trim().Substring(startIndex);
                                string separator = ResourceStringReader.ReadString(289);
                                // The text is split on the separator so that blocks end on whole
                                // lines. Each round of the loop below writes one block at
                                // lineNumber, then advances lineNumber and removes the written
                                // lines from the list.
                                List<string> lines = text.Split(new string[] { separator }, StringSplitOptions.None).ToList();
                                StringBuilder block = new StringBuilder(ResourceBlobReader.ReadInt32(4484));
                                uint lineNumber = diff.Line;
                                int remaining = text.Length;
                                do
                                {
                                    int sentSize = ResourceBlobReader.ReadInt32(4488);
                                    // Takes as many leading lines as fit within the block size
                                    // read from the blob.
                                    int lineCount = _GetBytesToSend(lines, ResourceBlobReader.ReadInt32(4492));
                                    List<string> blockLines = lines.Take(lineCount).ToList();
                                    block.Append(string.Join(separator, blockLines) + separator);
                                    // For blocks after the first, sentSize leaves out a blob
                                    // number of leading lines. Lines counted in an earlier block
                                    // therefore do not reduce remaining twice. The first block
                                    // counts its full length.
                                    if (!isFirstBlock)
                                    {
                                        sentSize = (string.Join(separator, blockLines.Skip(ResourceBlobReader.ReadInt32(4496))) + separator).Length;
                                    }
                                    else
                                    {
                                        sentSize = block.Length;
                                    }
                                    // The whole accumulated block is written starting at
                                    // lineNumber. On failure, the detailed error is read into an
                                    // ODBERR and a fixed message is returned.
                                    retCode = WrapperFileManagement.pdf_wrpdf_line(handle, path, lineNumber, block.ToString(), (uint)block.Length);
                                    if (retCode != 0)
                                    {
                                        ODBERR blockError = new ODBERR();
                                        WrapperService.getdtailerr(handle, blockError);
                                        return ResourceStringReader.ReadString(3498);
                                    }
                                    remaining -= sentSize;
                                    // Moves the target line forward by the number of lines
                                    // written, less a blob offset.
                                    lineNumber += (uint)(blockLines.Count - ResourceBlobReader.ReadInt32(4500));
                                    // Removes the written lines from the front of the list,
                                    // keeping a blob number of them, so the next _GetBytesToSend
                                    // call starts from the next unsent line.
                                    lines.RemoveRange(ResourceBlobReader.ReadInt32(4504), lineCount - ResourceBlobReader.ReadInt32(4508));
                                    block.Clear();
                                    isFirstBlock = false;
                                } while (remaining > ResourceBlobReader.ReadInt32(4516));
                            }
                            break;
                        case EnumOperation.Delete:
                            // Removes diff.LineCount lines starting at diff.Line from the file.
                            retCode = WrapperFileManagement.pdf_delline(handle, path, diff.Line, diff.LineCount);
                            break;
                    }
                    // A nonzero code from Replace or Delete reads the detailed error and then
                    // returns a fixed message.
                    if (retCode != 0)
                    {
                        ODBERR error = new ODBERR();
                        WrapperService.getdtailerr(handle, error);
                        return ResourceStringReader.ReadString(3498);
                    }
                    if (!string.IsNullOrEmpty(result))
                    {
                        return result;
                    }
                }
            }

            // The final progress value is reported only when every difference succeeded.
            if (_LoadingProgress != null)
                _LoadingProgress(_FinalProgress, ResourceStringReader.ReadString(3137));
            return "";
        }

        /// <summary>
        /// Replaces one channel's program with the matching channel of _Program. It first uploads a
        /// placeholder program and selects it as main, then uploads the real program. After the
        /// interrupt check, it selects the uploaded program by name and sets TransferInProgress
        /// from a blob value.
        /// </summary>
        private static string _UploadNE9ToChannel(
            Machine _MachineDataBase,
            string _Program,
            short _Channel,
            ref double _Progress,
            double _ProgressResolution,
            Action<int, string> _LoadingProgress = null)
        {
            ushort handle = WrapperService.AllocLibHandle();
            WrapperChannel.pdf_set_path(_Channel);

            ProgramCncFile emptyProgram = new ProgramCncFile();
            emptyProgram.EnumCncFileType = EnumCncFileType.ISO;
            emptyProgram.NCChannel = _Channel;
            // The placeholder text is formatted from a resource format string, with a character
            // derived from the channel number plus a blob offset.
            char channelChar = (char)(_Channel + ResourceBlobReader.ReadInt32(4524));
            emptyProgram.Source = string.Format(ResourceStringReader.ReadString(3553), ResourceStringReader.ReadString(3600), channelChar);
            double emptyProgress = ResourceBlobReader.ReadDouble(4528);
            // The placeholder load uses a local progress counter and no callback, so it does not
            // move the caller's progress. Its result and the selection's result are not checked.
            LoadIsoProgram(emptyProgram, handle, ref emptyProgress, ResourceBlobReader.ReadDouble(4536), null);
            _SelectMainProgram(ResourceStringReader.ReadString(3609), _Channel);

            // Picks the parser that matches the CNC type, then preprocesses the whole program into
            // its channels.
            DNCParserBase DNCParser = DNCParserManager.GetDNCParser(_MachineDataBase.MachineInfos.CncInfos.CncType);

            PartFile partFile = new PartFile();
            Program program = DNCParser.PreProcessProgram(partFile, _Program);
            // First throws InvalidOperationException if no parsed channel has a PMC address equal
            // to _Channel.
            ProgramChannel programMainChannel = program.Channels.First(chn => chn.PMCAddress == _Channel);

            ProgramCncFile programCncFile = new ProgramCncFile();
            programCncFile.EnumCncFileType = EnumCncFileType.ISO;
            programCncFile.NCChannel = _Channel;

            Match match = DNCParserBase.s_ProgramNameAndPathRegex.Match(programMainChannel.Header);
            if (match.Success)
            {
                // The matched program name is trimmed and placed into the source text as it is.
                string progName = match.Value.Trim();
                // Drops a blob number of leading characters from the trimmed channel source. This
                // throws if the source is shorter than that.
                string afterprogName = programMainChannel.Source.Trim().Substring(ResourceBlobReader.ReadInt32(4548));

                // The upload source is rebuilt as prefix, name, separator, remaining body,
                // then end marker.
                programCncFile.Source = ResourceStringReader.ReadString(2013) + progName + ResourceStringReader.ReadString(289) + afterprogName + ResourceStringReader.ReadString(1911);
            }
            else
            {
                // If the channel header has no program name, the method fails here. By then the
                // placeholder is already loaded and selected.
                return ResourceStringReader.ReadString(3620);
            }

            // Turns the share for this difference into a per-character step. Example: a share of
            // 25 with a 500-character source gives 0.05 per character, so sending all 500
            // characters adds 25.
            double progressResolution = _ProgressResolution / programCncFile.Source.Length;
            string result = LoadIsoProgram(programCncFile, handle, ref _Progress, progressResolution, _LoadingProgress);
            if (!string.IsNullOrEmpty(result))
                return result;

            // Checked after the upload and before selection, so an interrupted transfer never
            // selects the new program.
            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            result = _SelectMainProgram(program.Name, _Channel);
            if (!string.IsNullOrEmpty(result))
                return result;
            _MachineDataBase.MachineInfos.TransferInProgress.Value = ResourceBlobReader.ReadInt32(4576) != 0;
            return "";
        }

        /// <summary>
        /// Uploads a multi-channel program to every path. It first loads a placeholder on each path
        /// and selects it as main on all paths. It then builds one file per parsed channel, uploads
        /// each in turn, and finally selects the program by name on all paths. TransferInProgress
        /// is set from one blob value at the start and another at the end.
        /// </summary>
        private static string _UploadNE9(
            Machine _MachineDataBase,
            string _Program,
            Action<int, string> _LoadingProgress = null)
        {
            if (_LoadingProgress != null)
                _LoadingProgress(ResourceBlobReader.ReadInt32(4580), ResourceStringReader.ReadString(3677));

            _MachineDataBase.MachineInfos.TransferInProgress.Value = ResourceBlobReader.ReadInt32(4584) != 0;

            // The step per character is a blob total divided by the program length. The
            // placeholder loads below use the same step and callback, so they also move progress.
            double progressResolution = ResourceBlobReader.ReadDouble(4588) / _Program.Length;
            double currentProgress = ResourceBlobReader.ReadDouble(4596);

            // An interrupt raised before this point stops the transfer before the CNC is touched.
            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            ushort focasConnectionHandle = WrapperService.AllocLibHandle();

            DNCParserBase DNCParser = DNCParserManager.GetDNCParser(_MachineDataBase.MachineInfos.CncInfos.CncType);

            PartFile partFile = new PartFile();
            Program program = DNCParser.PreProcessProgram(partFile, _Program);

            // Loads a placeholder on every path, from a blob start value up to PathCount. The
            // results of these loads are ignored.
            for (short path = (short)ResourceBlobReader.ReadInt32(4604); path <= _MachineDataBase.MachineInfos.PathCount; path = (short)(path + ResourceBlobReader.ReadInt32(4616)))
            {
                WrapperChannel.pdf_set_path(path);
                ProgramCncFile emptyProgram = new ProgramCncFile();
                emptyProgram.EnumCncFileType = EnumCncFileType.ISO;
                emptyProgram.NCChannel = path;
                char channelChar = (char)(path + ResourceBlobReader.ReadInt32(4612));
                emptyProgram.Source = string.Format(ResourceStringReader.ReadString(3553), ResourceStringReader.ReadString(3600), channelChar);
                LoadIsoProgram(emptyProgram, focasConnectionHandle, ref currentProgress, progressResolution, _LoadingProgress);
            }
            _SelectMainProgramAllPaths(_MachineDataBase, ResourceStringReader.ReadString(3609));

            List<ProgramCncFile> progCncFile = new List<ProgramCncFile>();
            // Every channel file is built before any real upload starts. A channel header without
            // a program name therefore fails before any real program is sent.
            foreach (ProgramChannel chn in program.Channels)
            {
                ProgramCncFile programNE9CncFile = new ProgramCncFile();
                programNE9CncFile.EnumCncFileType = EnumCncFileType.ISO;
                programNE9CncFile.NCChannel = (short)chn.PMCAddress;
                Match match = DNCParserBase.s_ProgramNameAndPathRegex.Match(chn.Header);
                if (match.Success)
                {
                    string progName = match.Value.Trim();
                    // Keeps the channel source after a blob number of leading characters and
                    // rebuilds it with a prefix, the trimmed name, a separator and an end marker.
                    string afterprogName = chn.Source.Trim().Substring(ResourceBlobReader.ReadInt32(4624));

                    programNE9CncFile.Source = ResourceStringReader.ReadString(2013) + progName + ResourceStringReader.ReadString(289) + afterprogName + ResourceStringReader.ReadString(1911);
                    progCncFile.Add(programNE9CncFile);
                }
                else
                {
                    return ResourceStringReader.ReadString(3620);
                }

                if (ProgramManagement._Interrupt)
                    return ResourceStringReader.ReadString(3043);
            }

            foreach (var programCncFile in progCncFile)
            {
                // The interrupt check comes before the result check, so an interrupt message wins
                // over an upload error from the same step.
                string result = LoadIsoProgram(programCncFile, focasConnectionHandle, ref currentProgress, progressResolution, _LoadingProgress);

                if (ProgramManagement._Interrupt)
                    return ResourceStringReader.ReadString(3043);

                if (!string.IsNullOrEmpty(result))
                    return result;
            }

            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            // Selects the uploaded program on every path. TransferInProgress is updated only if
            // this succeeds.
            string selectResult = _SelectMainProgramAllPaths(_MachineDataBase, program.Name);
            if (!string.IsNullOrEmpty(selectResult))
                return selectResult;
            _MachineDataBase.MachineInfos.TransferInProgress.Value = ResourceBlobReader.ReadInt32(4652) != 0;
            return "";
        }

        /// <summary>
        /// Uploads a package whose text holds marker lines found by a resource regex. Each marker
        /// gives a file type and channel, and the text up to the next marker is that file's
        /// content. Text before the first marker is checked as the program distribution. ISO and
        /// INFO files are reloaded only when their name or comment changed, and PTO files are
        /// always loaded. The method then activates PTO data if any was loaded and selects the main
        /// program on every path.
        /// </summary>
        private static string _UploadProgramPackage(
            Machine _MachineDataBase,
            string _ProgramName,
            string _Program,
            Action<int, string> _LoadingProgress = null)
        {
            ushort handle = WrapperService.AllocLibHandle();
            if (_LoadingProgress != null)
                _LoadingProgress(ResourceBlobReader.ReadInt32(4656), ResourceStringReader.ReadString(3677));

            Regex programRegex = new Regex(ResourceStringReader.ReadString(3740));
            _MachineDataBase.MachineInfos.TransferInProgress.Value = ResourceBlobReader.ReadInt32(4660) != 0;

            double progressResolution = ResourceBlobReader.ReadDouble(4664) / _Program.Length;
            double currentProgress = ResourceBlobReader.ReadDouble(4672);

            List<ProgramCncFile> descriptors = new List<ProgramCncFile>();
            List<Match> matchs = programRegex.Matches(_Program).OfType<Match>().ToList();

            // A package with no markers is rejected before any state changes.
            if (matchs.Count == 0) return ResourceStringReader.ReadString(3620);
            for (int i = ResourceBlobReader.ReadInt32(4680); i < matchs.Count; i += ResourceBlobReader.ReadInt32(4692))
            {
                Match prog = matchs[i];
                // The last marker has no following marker, so its content runs to the end of the
                // text.
                Match nextProg = (i < matchs.Count - ResourceBlobReader.ReadInt32(4684)) ? matchs[i + ResourceBlobReader.ReadInt32(4688)] : null;

                // Enum.Parse throws ArgumentException for an unknown type name, and short.Parse
                // throws FormatException for a channel value that is not a number.
                EnumCncFileType fileType = (EnumCncFileType)Enum.Parse(typeof(EnumCncFileType), prog.Groups[ResourceStringReader.ReadString(3882)].Value);
                short channel = short.Parse(prog.Groups[ResourceStringReader.ReadString(3899)].Value);

                ProgramCncFile programCncFile = new ProgramCncFile();
                programCncFile.EnumCncFileType = fileType;
                programCncFile.NCChannel = channel;
                int start = prog.Index + prog.Length;
                // Example: a marker at index 10 with length 8 and the next marker at index 50
                // gives the text from index 18, with length 32, trimmed.
                programCncFile.Source = _Program.Substring(start, (nextProg != null ? nextProg.Index : _Program.Length) - start).Trim();
                descriptors.Add(programCncFile);
            }

            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            // The counts are reset before the check. A rejected or missing distribution block
            // therefore leaves the reset values in place.
            _ResetProgramDistribution(_MachineDataBase);
            // Substring uses the first marker's index as the length, so this takes the header text
            // that comes before the first marker.
            string info = _Program.Substring(ResourceBlobReader.ReadInt32(4696), matchs.First().Index);
            if (!string.IsNullOrEmpty(info))
            {
                if (_LoadingProgress != null)
                    _LoadingProgress((int)currentProgress, ResourceStringReader.ReadString(3916));
                // Progress is moved past the header text whether or not the distribution check
                // passes.
                currentProgress += info.Length * progressResolution;
                string result = _CheckProgramDistribution(_MachineDataBase, info);
                if (result != "")
                    return result;
            }

            foreach (ProgramCncFile programCncFile in descriptors)
            {
                if (programCncFile.EnumCncFileType == EnumCncFileType.ISO || programCncFile.EnumCncFileType == EnumCncFileType.INFO)
                {
                    // A name missing from the map, or a comment that differs from the stored one,
                    // sets IsToUpload from a blob value.
                    if (!ProgNameCommentBU.ContainsKey(programCncFile.ProgramName) || ProgNameCommentBU[programCncFile.ProgramName] != programCncFile.Comment)
                    {
                        programCncFile.IsToUpload = ResourceBlobReader.ReadInt32(4704) != 0;
                    }
                }
            }

            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            for (short slot = (short)ResourceBlobReader.ReadInt32(4708); slot <= _MachineDataBase.MachineInfos.PathCount; slot = (short)(slot + ResourceBlobReader.ReadInt32(4744)))
            {
                // The condition does not depend on slot, so either every path from the blob start
                // to PathCount is cleared or none is. An empty map forces the clearing.
                if (ProgNameCommentBU.Count == 0 ||
                    descriptors
                        .Where(file => file.EnumCncFileType == EnumCncFileType.ISO || file.EnumCncFileType == EnumCncFileType.INFO)
                        .Any(file => file.IsToUpload))
                {
                    WrapperChannel.pdf_set_path(slot);
                    WrapperFileManagement.pdf_refresh(handle);
                    ODBPDFNFIL fileInfo = new ODBPDFNFIL();
                    string folder = string.Concat(ResourceStringReader.ReadString(3323), slot.ToString(), ResourceStringReader.ReadString(3975));
                    // Reads how many files are in the channel folder, reads each directory entry
                    // name, then deletes each one. If the count cannot be read, the folder is left
                    // as it is, but its files are still marked below.
                    if (WrapperFileManagement.pdf_rdnfile(handle, folder, fileInfo) == 0)
                    {
                        short fileCount = fileInfo.file_num;
                        if (fileCount != 0)
                        {
                            IDBPDFADIR request = new IDBPDFADIR();
                            request.path = folder;
                            request.size_kind = (short)ResourceBlobReader.ReadInt32(4712);
                            request.type = (short)ResourceBlobReader.ReadInt32(4716);
                            string[] fileNames = new string[fileCount];
                            short readCount = (short)ResourceBlobReader.ReadInt32(4720);
                            for (short i = (short)ResourceBlobReader.ReadInt32(4724); i < fileCount; i = (short)(i + ResourceBlobReader.ReadInt32(4728)))
                            {
                                request.req_num = i;
                                ODBPDFADIR entry = new ODBPDFADIR();
                                // A name is stored only when its entry reads back with a zero
                                // code.
                                if (WrapperFileManagement.pdf_rdadir(handle, ref readCount, request, entry) == 0)
                                {
                                    fileNames[i] = entry.d_f;
                                }
                            }
                            for (short i = (short)ResourceBlobReader.ReadInt32(4732); i < fileCount; i = (short)(i + ResourceBlobReader.ReadInt32(4736)))
                            {
                                WrapperFileManagement.pdf_del(handle, folder + fileNames[i]);
                            }
                        }
                    }

                    // After a path is cleared, every file for that channel is marked for upload,
                    // because the old copies are gone.
                    foreach (ProgramCncFile programCncFile in descriptors.Where(file => file.NCChannel == slot))
                    {
                        programCncFile.IsToUpload = ResourceBlobReader.ReadInt32(4740) != 0;
                    }
                }
            }

            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            // Every path's ProgramTransferred is set from a blob value before loading.
            // _LoadPtoProgram then sets the flag again for its own channel.
            foreach (PathInfos pathInfo in _MachineDataBase.MachineInfos.PathInfos)
            {
                pathInfo.ProgramTransferred.Value = ResourceBlobReader.ReadInt32(4748) != 0;
            }

            bool ptoLoaded = false;
            foreach (ProgramCncFile programCncFile in descriptors)
            {
                string result = "";
                switch (programCncFile.EnumCncFileType)
                {
                    case EnumCncFileType.ISO:
                    case EnumCncFileType.INFO:
                        if (programCncFile.IsToUpload)
                        {
                            // ISO and INFO files are sent only when marked. On success,
                            // LoadIsoProgram records their name and comment in the map.
                            result = LoadIsoProgram(programCncFile, handle, ref currentProgress, progressResolution, _LoadingProgress);
                        }
                        break;
                    case EnumCncFileType.PTO:
                        // The open and write timings are discarded here.
                        result = _LoadPtoProgram(_MachineDataBase, programCncFile, handle, ref currentProgress, progressResolution, out _, out _, _LoadingProgress);
                        ptoLoaded = true;
                        break;
                }
                if (!string.IsNullOrEmpty(result))
                    return result;
            }

            if (ProgramManagement._Interrupt)
                return ResourceStringReader.ReadString(3043);

            if (ptoLoaded)
            {
                // PTO data is activated once, after all PTO files have been loaded. A nonzero code
                // is appended to the message.
                short retCode = WrapperFileManagement.pto_activate(handle, (short)ResourceBlobReader.ReadInt32(4760));
                if (retCode != 0)
                {
                    return ResourceStringReader.ReadString(3998) + retCode.ToString();
                }
            }

            // Selects the main program on every path, retrying up to a blob number of attempts
            // with a blob delay after each one. retCode starts at a blob value, so at least one
            // attempt is made only if that value is nonzero.
            for (short path = (short)ResourceBlobReader.ReadInt32(4764); path <= _MachineDataBase.MachineInfos.PathCount; path = (short)(path + ResourceBlobReader.ReadInt32(4788)))
            {
                WrapperChannel.pdf_set_path(path);
                string mainProgram = string.Concat(ResourceStringReader.ReadString(3323), path.ToString(), ResourceStringReader.ReadString(4037));
                short retCode = (short)ResourceBlobReader.ReadInt32(4768);
                int intentos = ResourceBlobReader.ReadInt32(4772);
                while (retCode != 0 && intentos > ResourceBlobReader.ReadInt32(4784))
                {
                    retCode = WrapperFileManagement.pdf_slctmain(handle, mainProgram);
                    intentos -= ResourceBlobReader.ReadInt32(4776);
                    Thread.Sleep(ResourceBlobReader.ReadInt32(4780));
                }
                if (retCode != 0)
                {
                    return string.Concat(ResourceStringReader.ReadString(3362), retCode.ToString(), ResourceStringReader.ReadString(2069), path.ToString());
                }
            }

            // TransferInProgress is updated only after every path has selected its main program.
            _MachineDataBase.MachineInfos.TransferInProgress.Value = ResourceBlobReader.ReadInt32(4792) != 0;
            return "";
        }
        #endregion NE9_Interface

        #region Upload_Program_To_CNC
        /// <summary>
        /// Sends one ISO program to its channel's program folder. Any pending ISO or PTO download
        /// is ended first, with the result ignored. The download start is retried, and the source
        /// is then sent in chunks. After the download ends, the name and comment are recorded in
        /// the map. Returns an empty string on success, or a message with the library code and
        /// channel.
        /// </summary>
        public static string LoadIsoProgram(
            ProgramCncFile _ProgramCncFile,
            UInt16 _FocasConnectionHandle, ref double _Progress, double _ProgressResolution,
            Action<int, string> _LoadingProgress = null)
        {
            WrapperChannel.pdf_set_path(_ProgramCncFile.NCChannel);
            WrapperFileManagement.cnc_dwnend4(_FocasConnectionHandle);
            WrapperFileManagement.pto_dwnend(_FocasConnectionHandle);

            short fileIDNCISO = _ProgramCncFile.NCChannel;
            string cnfProgramFolder = string.Concat(ResourceStringReader.ReadString(3323), fileIDNCISO.ToString(), ResourceStringReader.ReadString(2205));

            int intentos = ResourceBlobReader.ReadInt32(4796);
            short retCode = (short)ResourceBlobReader.ReadInt32(4800);
            // Retries cnc_dwnstart4 while it fails and attempts remain, sleeping a blob delay
            // after each try, including a successful one.
            for (; retCode != 0 && intentos >= ResourceBlobReader.ReadInt32(4816); intentos -= ResourceBlobReader.ReadInt32(4812))
            {
                retCode = WrapperFileManagement.cnc_dwnstart4(_FocasConnectionHandle, (short)ResourceBlobReader.ReadInt32(4804), cnfProgramFolder);
                Thread.Sleep(ResourceBlobReader.ReadInt32(4808));
            }
            if (retCode != 0)
            {
                return string.Concat(ResourceStringReader.ReadString(4048), retCode.ToString(), ResourceStringReader.ReadString(2069), _ProgramCncFile.NCChannel.ToString());
            }

            string programToSendToCNC = _ProgramCncFile.Source;
            int size = programToSendToCNC.Length;

            // Sources no longer than a blob length skip the send and end steps. The map is still
            // updated below.
            if (programToSendToCNC.Length > ResourceBlobReader.ReadInt32(4820))
            {
                while (size > ResourceBlobReader.ReadInt32(4848))
                {
                    int writeCount = ResourceBlobReader.ReadInt32(4824);
                    do
                    {
                        // Offers everything that is left. The library reports through writeCount
                        // how much it accepted.
                        writeCount = size;
                        retCode = WrapperFileManagement.cnc_download4(_FocasConnectionHandle, ref writeCount, programToSendToCNC);
                        if (ProgramManagement._Interrupt)
                        {
                            WrapperFileManagement.cnc_dwnend4(_FocasConnectionHandle);
                            return ResourceStringReader.ReadString(3043);
                        }
                        // One set of blob codes causes a sleep, and any other nonzero code except
                        // a second blob code ends the retry loop. The loop repeats only while
                        // retCode equals a third blob code.
                        if (retCode == ResourceBlobReader.ReadInt32(4828) || retCode == ResourceBlobReader.ReadInt32(4832))
                        {
                            Thread.Sleep(ResourceBlobReader.ReadInt32(4836));
                        }
                        else if (retCode != 0 && retCode != ResourceBlobReader.ReadInt32(4840))
                        {
                            break;
                        }
                    } while (retCode == ResourceBlobReader.ReadInt32(4844));

                    // Any failure ends the download before returning, so no download is left open
                    // on the handle.
                    if (retCode != 0)
                    {
                        WrapperFileManagement.cnc_dwnend4(_FocasConnectionHandle);
                        return string.Concat(ResourceStringReader.ReadString(4093), retCode.ToString(), ResourceStringReader.ReadString(2069), _ProgramCncFile.NCChannel.ToString());
                    }

                    // Drops the accepted part and advances progress. Example: with 1000 characters
                    // left, if 400 are accepted, 600 remain and progress grows by 400 times the
                    // step.
                    programToSendToCNC = programToSendToCNC.Substring(writeCount);
                    size -= writeCount;
                    _Progress = _Progress + writeCount * _ProgressResolution;
                    if (_LoadingProgress != null)
                        _LoadingProgress((int)_Progress, ResourceStringReader.ReadString(3457));
                }

                retCode = WrapperFileManagement.cnc_dwnend4(_FocasConnectionHandle);
                if (retCode != 0)
                {
                    return string.Concat(ResourceStringReader.ReadString(4138), retCode.ToString(), ResourceStringReader.ReadString(2069), _ProgramCncFile.NCChannel.ToString());
                }
            }

            // Adds or overwrites the entry, so a later package upload with the same name and
            // comment sees the program as unchanged.
            if (ProgNameCommentBU.ContainsKey(_ProgramCncFile.ProgramName))
            {
                ProgNameCommentBU[_ProgramCncFile.ProgramName] = _ProgramCncFile.Comment;
            }
            else
            {
                ProgNameCommentBU.Add(_ProgramCncFile.ProgramName, _ProgramCncFile.Comment);
            }

            return "";
        }

        /// <summary>
        /// Sends one PTO file. Like LoadIsoProgram it ends pending transfers first, then opens the
        /// PTO area and times the open, marks the channel's ProgramTransferred, starts the download
        /// once without retries, and sends capped chunks. C# requires both out timings to be
        /// assigned on every return path, so each failure sets them to zero.
        /// </summary>
        private static string _LoadPtoProgram(
            Machine _MachineDataBase,
            ProgramCncFile _ProgramCncFile,
            ushort _FocasConnectionHandle,
            ref double _Progress,
            double _ProgressResolution,
            out TimeSpan _OpenTime,
            out TimeSpan _WriteTime,
            Action<int, string> _LoadingProgress = null)
        {
            WrapperChannel.pdf_set_path(_ProgramCncFile.NCChannel);
            WrapperFileManagement.cnc_dwnend4(_FocasConnectionHandle);
            WrapperFileManagement.pto_dwnend(_FocasConnectionHandle);

            DateTime openStart = DateTime.Now;
            WrapperFileManagement.pto_open(_FocasConnectionHandle);
            _OpenTime = DateTime.Now - openStart;

            // The path entry is found by NCChannel minus a blob offset. This throws if the result
            // is outside the list.
            _MachineDataBase.MachineInfos.PathInfos[_ProgramCncFile.NCChannel - ResourceBlobReader.ReadInt32(4852)].ProgramTransferred.Value = ResourceBlobReader.ReadInt32(4856) != 0;

            short retCode = WrapperFileManagement.pto_dwnstart(_FocasConnectionHandle);
            if (retCode != 0)
            {
                _WriteTime = TimeSpan.Zero;
                _OpenTime = TimeSpan.Zero;
                return string.Concat(ResourceStringReader.ReadString(4179), retCode.ToString(), ResourceStringReader.ReadString(2069), _ProgramCncFile.NCChannel.ToString());
            }

            DateTime writeStart = DateTime.Now;
            string programToSendToCNC = _ProgramCncFile.Source;
            int size = programToSendToCNC.Length;

            if (programToSendToCNC.Length > ResourceBlobReader.ReadInt32(4860))
            {
                while (size > ResourceBlobReader.ReadInt32(4900))
                {
                    int writeCount = ResourceBlobReader.ReadInt32(4864);
                    do
                    {
                        // Each call sends at most a blob-sized chunk. Smaller remainders are sent
                        // whole.
                        writeCount = size > ResourceBlobReader.ReadInt32(4868) ? ResourceBlobReader.ReadInt32(4872) : size;
                        retCode = WrapperFileManagement.pto_download(_FocasConnectionHandle, ref writeCount, programToSendToCNC);
                        if (ProgramManagement._Interrupt)
                        {
                            _WriteTime = TimeSpan.Zero;
                            _OpenTime = TimeSpan.Zero;
                            WrapperFileManagement.pto_dwnend(_FocasConnectionHandle);
                            return ResourceStringReader.ReadString(3043);
                        }
                        // Two blob codes cause a sleep. The loop repeats while retCode equals
                        // either of two blob codes, and any other nonzero code except one more
                        // blob code ends the loop.
                        if (retCode == ResourceBlobReader.ReadInt32(4876) || retCode == ResourceBlobReader.ReadInt32(4880))
                        {
                            Thread.Sleep(ResourceBlobReader.ReadInt32(4884));
                        }
                        else if (retCode != 0 && retCode != ResourceBlobReader.ReadInt32(4888))
                        {
                            break;
                        }
                    } while (retCode == ResourceBlobReader.ReadInt32(4892) || retCode == ResourceBlobReader.ReadInt32(4896));

                    if (retCode != 0)
                    {
                        // The detailed error is read before the download is ended.
                        ODBERR error = new ODBERR();
                        WrapperService.getdtailerr(_FocasConnectionHandle, error);
                        WrapperFileManagement.pto_dwnend(_FocasConnectionHandle);
                        _WriteTime = TimeSpan.Zero;
                        _OpenTime = TimeSpan.Zero;
                        return string.Concat(ResourceStringReader.ReadString(4226), retCode.ToString(), ResourceStringReader.ReadString(2069), _ProgramCncFile.NCChannel.ToString());
                    }

                    programToSendToCNC = programToSendToCNC.Substring(writeCount);
                    size -= writeCount;
                    _Progress = _Progress + writeCount * _ProgressResolution;
                    if (_LoadingProgress != null)
                        _LoadingProgress((int)_Progress, ResourceStringReader.ReadString(3457));
                }

                retCode = WrapperFileManagement.pto_dwnend(_FocasConnectionHandle);
                if (retCode != 0)
                {
                    _WriteTime = TimeSpan.Zero;
                    _OpenTime = TimeSpan.Zero;
                    return string.Concat(ResourceStringReader.ReadString(4273), retCode.ToString(), ResourceStringReader.ReadString(2069), _ProgramCncFile.NCChannel.ToString());
                }
            }

            // On success, the write time covers from the start of the send through the end of the
            // download.
            _WriteTime = DateTime.Now - writeStart;
            return "";
        }
        #endregion Upload_Program_To_CNC

        #region Download_Program
        /// <summary>     
        /// Retrieves the program of the CNC.    
        /// </summary>    
        /// <param name="_MachineDataBase">It is the database of the machine.</param>    
        /// <param name="_ProgramNumber">It is the identifier of the file to download.</param>    
        /// <param name="_Data">Is the output stream with the file obtained</param> 
        /// <returns>A status message that signal if the operation was successful or its detail in case of failure.</returns> 
        public static string DownloadIsoProgram(
            Machine _MachineDataBase, Int32 _ProgramNumber,
            ref StringBuilder _Data)
        {
            // The combined text is wrapped in resource strings added before and after, with one
            // new line after each path. On a path failure the method returns at once, and _Data
            // keeps whatever was already appended.
            _Data.Append(ResourceStringReader.ReadString(1908));

            for (short path = (short)ResourceBlobReader.ReadInt32(4904); path <= _MachineDataBase.MachineInfos.PathCount; path = (short)(path + ResourceBlobReader.ReadInt32(4916)))
            {
                // The two removal flags come from blob values, so every path uses the same
                // settings.
                string result = DownloadIsoProgramByPath(path, _ProgramNumber, ref _Data, ResourceBlobReader.ReadInt32(4908) != 0, ResourceBlobReader.ReadInt32(4912) != 0);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                _Data.AppendLine();
            }
            _Data.Append(ResourceStringReader.ReadString(1911));
            return "";
        }
        /// <summary>     
        /// Retrieves the program of the CNC from a NC channel.    
        /// </summary>    
        /// <param name="_Path">It is the path of the file to download.</param> 
        /// <param name="_ProgramNumber">It is the identifier of the file to download.</param>    
        /// <param name="_Data">Is the output stream with the file obtained.</param> 
        /// <param name="_RemoveEndProgram">If it's true, the mark of program end will be removed from the result.</param> 
        /// <param name="_RemoveProgramNameAndComment">If it's true, the program name and its comment will be removed from the result.</param> 
        /// <returns>A status message that signal if the operation was successful or its detail in case of failure. </returns> 
        public static string DownloadIsoProgramByPath(
            Int16 _Path, Int32 _ProgramNumber, ref StringBuilder _Data,
            bool _RemoveEndProgram = false, bool _RemoveProgramNameAndComment = false)
        {
            // Two program-number ranges, bounded by blob values, are checked first. In each range
            // a PMC keep-relay bit is read on the path, and if it is set the download is refused
            // with that range's message. Any pending upload is then ended, the program is read in
            // chunks, optionally filtered, and appended trimmed to _Data.
            ushort focasConnectionHandle = WrapperService.AllocLibHandle();

            if (_ProgramNumber >= ResourceBlobReader.ReadInt32(4920))
            {
                if (_ProgramNumber <= ResourceBlobReader.ReadInt32(4924))
                {
                    WrapperChannel.pdf_set_path(_Path);

                    global::TISIS.MachineBackend.Common.Data.CncData cncdata = new global::TISIS.MachineBackend.Common.Data.CncData();
                    cncdata.Select_Section_Type = (short)ResourceBlobReader.ReadInt32(4928);
                    cncdata.Section_Type = (short)ResourceBlobReader.ReadInt32(4932);
                    cncdata.data_num = (ushort)ResourceBlobReader.ReadInt32(4936);
                    cncdata.data_type = global::TISIS.MachineBackend.Common.Enums.EnumCncDataType.PmcData;
                    cncdata.pmc_type = global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType.KeepRelay;
                    cncdata.data_address = (sbyte)ResourceBlobReader.ReadInt32(4948);
                    if (global::TISIS.MachineBackend.Access.DataAccess.CncDataAccessService.GetSingleCncDataValue<bool>(focasConnectionHandle, cncdata))
                        return ResourceStringReader.ReadString(4316);
                }
            }

            if (_ProgramNumber >= ResourceBlobReader.ReadInt32(4952) && _ProgramNumber <= ResourceBlobReader.ReadInt32(4956))
            {
                WrapperChannel.pdf_set_path(_Path);

                global::TISIS.MachineBackend.Common.Data.CncData cncdata = new global::TISIS.MachineBackend.Common.Data.CncData();
                cncdata.Select_Section_Type = (short)ResourceBlobReader.ReadInt32(4960);
                cncdata.Section_Type = (short)ResourceBlobReader.ReadInt32(4964);
                cncdata.data_num = (ushort)ResourceBlobReader.ReadInt32(4968);
                cncdata.data_type = global::TISIS.MachineBackend.Common.Enums.EnumCncDataType.PmcData;
                cncdata.pmc_type = global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType.KeepRelay;
                cncdata.data_address = (sbyte)ResourceBlobReader.ReadInt32(4980);
                if (global::TISIS.MachineBackend.Access.DataAccess.CncDataAccessService.GetSingleCncDataValue<bool>(focasConnectionHandle, cncdata))
                    return ResourceStringReader.ReadString(4409);
            }

            // Ends any upload left open on the handle. The result is ignored.
            WrapperFileManagement.cnc_upend4(focasConnectionHandle);
            WrapperChannel.pdf_set_path(_Path);

            string path = string.Concat(ResourceStringReader.ReadString(3323), _Path.ToString(), ResourceStringReader.ReadString(3452), _ProgramNumber.ToString());
            short retCode = WrapperFileManagement.cnc_upstart4(focasConnectionHandle, (short)ResourceBlobReader.ReadInt32(4984), path);
            if (retCode != 0)
            {
                return string.Concat(ResourceStringReader.ReadString(4502), retCode.ToString(), ResourceStringReader.ReadString(2069), _Path.ToString());
            }

            int numBytes = ResourceBlobReader.ReadInt32(4988);
            // The buffer has one spare slot, so writing at data[pSize] stays in bounds even when a
            // full numBytes chunk arrives.
            char[] data = new char[numBytes + 1];
            int pSize = ResourceBlobReader.ReadInt32(4992);

            StringBuilder s = new StringBuilder();
            do
            {
                // Each call may return fewer characters than requested. pSize then holds the count
                // actually received.
                pSize = numBytes;
                retCode = WrapperFileManagement.cnc_upload4(focasConnectionHandle, ref pSize, data);
                // Chunks are processed only when retCode differs from a blob value. The loop keeps
                // going while retCode is zero or equals another blob value.
                if (retCode != ResourceBlobReader.ReadInt32(4996))
                {
                    if (retCode == 0)
                    {
                        string d = new string(data.Take(pSize).ToArray());
                        if (_RemoveEndProgram)
                        {
                            d = d.Replace(ResourceStringReader.ReadString(1908), "");
                        }
                        if (_RemoveProgramNameAndComment)
                        {
                            // With the option set, leading white space is trimmed and the
                            // name-and-comment pattern is removed from each chunk.
                            d = Regex.Replace(d.TrimStart(), ResourceStringReader.ReadString(4545), "");
                        }
                        s.Append(d);
                        data[pSize] = (char)ResourceBlobReader.ReadInt32(5000);
                    }

                    // Reading stops once the last received character equals a blob value.
                    if (data[pSize - ResourceBlobReader.ReadInt32(5004)] == ResourceBlobReader.ReadInt32(5008))
                    {
                        break;
                    }
                }
            } while (retCode == 0 || retCode == ResourceBlobReader.ReadInt32(5012));

            retCode = WrapperFileManagement.cnc_upend4(focasConnectionHandle);
            if (retCode != 0)
            {
                return string.Concat(ResourceStringReader.ReadString(4592), retCode.ToString(), ResourceStringReader.ReadString(2069), _Path.ToString());
            }

            int startIndex = ResourceBlobReader.ReadInt32(5016);
            // Trims the text and skips a blob number of leading characters. Substring throws if
            // the trimmed text is shorter than that.
            _Data.Append(s.ToString().Trim().Substring(startIndex));
            ProgramUpdateNotifier.Notify();

            return "";
        }
        #endregion Download_Program

        #region Interface_Files_And_programs
        #region Get_id_Program_Selected
        /// <summary>
        /// Reads the main program path into a buffer whose capacity comes from the blob, then takes
        /// the number from that path. On a library error, _Number is set to a blob value and a
        /// message with the code is returned.
        /// </summary>
        public static string GetSelectedProgram(out int _Number)
        {
            ushort focasConnectionHandle = WrapperService.AllocLibHandle();
            StringBuilder programSelected = new StringBuilder(ResourceBlobReader.ReadInt32(5020));

            short retCode = WrapperFileManagement.pdf_rdmain(focasConnectionHandle, programSelected);
            if (retCode != 0)
            {
                _Number = ResourceBlobReader.ReadInt32(5024);
                return ResourceStringReader.ReadString(4631) + retCode.ToString();
            }

            string pathname = WrapperService.ConvertCharArrayToString(programSelected.ToString());

            _Number = _GetIDFromProgram(pathname);
            return string.Empty;
        }
        /// <summary>
        /// Returns a blob value for a null program. Otherwise the number comes from the program
        /// name.
        /// </summary>
        public static Int32 GetISOProgramNumber(Program _Program)
        {
            if (_Program == null)
                return ResourceBlobReader.ReadInt32(5028);

            return _GetIDFromProgram(_Program.Name);
        }
        #endregion Get_id_Program_Selected
        #region Support_Methods
        /// <summary>
        /// The input is escaped before matching, so the pattern runs against the escaped text.
        /// Multiline makes ^ and $ match at each line. Int32.Parse of the named group throws
        /// OverflowException for numbers out of range. Without a match, a blob value is returned.
        /// </summary>
        private static Int32 _GetIDFromProgram(string _ProgramSource)
        {
            Regex progNumberRegex = new Regex(ResourceStringReader.ReadString(4666), RegexOptions.Multiline);
            string sSource = Regex.Escape(_ProgramSource);
            Match match = progNumberRegex.Match(sSource);

            if (match.Success)
                return Int32.Parse(match.Groups[ResourceStringReader.ReadString(4717)].Value);
            else
                return ResourceBlobReader.ReadInt32(5036);
        }
        #endregion Support_Methods

        #region Get_Sequence_Number
        public static int GetSequenceNumber(Machine _MachineDatabase, Int16 _Channel)
        {
            // Returns a blob value without calling the CNC when the masked machine type differs
            // from the expected blob value or sequence numbers are disabled.
            if ((_MachineDatabase.MachineInfos.MachineIdentification.MachineType & ResourceBlobReader.ReadInt32(5040)) != ResourceBlobReader.ReadInt32(5044)
                || !_MachineDatabase.MachineInfos.SequenceNumberEnabled.Value)
                return ResourceBlobReader.ReadInt32(5048);

            WrapperChannel.pdf_set_path(_Channel);

            ushort focasConnectionHandle = WrapperService.AllocLibHandle();
            ODBSEQ odbseq = new ODBSEQ();
            if (WrapperCNCWrapper.GetCurrentSequenceNumber(focasConnectionHandle, odbseq) != 0)
            {
                return ResourceBlobReader.ReadInt32(5052);
            }
            return odbseq.data;
        }
        #endregion Get_Sequence_Number

        #region NC_Program_Execution_Position
        /// <summary>
        /// Reads the block count for the channel and discards the program number. On error it
        /// returns a blob value.
        /// </summary>
        public static int GetExecutionPointer(Int16 _Channel)
        {
            WrapperChannel.pdf_set_path(_Channel);

            Int32 pProgNum, blkCount;
            if (WrapperCNCWrapper.pdf_rdblkcount(WrapperService.AllocLibHandle(), out pProgNum, out blkCount) != 0)
            {
                return ResourceBlobReader.ReadInt32(5056);
            }
            return blkCount;
        }
        /// <summary>
        /// Returns the block count with the program number as an out value. On error both are set
        /// to blob values.
        /// </summary>
        public static int GetExecutionPointerAndProgram(Int16 _Channel, out int _ProgramNumber)
        {
            WrapperChannel.pdf_set_path(_Channel);

            int blkCount;
            if (WrapperCNCWrapper.pdf_rdblkcount(WrapperService.AllocLibHandle(), out _ProgramNumber, out blkCount) != 0)
            {
                _ProgramNumber = ResourceBlobReader.ReadInt32(5060);
                return ResourceBlobReader.ReadInt32(5064);
            }
            return blkCount;
        }
        /// <summary>
        /// Two reads are made: the program number comes from the first and the line from the
        /// second. If either read fails, both outputs are set to blob values.
        /// </summary>
        public static void GetExecutionPointer(Int16 _Channel, out Int32 _ProgramNumber, out Int32 _NCLine)
        {
            WrapperChannel.pdf_set_path(_Channel);
            ushort focasConnectionHandle = WrapperService.AllocLibHandle();
            PRGPNT prgpnt = new PRGPNT();

            if (WrapperCNCWrapper.GetCurrentPRGNPointer(focasConnectionHandle, prgpnt, new PRGPNT()) != 0)
            {
                _ProgramNumber = ResourceBlobReader.ReadInt32(5068);
                _NCLine = ResourceBlobReader.ReadInt32(5072);
                return;
            }

            char[] arrayBlkNo = new char[ResourceBlobReader.ReadInt32(5076)];
            int pdfBlkNoValue;

            if (WrapperCNCWrapper.GetCurrentPCTEXPointer(focasConnectionHandle, arrayBlkNo, out pdfBlkNoValue) != 0)
            {
                _ProgramNumber = ResourceBlobReader.ReadInt32(5080);
                _NCLine = ResourceBlobReader.ReadInt32(5084);
                return;
            }

            _ProgramNumber = prgpnt.prog_no;
            _NCLine = pdfBlkNoValue;
        }
        /// <summary>
        /// _CurrentPointer is passed by reference to the wrapper, but the parameter is a local
        /// copy, so the caller does not see any updated value.
        /// </summary>
        public static string SetExecutionPointer(Int16 _Channel, Int32 _ProgramNumber, Int32 _CurrentPointer)
        {
            WrapperChannel.pdf_set_path(_Channel);

            if (WrapperCNCWrapper.SetMDIExecutionLine(
                WrapperService.AllocLibHandle(),
                _ProgramNumber,
                (short)ResourceBlobReader.ReadInt32(5088),
                ref _CurrentPointer) != 0)
            {
                return ResourceStringReader.ReadString(4730);
            }

            return string.Empty;
        }
        /// <summary>
        /// Sets the pointer to a blob value through SetExecutionPointer.
        /// </summary>
        public static string ResetExecutionPointer(Int16 _Channel, Int32 _ProgramNumber)
        {
            return SetExecutionPointer(_Channel, _ProgramNumber, ResourceBlobReader.ReadInt32(5092));
        }
        #endregion NC_Program_Execution_Position
        #endregion Interface_Files_And_programs

        #region Program_Distribution
        /// <summary>
        /// Parses the distribution header with a resource regex into per-channel counts. Each
        /// channel must lie between a blob minimum and PathCount. Each count is then checked
        /// against MaxProgramsPerChannel, and so is the total. Nothing is written to PathInfos
        /// unless every check passes.
        /// </summary>
        private static string _CheckProgramDistribution(Machine _MachineDataBase, string _Info)
        {
            short channel = 0;
            Regex distributionRegex = new Regex(ResourceStringReader.ReadString(4805));
            short[] counters = new short[ResourceBlobReader.ReadInt32(5096)];

            foreach (Match match in distributionRegex.Matches(_Info))
            {
                // short.TryParse sets channel to zero when the text is not a number, and the range
                // check then decides whether that is accepted.
                short.TryParse(match.Groups[ResourceStringReader.ReadString(3899)].Value, out channel);
                if (channel < ResourceBlobReader.ReadInt32(5100) || channel > _MachineDataBase.MachineInfos.PathCount)
                {
                    return ResourceStringReader.ReadString(4894) + channel.ToString();
                }

                // The parsed count is stored at channel minus a blob offset and then raised by a
                // blob increment. A second match for the same channel overwrites the first one.
                short.TryParse(match.Groups[ResourceStringReader.ReadString(4981)].Value, out counters[channel - ResourceBlobReader.ReadInt32(5104)]);
                int index = channel - ResourceBlobReader.ReadInt32(5108);
                counters[index] = (short)(counters[index] + ResourceBlobReader.ReadInt32(5112));
            }

            short total = (short)ResourceBlobReader.ReadInt32(5116);
            // Checks indexes from a blob start up to but not including PathCount. The message
            // gives the channel as the index plus a blob offset.
            for (short i = (short)ResourceBlobReader.ReadInt32(5120); i < _MachineDataBase.MachineInfos.PathCount; i = (short)(i + ResourceBlobReader.ReadInt32(5132)))
            {
                if (counters[i] < ResourceBlobReader.ReadInt32(5124) || counters[i] > _MachineDataBase.MachineInfos.MaxProgramsPerChannel)
                {
                    int channelNumber = i + ResourceBlobReader.ReadInt32(5128);
                    return string.Concat(ResourceStringReader.ReadString(5002), channelNumber.ToString(), ResourceStringReader.ReadString(5073), counters[i].ToString());
                }
                total += counters[i];
            }

            // The sum over all checked channels is compared with the same per-channel limit.
            if (total > _MachineDataBase.MachineInfos.MaxProgramsPerChannel)
            {
                return ResourceStringReader.ReadString(5080) + total.ToString();
            }

            for (short i = (short)ResourceBlobReader.ReadInt32(5136); i < _MachineDataBase.MachineInfos.PathCount; i = (short)(i + ResourceBlobReader.ReadInt32(5140)))
            {
                _MachineDataBase.MachineInfos.PathInfos[i].ProgramDistribution.Count = counters[i];
            }
            return "";
        }

        /// <summary>
        /// Sets the program distribution count of each path, from a blob start up to but not
        /// including PathCount, to a blob value.
        /// </summary>
        private static void _ResetProgramDistribution(Machine _MachineDataBase)
        {
            for (short path = (short)ResourceBlobReader.ReadInt32(5144); path < _MachineDataBase.MachineInfos.PathCount; path = (short)(path + ResourceBlobReader.ReadInt32(5152)))
            {
                _MachineDataBase.MachineInfos.PathInfos[path].ProgramDistribution.Count = (short)ResourceBlobReader.ReadInt32(5148);
            }
        }
        #endregion Program_Distribution
    }
}
