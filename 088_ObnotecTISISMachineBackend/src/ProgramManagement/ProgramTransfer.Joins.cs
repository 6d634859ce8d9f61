using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.ProgramManagement.PartialTransfer;
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Access.DataAccess;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;

// The FOCAS access of the program and macro transfer under the names it calls (WrapperService,
// WrapperChannel, WrapperFileManagement, WrapperCNCWrapper, CncBackend, MachineTools): they all
// forward to the FOCAS library declarations of 103 on the connection handle of the thread, whose
// current path is set through 016 (CncDataAccessService).

namespace Obnotec.TISIS.MachineBackend.ProgramManagement
{
    /// <summary>Connection handle and error details of the FOCAS library.</summary>
    internal static class WrapperService
    {
        public static ushort AllocLibHandle() => CncDataAccessService.GetFocasConnectionHandle();

        /// <summary>The text of a character buffer, up to its terminating null character.</summary>
        public static string ConvertCharArrayToString(string _Buffer)
        {
            int end = _Buffer.IndexOf('\0');
            return end < 0 ? _Buffer : _Buffer.Substring(0, end);
        }

        public static short getdtailerr(ushort _FlibHndl, ODBERR _Error) => FocasWrapper.cnc_getdtailerr(_FlibHndl, _Error);
    }

    /// <summary>Path (channel) of the CNC the next calls of the thread work on.</summary>
    internal static class WrapperChannel
    {
        public static void pdf_set_path(short _Path) => CncDataAccessService.SetPath(_Path);
    }

    /// <summary>Program transfer and program data folder functions.</summary>
    internal static class WrapperFileManagement
    {
        public static short cnc_dwnstart4(ushort _FlibHndl, short _Type, string _Folder) => FocasWrapper.cnc_dwnstart4(_FlibHndl, _Type, _Folder);
        public static short cnc_download4(ushort _FlibHndl, ref int _Length, string _Data) => FocasWrapper.cnc_download4(_FlibHndl, ref _Length, _Data);
        public static short cnc_dwnend4(ushort _FlibHndl) => FocasWrapper.cnc_dwnend4(_FlibHndl);
        public static short cnc_upstart4(ushort _FlibHndl, short _Type, string _Name) => FocasWrapper.cnc_upstart4(_FlibHndl, _Type, _Name);

        /// <summary>Reads the next characters of the program being uploaded into the buffer.</summary>
        public static short cnc_upload4(ushort _FlibHndl, ref int _Length, char[] _Data)
        {
            byte[] buffer = new byte[_Data.Length];
            short result = FocasWrapper.cnc_upload4(_FlibHndl, ref _Length, buffer);
            for (int i = 0; i < _Length && i < _Data.Length; i++)
            {
                _Data[i] = (char)buffer[i];
            }
            return result;
        }

        public static short cnc_upend4(ushort _FlibHndl) => FocasWrapper.cnc_upend4(_FlibHndl);
        public static short pto_open(ushort _FlibHndl) => FocasWrapper.pto_open(_FlibHndl);
        public static short pto_dwnstart(ushort _FlibHndl) => FocasWrapper.pto_dwnstart(_FlibHndl);
        public static short pto_download(ushort _FlibHndl, ref int _Length, string _Data) => FocasWrapper.pto_download(_FlibHndl, ref _Length, _Data);
        public static short pto_dwnend(ushort _FlibHndl) => FocasWrapper.pto_dwnend(_FlibHndl);
        public static short pto_activate(ushort _FlibHndl, short _Mode) => FocasWrapper.pto_activate(_FlibHndl, _Mode);
        public static short pdf_rdmain(ushort _FlibHndl, StringBuilder _Name) => FocasWrapper.cnc_pdf_rdmain(_FlibHndl, _Name);
        public static short pdf_slctmain(ushort _FlibHndl, string _Name) => FocasWrapper.cnc_pdf_slctmain(_FlibHndl, _Name);
        public static short pdf_refresh(ushort _FlibHndl) => FocasWrapper.pdf_refresh(_FlibHndl);
        public static short pdf_rdnfile(ushort _FlibHndl, string _Folder, ODBPDFNFIL _Info) => FocasWrapper.cnc_rdpdf_subdirn(_FlibHndl, _Folder, _Info);
        public static short pdf_rdadir(ushort _FlibHndl, ref short _Number, IDBPDFADIR _Request, ODBPDFADIR _Entry) => FocasWrapper.cnc_rdpdf_alldir(_FlibHndl, ref _Number, _Request, _Entry);
        public static short pdf_del(ushort _FlibHndl, string _Path) => FocasWrapper.cnc_pdf_del(_FlibHndl, _Path);
        public static short pdf_wrpdf_line(ushort _FlibHndl, string _Path, uint _Line, string _Data, uint _Length) => FocasWrapper.cnc_wrpdf_line(_FlibHndl, _Path, _Line, _Data, _Length);
        public static short pdf_delline(ushort _FlibHndl, string _Path, uint _Line, uint _Count) => FocasWrapper.cnc_pdf_delline(_FlibHndl, _Path, _Line, _Count);
    }

