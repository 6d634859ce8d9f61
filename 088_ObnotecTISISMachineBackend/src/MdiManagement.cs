using TISIS.MachineBackend.Access;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Pooling;
using TISIS.MachineBackend.Common;

using Holders;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.Wrapper;

using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Threading;

namespace Obnotec.TISIS.MachineBackend
{
    /// <summary>
    /// MDI管理クラス
    /// </summary>
    public class MdiManagement
    {
        /// <summary>
        /// MDI98 データサイズ[byte]<br></br>
        /// MDI98 Data size [byte]
        /// </summary>
        public static readonly uint MDI_BUFFER_SIZE = (uint)ResourceBlobReader.ReadInt32(868);

        /// <summary>
        /// MDI98 ID 情報サイズ[Size]<br></br>
        /// MDI98 ID information size [Size]
        /// </summary>
        public static readonly uint MDI_ID_SIZE = (uint)ResourceBlobReader.ReadInt32(872);

        private static readonly string MdiCodePattern = ResourceStringReader.ReadString(338);
        private static readonly ushort MdiInitialStateMask = (ushort)ResourceBlobReader.ReadInt32(876);
        /// <summary>
        /// MDIプログラムのロード<br></br>
        /// MDI program loading
        /// </summary>
        /// <param name="_MachineDatabase"><see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/>クラスのインスタンスを指定します。<br></br>
        /// Specify an instance of the <see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/> class.</param>
        /// <param name="_MdiCode">MDIプログラムのコードを指定します<br></br>
        /// Specify the code of the MDI program</param>
        /// <param name="_PathNumber">パス番号を指定します<br></br>
        /// Specify the path number</param>
        /// <returns>エラーメッセージ<br></br>
        /// Error message</returns>
        public static string MdiProgramLoading(Machine _MachineDatabase, string _MdiCode, short _PathNumber)
        {
            if (!_MachineDatabase.IsConnected)
                return ResourceStringReader.ReadString(32);
            ushort handle;
            // The mode is changed only when the option bits or the EDIT mode condition fail. A
            // running cycle blocks the change and returns an error instead.
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(644)) != ResourceBlobReader.ReadInt32(648) || _MachineDatabase.Variables.CncMode != EnumCncMode.Edit)
            {
                if (!_MachineDatabase.Variables.CycleRunning.Value)
                {
                    if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(652)) != ResourceBlobReader.ReadInt32(656))
                    {
                        int remainingWait = ResourceBlobReader.ReadInt32(660);
                        _MachineDatabase.Variables.CncMode = (EnumCncMode)ResourceBlobReader.ReadInt32(664);
                        // This wait is bounded. remainingWait drops by a fixed step after each sleep, so
                        // the loop ends either when the option bits match or when the counter
                        // reaches its floor. It does not fail if the bits never match; the check
                        // at line 77 catches that.
                        while ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(676)) != ResourceBlobReader.ReadInt32(680) && remainingWait > ResourceBlobReader.ReadInt32(684))
                        {
                            Thread.Sleep(ResourceBlobReader.ReadInt32(668));
                            remainingWait -= ResourceBlobReader.ReadInt32(672);
                        }
                    }
                }
                else
                    return ResourceStringReader.ReadString(77);
            }
            // This is checked again after the optional mode switch and wait, because the switch
            // may not have taken effect.
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(688)) != ResourceBlobReader.ReadInt32(692))
                return ResourceStringReader.ReadString(126);
            // Polling is suspended for the whole FOCAS transfer sequence. Every exit after this
            // line reassigns SuspendPooling, so any new return added below must also reassign it.
            PoolingService.SuspendPooling = ResourceBlobReader.ReadInt32(696) != 0;
            PowerMateConnection.SetPath(_PathNumber);
            handle = PowerMateConnection.GetHandle();
            // The transfer state is switched before the write and switched again after it. A
            // failure at any of the three steps leaves MdiProgramLoaded untouched.
            if (FocasWrapper.SetMdiTransferState(handle, ResourceBlobReader.ReadInt32(700)) != 0)
            {
                PoolingService.SuspendPooling = ResourceBlobReader.ReadInt32(704) != 0;
                return ResourceStringReader.ReadString(157);
            }

            // The count is the UTF-16 char count cast to short, so code longer than short.MaxValue
            // chars wraps to a wrong count. An empty string sends a count of zero.
            if (FocasWrapper.cnc_wrmdiprog(handle, (short)_MdiCode.ToCharArray().Length, _MdiCode.ToCharArray()) != 0)
            {
                PoolingService.SuspendPooling = ResourceBlobReader.ReadInt32(708) != 0;
                return ResourceStringReader.ReadString(157);
            }

            if (FocasWrapper.SetMdiTransferState(handle, ResourceBlobReader.ReadInt32(712)) != 0)
            {
                PoolingService.SuspendPooling = ResourceBlobReader.ReadInt32(716) != 0;
                return ResourceStringReader.ReadString(157);
            }

            PoolingService.SuspendPooling = ResourceBlobReader.ReadInt32(720) != 0;
            // The loaded flag is set only after the state switch, the write and the second switch
            // have all returned 0.
            _MachineDatabase.Variables.MdiProgramLoaded.Value = ResourceBlobReader.ReadInt32(724) != 0;
            return "";
        }

        /// <summary>
        /// MDIプログラムの初期状態を取得する<br></br>
        /// Gets the initial state of an MDI program.
        /// </summary>
        /// <param name="_MachineDatabase"><see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/>クラスのインスタンスを指定します。<br></br>
        /// Specify an instance of the <see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/> class.</param>
        /// <param name="_PathNumber">パス番号を指定します<br></br>
        /// Specify the path number</param>
        /// <param name="_Error">エラーメッセージ<br></br>
        /// Error message</param>
        /// <returns>初期状態ですか？（取得できない場合は null）<br></br>
        /// Is it in the initial state? (null if it could not be read)</returns>
        public static bool? IsInitialState(Machine _MachineDatabase, short _PathNumber, out string _Error)
        {
            // _Error is cleared first, so every return leaves it defined.
            _Error = "";
            if (!_MachineDatabase.IsConnected)
            {
                _Error = ResourceStringReader.ReadString(32);
                return null;
            }
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(728)) != ResourceBlobReader.ReadInt32(732))
            {
                if (!_MachineDatabase.Variables.CycleRunning.Value)
                {
                    _MachineDatabase.Variables.CncMode = (EnumCncMode)ResourceBlobReader.ReadInt32(736);
                    // There is a fixed sleep after the mode change and no polling. The option
                    // check below decides whether the change took effect.
                    Thread.Sleep(ResourceBlobReader.ReadInt32(740));
                }
                else
                {
                    _Error = ResourceStringReader.ReadString(188);
                    return null;
                }
            }
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(744)) == ResourceBlobReader.ReadInt32(748))
            {
                ushort result = default;
                // The handle is taken before SetPath here, unlike the loading method, which sets
                // the path first.
                ushort handle = PowerMateConnection.GetHandle();
                PowerMateConnection.SetPath(_PathNumber);
                // If the status read fails, the method returns null with _Error still empty.
                // Callers cannot tell this case apart from a success by _Error alone.
                if (FocasWrapper.ReadMdiStatus(handle, ref result) != 0)
                    return null;

                // All bits of MdiInitialStateMask must be set. For example, with mask 0x0006 a
                // status of 0x0004 gives false and 0x0006 gives true. Extra bits outside the mask
                // are ignored.
                return (result & MdiInitialStateMask) == MdiInitialStateMask;
            }
            _Error = ResourceStringReader.ReadString(233);
            return null;
        }

        /// <summary>
        /// MDIプログラムの読み込み<br></br>
        /// Loading an MDI program
        /// </summary>
        /// <param name="_MachineDatabase"><see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/>クラスのインスタンスを指定します。<br></br>
        /// Specify an instance of the <see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/> class.</param>
        /// <param name="_PathNumber">パス番号を指定します<br></br>
        /// Specify the path number</param>
        /// <param name="_MdiCode">MDIプログラム情報<br></br>
        /// MDI program information</param>
        /// <returns>エラーメッセージ<br></br>
        /// Error message</returns>
        public static string ReadMdiProgram(Machine _MachineDatabase, short _PathNumber, out string _MdiCode)
        {
            // _MdiCode is cleared first, so every error return leaves it empty rather than unset.
            _MdiCode = "";
            if (!_MachineDatabase.IsConnected)
                return ResourceStringReader.ReadString(32);
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(752)) != ResourceBlobReader.ReadInt32(756))
            {
                if (!_MachineDatabase.Variables.CycleRunning.Value)
                {
                    _MachineDatabase.Variables.CncMode = (EnumCncMode)ResourceBlobReader.ReadInt32(760);
                    Thread.Sleep(ResourceBlobReader.ReadInt32(764));
                }
                else
                    return ResourceStringReader.ReadString(188);
            }
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(768)) == ResourceBlobReader.ReadInt32(772))
            {
                ushort FlibHndl = PowerMateConnection.GetHandle();
                PowerMateConnection.SetPath(_PathNumber);
                // Areabuf and Sizebuf are passed by ref and both start at MDI_BUFFER_SIZE. Cmdbuf
                // is sized from Sizebuf, so the buffer and the declared size always agree on
                // entry.
                uint Areabuf = MDI_BUFFER_SIZE;
                uint Sizebuf = MDI_BUFFER_SIZE;
                char[] Cmdbuf = new char[(int)Sizebuf];
                if (FocasWrapper.ReadMdiProgramBuffer(FlibHndl, ResourceBlobReader.ReadInt32(776), (uint)ResourceBlobReader.ReadInt32(780), Cmdbuf, ref Areabuf, ref Sizebuf) != 0)
                    return ResourceStringReader.ReadString(258);
                // Only chars above a stored threshold are kept. Unused slots of the fixed-size
                // buffer are dropped, along with any character at or below that threshold.
                _MdiCode = new string(Cmdbuf.Where((char x) => x > (uint)ResourceBlobReader.ReadInt32(13508)).ToArray());
                return "";
            }
            return ResourceStringReader.ReadString(233);
        }

        /// <summary>
        /// MDIハッシュを取得する<br></br>
        /// Get MDI hash
        /// </summary>
        /// <param name="_MachineDatabase"><see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/>クラスのインスタンスを指定します。<br></br>
        /// Specify an instance of the <see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/> class.</param>
        /// <returns>計算したMDIハッシュ<br></br>
        /// Calculated MDI hash</returns>
        public static string ReadMdiHash(Machine _MachineDatabase)
        {
            // Paths are read in order and the first non-empty pattern match wins, so later paths
            // are not read. A path whose read fails or has no match is skipped without an error.
            foreach (PathInfos pathInfos in _MachineDatabase.Variables.Paths)
            {
                if (ReadMdiProgram(_MachineDatabase, (short)pathInfos.PathNumber, out string _MdiCode) == "")
                {
                    // The result is the captured group text, not an MD5. The name "hash" refers to
                    // what the program text carries.
                    string s = ExtractMdiCode(_MdiCode);
                    if (s != "")
                        return s;
                }
            }
            return "";
        }

        /// <summary>
        /// MDIのリセット<br></br>
        /// MDI reset
        /// </summary>
        /// <param name="_MachineDatabase"><see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/>クラスのインスタンスを指定します。<br></br>
        /// Specify an instance of the <see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/> class.</param>
        /// <returns>エラーメッセージ<br></br>
        /// Error message</returns>
        public static string ResetMdiProgram(Machine _MachineDatabase)
        {
            if (!_MachineDatabase.IsConnected)
                return ResourceStringReader.ReadString(32);
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(784)) != ResourceBlobReader.ReadInt32(788))
            {
                if (!_MachineDatabase.Variables.CycleRunning.Value)
                {
                    _MachineDatabase.Variables.CncMode = (EnumCncMode)ResourceBlobReader.ReadInt32(792);
                    Thread.Sleep(ResourceBlobReader.ReadInt32(796));
                }
                else
                    return ResourceStringReader.ReadString(188);
            }
            // When a cycle is running or an alarm is active, the reset is skipped and an error
            // message is returned.
            if (!_MachineDatabase.Variables.CycleRunning.Value)
            {
                if (!_MachineDatabase.Variables.Alarm.Value)
                {
                    if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(800)) != ResourceBlobReader.ReadInt32(804))
                    {
                        int remainingWait = ResourceBlobReader.ReadInt32(808);
                        // This is a bounded wait like the one in MdiProgramLoading: the counter
                        // drops per sleep, and the loop ends either when the bits match or when
                        // the counter reaches its floor.
                        while ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(820)) != ResourceBlobReader.ReadInt32(824) && remainingWait > ResourceBlobReader.ReadInt32(828))
                        {
                            Thread.Sleep(ResourceBlobReader.ReadInt32(812));
                            remainingWait -= ResourceBlobReader.ReadInt32(816);
                        }
                    }
                    // The reset command is sent only if the option bits match after the wait.
                    // Otherwise the method falls through and returns an error message.
                    if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(832)) == ResourceBlobReader.ReadInt32(836))
                    {
                        foreach (PathInfos item in _MachineDatabase.Variables.Paths)
                        {
                            PowerMateConnection.SetPath((short)item.PathNumber);
                            // The command goes out path by path. The method stops at the first
                            // failure, and paths already processed are not rolled back.
                            if (_MachineDatabase.ExecuteCommand(ResourceStringReader.ReadString(289), (short)item.PathNumber) != "")
                                return ResourceStringReader.ReadString(292);
                        }
                        return "";
                    }
                }
            }
            return ResourceStringReader.ReadString(292);
        }

        /// <summary>
        /// MDIの現在の実行行番号を取得する<br></br>
        /// Get the current execution line number of MDI
        /// </summary>
        /// <param name="_MachineDatabase"><see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/>クラスのインスタンスを指定します。<br></br>
        /// Specify an instance of the <see cref="Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine"/> class.</param>
        /// <param name="_Channel">チャンネル番号を指定します<br></br>
        /// Specify channel number</param>
        /// <returns>MDIの現在の実行行番号<br></br>
        /// Current execution line number of MDI</returns>
        public static int MdiCurrentLine(Machine _MachineDatabase, int _Channel)
        {
            // When neither a cycle nor a feed hold is active, a stored value is returned instead
            // of querying the controller.
            if ((_MachineDatabase.Variables.AssemblyOption.Value & ResourceBlobReader.ReadInt32(840)) != ResourceBlobReader.ReadInt32(844) || !_MachineDatabase.Variables.CycleRunning.Value && !_MachineDatabase.Variables.FeedHold.Value)
                return ResourceBlobReader.ReadInt32(848);
            // The path is set before the handle is taken, so the pointer read applies to _Channel.
            PowerMateConnection.SetPath((short)_Channel);
            ushort FlibHndl = PowerMateConnection.GetHandle();
            FocasWrapper.ODBMDIP Odbmdip = new FocasWrapper.ODBMDIP();
            // A failed pointer read returns a separate stored value, so callers can tell a failed
            // read apart from the idle case.
            if (FocasWrapper.cnc_rdmdipntr(FlibHndl, Odbmdip) != 0)
                return ResourceBlobReader.ReadInt32(852);

            return Odbmdip.mdipntr;
        }

        /// <summary>
        /// 指定したMDIコードのハッシュを作成する<br></br>
        /// Create a hash of the specified MDI code
        /// </summary>
        /// <param name="_MdiCodes">MDIプログラムコードを指定します<br></br>
        /// Specify the MDI program code</param>
        /// <returns>計算したMDIハッシュ<br></br>
        /// Calculated MDI hash</returns>
        public static string CreateMdiHash(string[] _MdiCodes)
        {
            // Aggregate throws InvalidOperationException on an empty array. The parts are joined
            // without a separator, so {"AB","C"} and {"A","BC"} give the same hash.
            return CreateMD5(_MdiCodes.Aggregate((string first, string second) => first + second));
        }

        /// <summary>
        /// 指定したMDIコードのハッシュを作成する<br></br>
        /// Create a hash of the specified MDI code
        /// </summary>
        /// <param name="_MdiCodes">MDIプログラムコードを指定します<br></br>
        /// Specify the MDI program code</param>
        /// <returns>計算したMDIハッシュ<br></br>
        /// Calculated MDI hash</returns>
        public static string CreateMdiHash(string _MdiCodes)
        {
            // An empty input returns "" rather than the digest of an empty string, so ""
            // consistently means "no program".
            if (_MdiCodes == "")
                return "";
            return CreateMD5(_MdiCodes);
        }

        /// <summary>
        /// 指定したMDIハッシュをフォーマットする<br></br>
        /// Format the specified MDI hash
        /// </summary>
        /// <param name="_MdiHash">MDIハッシュを指定します<br></br>
        /// Specify MDI hash</param>
        /// <returns>フォーマット済みのMDIハッシュ<br></br>
        /// Formatted MDI hash</returns>
        public static string FormatMdiHash(string _MdiHash)
        {
            // An empty hash stays empty and gets no prefix or suffix.
            if (_MdiHash == "")
                return "";
            return $"{ResourceStringReader.ReadString(319)}{_MdiHash}{ResourceStringReader.ReadString(328)}";
        }

        private static string ExtractMdiCode(string text)
        {
            Match match = System.Text.RegularExpressions.Regex.Match(text, MdiCodePattern);
            if (match.Success)
                return match.Groups[ResourceBlobReader.ReadInt32(856)].Value;
            return "";
        }

        /// <summary>
        /// 指定した文字列のハッシュを取得する<br></br>
        /// Get the hash of the specified string
        /// </summary>
        /// <param name="_Input">文字列を指定します<br></br>
        /// Specify string</param>
        /// <returns>計算したMDIハッシュ<br></br>
        /// Calculated MDI hash</returns>
        public static string CreateMD5(string _Input)
        {
            using (MD5 mD = MD5.Create())
            {
                // The text is encoded as UTF-8 before hashing, so the same text gives the same
                // digest regardless of platform code page. MD5 always yields 16 bytes.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_Input);
                byte[] hashBytes = mD.ComputeHash(bytes);
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                // The start index and step come from stored values. Each visited byte is appended
                // using a stored format string.
                for (int i = ResourceBlobReader.ReadInt32(860); i < hashBytes.Length; i += ResourceBlobReader.ReadInt32(864))
                {
                    ref byte reference = ref hashBytes[i];
                    stringBuilder.Append(reference.ToString(ResourceStringReader.ReadString(333)));
                }

                return stringBuilder.ToString();
            }
        }
    }
}
