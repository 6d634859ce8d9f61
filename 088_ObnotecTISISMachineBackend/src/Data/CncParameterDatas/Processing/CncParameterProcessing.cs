/*
 * Reads and writes CNC data values through CncDataAccessService, on the channel held by
 * CncConnectionManager. Single reads and writes make one call. The multiple variants split a byte
 * range into requests of at most 12 bytes, each sent with a copied descriptor at a shifted
 * address. Failures are caught and logged rather than thrown, so callers get default values,
 * shortened lists or a zero result. Writes are also recorded through SendLogInformation, which
 * formats a line and appends it to the file at LogTorDataPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing
{
    public partial class CncParameterProcessing
    {
        public CncParameterProcessing()
        {
        }
        /// <summary>
        /// Returns default(T), for example 0 for int, when the access call throws, so a zero result
        /// alone does not show whether the read worked.
        /// </summary>
        public static T Read<T>(CncData _CncData) where T : IConvertible
        {
            ushort l_Channel = CncConnectionManager.Channel;
            T l_Result = default(T);
            try
            {
                l_Result = CncDataAccessService.GetSingleCncDataValue<T>(l_Channel, _CncData);
            }
            catch (Exception)
            {
                CncLogger.Warn("Exception occured : Problème de lecture des parmètres de contrôle OBNOTEC." + "\n\r" + "ADRESS -" + _CncData.Value);
            }
            return l_Result;
        }
        /// <summary>
        /// Reads DataByteSize bytes starting at address Value in chunks and concatenates the chunk
        /// results in address order; a chunk that throws is logged and left out, so the list can be
        /// shorter.
        /// </summary>
        public static List<T> ReadMultiple<T>(CncData _CncData) where T : IConvertible
        {
            ushort l_Channel = CncConnectionManager.Channel;
            int l_Iterations = 1;
            ushort l_TotalByteSize = _CncData.DataByteSize;
            ushort l_LengthValue = _CncData.DataByteSize;
            // The chunk count is size over 12, rounded up: 30 bytes gives 30 / 12 = 2 with
            // remainder 6, so 3 chunks of 12, 12 and 6. Sizes up to 12 stay one chunk of the full
            // size.
            if (l_TotalByteSize > 12)
            {
                l_Iterations = l_TotalByteSize / 12;
                l_LengthValue = 12;
                if (l_TotalByteSize % 12 != 0)
                    l_Iterations += 1;
            }
            ushort l_Address = _CncData.Value;
            List<T> l_ListData = new List<T>();
            for (int i = 1; i <= l_Iterations; i += 1)
            {
                // Each chunk gets a fresh descriptor, so the caller's CncData keeps its original
                // address and size.
                var _CncDataTemp = new CncData();
                _CncDataTemp.Type = _CncData.Type;
                _CncDataTemp.PmcArea = _CncData.PmcArea;
                _CncDataTemp.Value = l_Address;
                _CncDataTemp.DataByteSize = l_LengthValue;
                _CncDataTemp.DataBitNumType = _CncData.DataBitNumType;
                _CncDataTemp.DataType = _CncData.DataType;
                var l_Params = _CncDataTemp;
                try
                {
                    l_ListData.AddRange(CncDataAccessService.GetMultipleCncDataValue<T>(l_Channel, l_Params));
                }
                catch (Exception e)
                {
                    Logger.LogEvent(CncConnectionManager.MachineName, e, 6000, System.Diagnostics.EventLogEntryType.Error, 8756);
                }
                // Before the last pass, the length becomes whatever bytes are left. For 30 bytes,
                // the third chunk starts at Value+24, so its length is 30 - 24 = 6. For an exact
                // multiple such as 24, this yields 12 again.
                l_Address += 12;
                if (i + 1 == l_Iterations)
                    l_LengthValue = (ushort)(_CncData.DataByteSize - (l_Address - _CncData.Value));
            }
            return l_ListData.ToList();
        }
        /// <summary>
        /// Returns the access layer's status code, which is logged as OK when it is 0. On an
        /// exception, it logs with a fixed non-zero code, which SendLogInformation reports as
        /// ERROR, and then returns 0.
        /// </summary>
        public static int Write<T>(CncData _CncData, T _Value) where T : IConvertible
        {
            ushort l_Channel = CncConnectionManager.Channel;
            try
            {
                short l_Result = CncDataAccessService.SetSingleCncDataValue<T>(l_Channel, _CncData, _Value);
                SendLogInformation<T>("ecriture parametres OBNOTEC ", _CncData, _Value, l_Result);
                return l_Result;
            }
            catch (Exception)
            {
                SendLogInformation<T>("ecriture parametres OBNOTEC ", _CncData, _Value, 17);
                CncLogger.Warn("Exception occured : Problème d'écriture des parmètres de contrôle OBNOTEC." + "\n\r" + "ADRESS -" + _CncData.Value);
            }
            return 0;
        }
        /// <summary>
        /// Splits the write into 12-byte chunks the same way ReadMultiple does and sends each chunk
        /// its share of _Values. A chunk that throws goes to the event log, the loop continues, and
        /// the method returns 0 regardless of chunk results.
        /// </summary>
        public static int WriteMultiple<T>(CncData _CncData, List<T> _Values) where T : IConvertible
        {
            ushort l_Channel = CncConnectionManager.Channel;
            int l_Iterations = 1;
            ushort l_TotalByteSize = _CncData.DataByteSize;
            ushort l_LengthValue = _CncData.DataByteSize;
            if (l_TotalByteSize > 12)
            {
                l_Iterations = l_TotalByteSize / 12;
                l_LengthValue = 12;
                if (l_TotalByteSize % 12 != 0)
                    l_Iterations += 1;
            }
            ushort l_Address = _CncData.Value;
            for (int i = 1; i <= l_Iterations; i += 1)
            {
                var _CncDataTemp = new CncData();
                _CncDataTemp.Type = _CncData.Type;
                _CncDataTemp.PmcArea = _CncData.PmcArea;
                _CncDataTemp.Value = l_Address;
                _CncDataTemp.DataByteSize = l_LengthValue;
                _CncDataTemp.DataBitNumType = _CncData.DataBitNumType;
                _CncDataTemp.DataType = _CncData.DataType;
                var l_Params = _CncDataTemp;
                try
                {
                    // Every chunk receives the slice of values that matches its byte offset and
                    // byte size.
                    int l_Offset = l_Address - _CncData.Value;
                    // Value indexes are mapped in proportion to byte offsets. For example, 15
                    // values over 30 bytes give slices starting at 0, 6 and 12, with counts 6, 6
                    // and 3.
                    int l_Start = _Values.Count * l_Offset / l_TotalByteSize;
                    int l_Count = _Values.Count * l_LengthValue / l_TotalByteSize;
                    short l_Result = CncDataAccessService.SetMultipleCncDataValue<T>(l_Channel, l_Params, _Values.Skip(l_Start).Take(l_Count).ToArray());
                    // Every chunk logs the full original descriptor and all values, so only the
                    // status code differs from one chunk's line to the next.
                    SendLogInformation<T>("ecriture parametres OBNOTEC ", _CncData, _Values, l_Result);
                }
                catch (Exception e)
                {
                    Logger.LogEvent(CncConnectionManager.MachineName, e, 6001, System.Diagnostics.EventLogEntryType.Error, 8756);
                }
                l_Address += 12;
                if (i + 1 == l_Iterations)
                    l_LengthValue = (ushort)(_CncData.DataByteSize - (l_Address - _CncData.Value));
            }
            return 0;
        }
        /// <summary>
        /// Builds one log line whose fields depend on CncType. For any other CncType the message
        /// stays empty, and an empty line is still appended.
        /// </summary>
        private static void SendLogInformation<T>(string _NameFunction, CncData _CncData, T _Value, short _Result)
        {
            string l_Message = _Result == 0 ? "OK" : "ERROR NÂ° " + _Result;
            string l_Value = "";
            if (_CncData.CncType == EnumCncDataType.Parameter)
            {
                string l_LogInformationSimple = "{0}-Type:{1};Message:{2};Address:{3};Valeur:{4}";
                object[] _Params = { Environment.NewLine, _NameFunction, l_Message, _CncData.NumDataBits, _Value };
                l_Value = string.Format(l_LogInformationSimple, _Params);
            }
            else if (_CncData.CncType == EnumCncDataType.PmcData)
            {
                string l_LogInformationSimple1 = "{0}-Type:{1};Message:{2};Address:{3};ByteSize:{4};Valeur:{5}";
                object[] _Params1 = { Environment.NewLine, _NameFunction, l_Message, _CncData.Type, _CncData.Value, _Value };
                l_Value = string.Format(l_LogInformationSimple1, _Params1);
            }
            LogInformation(CncConnectionManager.LogTorDataPath, l_Value);
        }
        private static void SendLogInformation<T>(string _NameFunction, CncData _CncData, List<T> _Values, short _Result)
        {
            string l_Message = _Result == 0 ? "OK" : "ERROR NÂ° " + _Result;
            string l_Value = "";
            if (_CncData.CncType == EnumCncDataType.Parameter)
            {
                string l_LogInformationSimple = "{0}-Type:{1};Message:{2};Address:{3};ByteSize:{4};Valeur:{5}";
                object[] _Params = { Environment.NewLine, _NameFunction, l_Message, _CncData.Type, _CncData.NumDataBits, string.Join(", ", _Values) };
                l_Value = string.Format(l_LogInformationSimple, _Params);
            }
            else if (_CncData.CncType == EnumCncDataType.PmcData)
            {
                // Math.Log is the natural logarithm truncated to int. A DataBitNumType of 8 gives
                // ln 8 ≈ 2.08, so 2, and the byte address becomes Value + DataByteSize * 2.
                int l_DivideNumber = (int)Math.Log(_CncData.DataBitNumType);
                int l_ByteAddress = _CncData.Value + (_CncData.DataByteSize * l_DivideNumber);
                string l_LogInformationSimple1 = "{0}-Type:{1};Message:{2};Address:{3};ByteSize:{4};ByteAddress:{5};Valeur:{6}";
                object[] _Params1 = { Environment.NewLine, _NameFunction, l_Message, _CncData.Type, _CncData.Value, _CncData.Type, l_ByteAddress, string.Join(", ", _Values) };
                l_Value = string.Format(l_LogInformationSimple1, _Params1);
            }
            LogInformation(CncConnectionManager.LogTorDataPath, l_Value);
        }
        /// <summary>
        /// Appends Message as one line to the file at l_Path. If the file does not exist, it is
        /// created first and a star separator line is written. Any I/O exception is swallowed, so
        /// logging does not interrupt a read or write.
        /// </summary>
        private static void LogInformation(string l_Path, string Message)
        {
            try
            {
                var file = new System.IO.FileInfo(l_Path);
                System.IO.StreamWriter sw;
                var newFile = false;
                if (!file.Exists)
                {
                    sw = file.CreateText();
                    newFile = true;
                }
                else
                    sw = file.AppendText();
                try
                {
                    if (newFile) sw.WriteLine("********************************************************\r\n");
                    sw.WriteLine(Message);
                }
                finally
                {
                    // Closing in finally releases the file handle even if WriteLine throws, so the
                    // next append can open the file.
                    sw.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