    /// <summary>Sequence number and execution pointer of the program being run.</summary>
    internal static class WrapperCNCWrapper
    {
        public static short GetCurrentSequenceNumber(ushort _FlibHndl, ODBSEQ _Sequence) => FocasWrapper.cnc_rdseqnum(_FlibHndl, _Sequence);

        public static short pdf_rdblkcount(ushort _FlibHndl, out int _ProgramNumber, out int _BlockCount) => FocasWrapper.cnc_rdactpt(_FlibHndl, out _ProgramNumber, out _BlockCount);

        public static short GetCurrentPRGNPointer(ushort _FlibHndl, PRGPNT _Active, PRGPNT _Next) => FocasWrapper.cnc_rdexecpt(_FlibHndl, _Active, _Next);

        /// <summary>Name and block number of the program being run in the program data folders.</summary>
        public static short GetCurrentPCTEXPointer(ushort _FlibHndl, char[] _Name, out int _BlockNumber)
        {
            byte[] buffer = new byte[_Name.Length];
            short result = FocasWrapper.cnc_pdf_rdactpt(_FlibHndl, buffer, out _BlockNumber);
            for (int i = 0; i < buffer.Length; i++)
            {
                _Name[i] = (char)buffer[i];
            }
            return result;
        }

        public static short SetMDIExecutionLine(ushort _FlibHndl, int _ProgramNumber, short _Type, ref int _Pointer) => FocasWrapper.cnc_wractpt(_FlibHndl, _ProgramNumber, _Type, ref _Pointer);
    }

    /// <summary>The program data folders of the CNC, as the macro management reads and edits them.</summary>
    internal static class CncBackend
    {
        public static ushort GetOdbExFlibHndl() => CncDataAccessService.GetFocasConnectionHandle();

        public static void ChangePath(short _Path) => CncDataAccessService.SetPath(_Path);

        public static short SetCurrentDirectory(ushort _FlibHndl, short _Type, string _Directory) => FocasWrapper.cnc_wrpdf_curdir(_FlibHndl, _Type, _Directory);

        public static short ReadDirectoryInformation(ushort _FlibHndl, string _Directory, ODBPDFNFIL _Information) => FocasWrapper.cnc_rdpdf_subdirn(_FlibHndl, _Directory, _Information);

        public static short ReadProgramDirectory(ushort _FlibHndl, short _Type, ref int _TopProgram, ref short _Number, FocasWrapperObnotec.PRGDIR3 _Directory)
            => FocasWrapperObnotec.cnc_rdprogdir3(_FlibHndl, _Type, ref _TopProgram, ref _Number, _Directory);

        public static short RenameDirectoryOrFile(ushort _FlibHndl, string _Path, string _NewName) => FocasWrapper.cnc_pdf_rename(_FlibHndl, _Path, _NewName);

        public static short CreateFileOrDir(ushort _FlibHndl, string _Path) => FocasWrapper.cnc_pdf_add(_FlibHndl, _Path);

        public static short DeleteDirectoryOrFile(ushort _FlibHndl, string _Path) => FocasWrapper.cnc_pdf_del(_FlibHndl, _Path);
    }

    /// <summary>The program transfer of ProgramManagement under the names the macro management uses.</summary>
    internal static class MachineTools
    {
        public static string LoadIsoMacroFilePath(ProgramCncFile _File, ushort _FlibHndl, ref double _Progress, double _ProgressResolution, Action<int, string> _LoadingProgress)
            => ProgramManagement.LoadIsoProgram(_File, _FlibHndl, ref _Progress, _ProgressResolution, _LoadingProgress);

        public static string DownloadIsoMacro(short _Path, int _ProgramNumber, ref StringBuilder _Code, bool _RemoveEndProgram, bool _RemoveProgramNameAndComment)
            => ProgramManagement.DownloadIsoProgramByPath(_Path, _ProgramNumber, ref _Code, _RemoveEndProgram, _RemoveProgramNameAndComment);

        /// <summary>Number of the main program selected on the CNC.</summary>
        public static string GetExecutingPath(out int _MainProgramNumber) => ProgramManagement.GetSelectedProgram(out _MainProgramNumber);
    }

    public static partial class ProgramManagement
    {
        /// <summary>Protection of the programs 9000 to 9999 (NE9) while macros are loaded.</summary>
        public static string SetG54Access(Machine _MachineDataBase, bool _Enabled) => EnabledNE9(_MachineDataBase, _Enabled);
    }

    /// <summary>ISO code blocks given as text.</summary>
    internal static class StringHelper
    {
        /// <summary>The block's text; _LinesCount receives its number of lines.</summary>
        public static string ParseIsoCBlock(string _Code, ref int _LinesCount)
        {
            _LinesCount = Regex.Split(_Code, "\r\n|\n").Length;
            return _Code;
        }
    }

    public enum ComputeHashMethod
    {
        MD5,
        SHA1
    }

    internal static class HashHelper
    {
        /// <summary>Hexadecimal hash of the text (UTF-8).</summary>
        public static string CreateHash(string _Text, ComputeHashMethod _Method)
        {
            byte[] data = Encoding.UTF8.GetBytes(_Text);
            byte[] hash = _Method == ComputeHashMethod.MD5 ? MD5.HashData(data) : SHA1.HashData(data);
            return Convert.ToHexString(hash);
        }
    }

    /// <summary>Name and comment of the programs last loaded to the CNC.</summary>
    internal static class ProgramCommentsManagementManager
    {
        private static readonly Dictionary<string, string> s_ProgramsNameAndComment = new Dictionary<string, string>();

        public static Dictionary<string, string> GetProgramsNameAndComment() => s_ProgramsNameAndComment;
    }

    /// <summary>Tells the views that the programs of the CNC have changed.</summary>
    public static class ProgramUpdateNotifier
    {
        public static event EventHandler ProgramsUpdated;

        public static void Notify() => ProgramsUpdated?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>The ISO parser of the CNC type.</summary>
    internal static class DNCParserManager
    {
        /// <summary>Which parser serves which CNC type is not in the source.</summary>
        public static DNCParserBase GetDNCParser(string _CncType) => NotInSource.Value<DNCParserBase>(nameof(GetDNCParser));
    }

    internal static class ProgramTransferNames
    {
        extension(DNCParserBase _Parser)
        {
            public Program PreProcessProgram(PartFile _PartFile, string _Content) => _Parser.ParseContent(_PartFile, _Content);
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>Channel (path) number.</summary>
            public int PMCAddress => _Channel.Path;
            /// <summary>The whole text of the channel, starting with its header line.</summary>
            public string Header => _Channel.OriginalText;
            public string Source => _Channel.OriginalText;
        }

        extension(TextDiff _Diff)
        {
            public uint Line => _Diff.NCLine;
            public uint LineCount => _Diff.NumberOfLines;
        }

        extension(short _ReturnCode)
        {
            /// <summary>The FOCAS return code with its name.</summary>
            public string JoinErrorMessage() => string.Format("{0} ({1})", (FocasWrapper.focas_ret)_ReturnCode, _ReturnCode);
        }

        extension(string _Format)
        {
            public string ToFormat(params object[] _Arguments) => string.Format(_Format, _Arguments);
        }
    }

    public partial class ProgramCncFile
    {
        public EnumCncFileType FileType { get => Type; set => Type = value; }
        public EnumCncFileType EnumCncFileType { get => Type; set => Type = value; }
        /// <summary>Channel (path) the program goes to.</summary>
        public short NCChannel { get => Path; set => Path = value; }
        public string Source { get => Data; set => Data = value; }
        public int LinesCount { get => Number; set => Number = value; }
        /// <summary>The program's name on the CNC: its path and number.</summary>
        public string ProgramName => Identifier;
        public bool IsToUpload { get => NeedReload; set => NeedReload = value; }

        public void AddData(string _Data) => Data = Data + _Data;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.Macro
{
    public partial class ProgramMacroInformation
    {
        public int ProgramNumber { get => Number; set => Number = value; }
        public DateTime CreationDate { get => CreatedDate; set => CreatedDate = value; }
        public DateTime ModificationDate { get => ModifiedDate; set => ModifiedDate = value; }
        /// <summary>The program is the main program selected on the CNC.</summary>
        public bool Active { get => IsSelectedProgram; set => IsSelectedProgram = value; }
        public string Content { get => Code; set => Code = value; }
    }
}

namespace Obnotec.TISIS.Localization
{
    /// <summary>048's translations under the name the macro management uses.</summary>
    internal static class Localization
    {
        public static string Translate(string _Key, bool _AllowNotTranslated) => LocalizationManager.Translate(_Key, _AllowNotTranslated);
    }
}
