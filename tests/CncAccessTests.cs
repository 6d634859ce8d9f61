// Draft tests for 016_TISIS (TISIS.MachineBackend.Access) against the FOCAS stand-in in
// stubs/FocasCnc (FWLIB64.dll.so copied into the test output). The CNC answers on 127.0.0.1:8193.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using TISIS.MachineBackend.Access.Alarm;
using TISIS.MachineBackend.Access.Connection;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Access.Exceptions;
using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using Xunit;
using FW = Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;

namespace TISIS.Tests
{
    // One collection with the backend's tests: CncDataAccessService keeps its settings and
    // connections in static state.
    [Collection(nameof(CncDataAccessService))]
    public class CncAccessTests : IDisposable
    {
        public CncAccessTests()
        {
            UseSettings(EnumFocasConnectionType.Ethernet, 8193);
        }

        public void Dispose()
        {
            CncDataAccessService.FreeHandle();
        }

        private static void UseSettings(EnumFocasConnectionType _Type, ushort _Port)
        {
            CncDataAccessService.FreeHandle();
            CncDataAccessService.FocasConnectionInformation = new FocasConnectionInformations
            {
                ConnectionType = _Type,
                IpAddress = "127.0.0.1",
                Port = _Port,
                Timeout = 10
            };
        }

        private static ushort Handle() => CncDataAccessService.GetFocasConnectionHandle();

        [Fact]
        public void Initialize_ReadsTheShippedConnectionSettingsFile_AndConnects()
        {
            // The file ships beside 016's assembly; without it the HSSB default stays and no handle opens.
            CncDataAccessService.FocasConnectionInformation = new FocasConnectionInformations();
            CncDataAccessService.Initialize();

            FocasConnectionData lConnection = CncDataAccessService.GetCurrentFocasConnexionData();

            Assert.Equal(EnumFocasConnectionType.Ethernet, CncDataAccessService.FocasConnectionInformation.ConnectionType);
            Assert.Equal("127.0.0.1", CncDataAccessService.FocasConnectionInformation.IpAddress);
            Assert.NotEqual(0, lConnection.ConnectionID);
            Assert.Equal(EnumNCState.Opened, CncDataAccessService.NcState);
        }

        [Fact]
        public void ParameterInfo_ReadsTheAskedEntriesChainedInOrder()
        {
            List<CncParameterInfo> lInfos = ParametersAccess.ReadParamInfo(Handle(), 1020, 3);

            Assert.Equal(new ushort[] { 1020, 1320, 1420 }, lInfos.Select(_Info => _Info.ParameterNumber));
            Assert.Equal(new[] { EnumPmcDataType.Byte, EnumPmcDataType.Long, EnumPmcDataType.Long }, lInfos.Select(_Info => _Info.ParameterSize));
            Assert.Equal(new ushort[] { 20, 1020, 1320 }, lInfos.Select(_Info => _Info.PreviousParameter));
            Assert.Equal(new ushort[] { 1320, 1420, 1430 }, lInfos.Select(_Info => _Info.NextParameter));
            Assert.Equal(3202, ParametersAccess.ReadParamInfo(Handle(), 3202).ParameterNumber);
        }

        [Theory]
        [InlineData(EnumFocasConnectionType.Ethernet, 8194, EnumNCState.None)]           // nobody answers: EW_SOCKET
        [InlineData(EnumFocasConnectionType.Hssb, 8193, EnumNCState.OpenedPromethe)]     // no HSSB board: EW_HSSB
        public void FailedConnection_GivesState_AndIsRetriedOnNextCall(EnumFocasConnectionType _Type, ushort _Port, EnumNCState _Expected)
        {
            UseSettings(_Type, _Port);

            FocasConnectionData lFailed = CncDataAccessService.GetCurrentFocasConnexionData();

            Assert.Equal(0, lFailed.ConnectionID);
            Assert.True(lFailed.NeedNewConnection);
            Assert.Equal(_Expected, CncDataAccessService.NcState);

            // The same thread opens a handle as soon as the CNC answers.
            CncDataAccessService.FocasConnectionInformation = new FocasConnectionInformations { ConnectionType = EnumFocasConnectionType.Ethernet, IpAddress = "127.0.0.1", Port = 8193, Timeout = 10 };
            Assert.NotEqual(0, Handle());
            Assert.Equal(EnumNCState.Opened, CncDataAccessService.NcState);
        }

        [Fact]
        public void OneHandlePerThread()
        {
            ushort lMine = Handle();
            ushort lOther = 0;
            var lThread = new Thread(() => { lOther = Handle(); CncDataAccessService.FreeHandle(); });
            lThread.Start();
            lThread.Join();

            Assert.Equal(lMine, Handle());
            Assert.NotEqual(0, lOther);
            Assert.NotEqual(lMine, lOther);
        }

        [Fact]
        public void Parameter_WriteThenRead()
        {
            var lParameter = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Long, ADR = 1320, Axes = 2, Length = 1 };

            short lWrite = CncDataAccessService.SetSingleCncDataValue(Handle(), lParameter, 123456);

            Assert.Equal(0, lWrite);
            Assert.Equal(123456, CncDataAccessService.GetSingleCncDataValue<int>(Handle(), lParameter));
        }

        [Fact]
        public void RealParameter_IsScaledByItsDecimals()
        {
            var lParameter = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Real, ADR = 1430, Axes = 1, Length = 1, Decimals = 3 };

            Assert.Equal(0, CncDataAccessService.SetSingleCncDataValue(Handle(), lParameter, 2.5));
            Assert.Equal(2.5, CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lParameter), 6);
        }

        [Fact]
        public void RealParameter_KeepsTheLastDecimalOnWrite()
        {
            var lParameter = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Real, ADR = 1430, Axes = 1, Length = 1, Decimals = 3 };

            CncDataAccessService.SetSingleCncDataValue(Handle(), lParameter, 1.001); // 1.001 * 1000 is 1000.999... in binary

            Assert.Equal(1.001, CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lParameter), 6);
        }

        [Fact]
        public void RealParameter_WrongNumber_ReadThrows()
        {
            var lUnknown = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Real, ADR = 9999, Axes = 1, Length = 1, Decimals = 3 };

            Assert.Equal(3, Assert.Throws<FocasException>(() => CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lUnknown)).FunctionReturn);
        }

        [Fact]
        public void AxisLoads_OneSlotPerAxis()
        {
            Assert.Equal(new[] { 10, 20, 30 }, AxisLoadAccess.ReadAxisLoadValues(Handle(), 3));
        }

        [Fact]
        public void ModalGCodes_ReadTheDecimalPointInAnyCulture()
        {
            CultureInfo lCulture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(50.2, CodeAccess.GetModalGCode(Handle(), 15)[10]); // G50.2
            }
            finally
            {
                CultureInfo.CurrentCulture = lCulture;
            }
        }

        [Fact]
        public void AlarmTexts_AreCutToTheirLength_AndPmcmMessagesKept()
        {
            var lList = new FanucAlarmList();
            var lAlarms = new FW.ODBALMMSG2();
            lAlarms.msg1 = new FW.ODBALMMSG2_data { alm_no = 500, msg_len = 14, alm_msg = "OVER TRAVEL +X    " };
            var lMessages = new FW.OPMSG3();
            lMessages.msg1 = new FW.OPMSG3_data { datano = 12, char_num = 9, data = "DOOR OPEN" };
            lMessages.msg2 = new FW.OPMSG3_data { datano = -1, char_num = 18, data = "OIL LOW PMCM[13]" };

            lList.DecodeAlarm(lAlarms, 1, 1);
            lList.DecodeMsg(lMessages, 1, 3000);

            Assert.Equal(new[] { "OVER TRAVEL +X", "DOOR OPEN", "OIL LOW PMCM" }, lList.AlarmList.Select(_Alarm => _Alarm.Text));
        }

        [Fact]
        public void ParameterBit_WriteChangesOnlyThatBit()
        {
            var lByte = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Byte, ADR = 3202, Length = 1 };
            var lBit4 = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Bool, ADR = 3202, Length = 1, MaskBit = 4 };
            CncDataAccessService.SetSingleCncDataValue(Handle(), lByte, (byte)0x41);

            CncDataAccessService.SetSingleCncDataValue(Handle(), lBit4, true);

            Assert.Equal((byte)0x51, CncDataAccessService.GetSingleCncDataValue<byte>(Handle(), lByte));
            Assert.True(CncDataAccessService.GetSingleCncDataValue<bool>(Handle(), lBit4));
        }

        [Fact]
        public void PmcByte_WriteThenRead_AndBitWriteKeepsOtherBits()
        {
            var lByte = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Byte, ADR = 100, Length = 1, PmcUnit = EnumPmcUnit.Unit1 };
            var lBit3 = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Bool, ADR = 100, Length = 1, MaskBit = 3, PmcUnit = EnumPmcUnit.Unit1 };

            Assert.Equal(0, CncDataAccessService.SetSingleCncDataValue(Handle(), lByte, (byte)0x5A));
            Assert.Equal((byte)0x5A, CncDataAccessService.GetSingleCncDataValue<byte>(Handle(), lByte));
            Assert.True(CncDataAccessService.GetSingleCncDataValue<bool>(Handle(), lBit3));

            CncDataAccessService.SetSingleCncDataValue(Handle(), lBit3, false);

            Assert.Equal((byte)0x52, CncDataAccessService.GetSingleCncDataValue<byte>(Handle(), lByte));
        }

        [Fact]
        public void PmcUnit_IsSelectedBeforeTheAccess()
        {
            var lUnit1 = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressD, Type = EnumPmcDataType.Byte, ADR = 10, Length = 1, PmcUnit = EnumPmcUnit.Unit1 };
            var lUnit2 = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressD, Type = EnumPmcDataType.Byte, ADR = 10, Length = 1, PmcUnit = EnumPmcUnit.Unit2 };

            CncDataAccessService.SetSingleCncDataValue(Handle(), lUnit1, (byte)7);
            CncDataAccessService.SetSingleCncDataValue(Handle(), lUnit2, (byte)9);

            Assert.Equal((byte)7, CncDataAccessService.GetSingleCncDataValue<byte>(Handle(), lUnit1));
            Assert.Equal(EnumPmcUnit.Unit1, CncDataAccessService.GetCurrentFocasConnexionData().ActivePmcUnit);
        }

        [Fact]
        public void MacroVariable_WriteThenRead()
        {
            var lMacro = new CncData { AccesType = EnumCncDataType.CustomMacro, Type = EnumPmcDataType.Real, ADR = 500, Length = 1 };

            Assert.Equal(0, CncDataAccessService.SetSingleCncDataValue(Handle(), lMacro, 12.75));
            Assert.Equal(12.75, CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lMacro));
        }

        [Fact]
        public void ToolOffset_WriteIsCheckedByReadingBack()
        {
            var lOffset = new CncData { Number = 5, Length = 3, DecimalPlaces = 3 };

            Assert.Equal(0, ToolOffsetsAccess.WriteToolOffsetsValues(Handle(), lOffset, new[] { 2.5 }));
            Assert.Equal(2.5, ToolOffsetsAccess.ReadToolOffsetsValues(Handle(), lOffset)[0], 6);
        }

        [Theory]
        [InlineData(65, 3)]                        // no such offset: EW_NUMBER from the CNC
        [InlineData(CncData.LIMIT_SHIFT_ID + 1, 1)] // geometry + wear number: refused before the CNC is asked
        public void ToolOffset_WrongNumber_Throws(int _Number, int _Code)
        {
            var lOffset = new CncData { Number = _Number, Length = 3, DecimalPlaces = 3 };

            var lError = Assert.Throws<TISPacketMachineException>(() => ToolOffsetsAccess.ReadToolOffsetsValues(Handle(), lOffset));

            Assert.Equal(_Code, lError.FunctionReturn);
        }

        [Fact]
        public void WrongNumber_WriteReturnsCode_ReadThrows()
        {
            var lUnknown = new CncData { AccesType = EnumCncDataType.Parameter, Type = EnumPmcDataType.Long, ADR = 9999, Length = 1 };

            Assert.Equal(3, CncDataAccessService.SetSingleCncDataValue(Handle(), lUnknown, 1));
            var lError = Assert.Throws<FocasException>(() => CncDataAccessService.GetSingleCncDataValue<int>(Handle(), lUnknown));
            Assert.Equal(3, lError.FunctionReturn);
            Assert.Same(lUnknown, lError.CncData);
        }

        [Theory]
        [InlineData(8, false)]
        [InlineData(9, true)] // more rows than the eight slots of a block
        public void ParameterRows_AreLimitedToEight(int _Rows, bool _Refused)
        {
            var lParameter = new CncData { AccesType = EnumCncDataType.Parameter, ADR = 1320, Axes = -1, Row = _Rows };

            if (_Refused)
            {
                Assert.Equal(2, Assert.Throws<FocasException>(() => ParametersAccess.ReadParamIntValues(Handle(), lParameter)).FunctionReturn);
            }
            else
            {
                // 3 axes answer; the 8 slots asked for are more than the CNC's values, so the length is accepted.
                Assert.Equal(8, ParametersAccess.ReadParamIntValues(Handle(), lParameter).Length);
            }
        }

        [Fact]
        public void MacroVariable_OutsideTheRanges_Throws()
        {
            var lMacro = new CncData { AccesType = EnumCncDataType.CustomMacro, Type = EnumPmcDataType.Real, ADR = 5000, Length = 1 };

            Assert.Equal(3, Assert.Throws<FocasException>(() => CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lMacro)).FunctionReturn);
        }

        [Fact]
        public void CncClock_SetThenGet()
        {
            var lDate = new DateTime(2031, 5, 17, 8, 30, 0);

            CncDataAccessService.SetCncDateTime(Handle(), lDate);
            DateTime lRead = CncDataAccessService.GetCncDateTime(Handle());

            Assert.InRange((lRead - lDate).TotalSeconds, 0, 5);
        }

        [Fact]
        public void PmcBits_WriteRange_EachAddressGetsItsOwnState()
        {
            var lBytes = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Byte, ADR = 200, Length = 3, PmcUnit = EnumPmcUnit.Unit1 };
            var lBits = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Bool, ADR = 200, Length = 3, MaskBit = 2, PmcUnit = EnumPmcUnit.Unit1 };
            CncDataAccessService.SetMultipleCncDataValue(Handle(), lBytes, new byte[] { 0x01, 0x05, 0x00 });

            CncDataAccessService.SetMultipleCncDataValue(Handle(), lBits, new[] { true, false, true });

            Assert.Equal(new byte[] { 0x05, 0x01, 0x04 }, CncDataAccessService.GetMultipleCncDataValue<byte>(Handle(), lBytes));
        }

        [Fact]
        public void Connections_OpenedAndFreedByThreadsWhileFlagged_GiveNoError()
        {
            var lErrors = new List<Exception>();
            bool lDone = false;
            Thread[] lThreads = Enumerable.Range(0, 4).Select(_ => new Thread(() =>
            {
                try { for (int i = 0; i < 2000; i++) { Handle(); CncDataAccessService.FreeHandle(); } }
                catch (Exception lError) { lock (lErrors) lErrors.Add(lError); }
            })).ToArray();
            Array.ForEach(lThreads, _Thread => _Thread.Start());
            var lFlagger = new Thread(() =>
            {
                try { while (!Volatile.Read(ref lDone)) CncDataAccessService.NeedNewConnectionHandle(); }
                catch (Exception lError) { lock (lErrors) lErrors.Add(lError); }
            });
            lFlagger.Start();

            Array.ForEach(lThreads, _Thread => _Thread.Join());
            Volatile.Write(ref lDone, true);
            lFlagger.Join();

            Assert.Empty(lErrors);
        }

        [Fact]
        public void StaticInformations_SavedForAMachineType_AreLoadedBackForIt()
        {
            Type lConfiguration = typeof(CncDataAccessService).Assembly.GetType("TISIS.MachineBackend.Access.XMLSerializable.StaticsMachineInformationsConfiguration", true);
            string lFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(lConfiguration.Assembly.Location), "StaticInformationsCT20_4.xml");
            try
            {
                lConfiguration.GetMethod("SetStaticsMachineInformations").Invoke(null, new object[] { new StaticsMachineInformations { MachineName = "CT20", MaxSensors = 3 }, EnumMachineTemplates.CT20_4 });

                StaticsMachineInformations lRead = TISIS.MachineBackend.Access.Data.Machine.InformationFromTemplateFactory.GetStaticsMachineInformations(EnumMachineTemplates.CT20_4);

                Assert.Equal("CT20", lRead.MachineName);
                Assert.Equal(3, lRead.MaxSensors);
            }
            finally
            {
                System.IO.File.Delete(lFile);
            }
        }

        [Fact]
        public void RealDiagnostic_IsReadScaledByItsDecimals()
        {
            var lDiagnostic = new CncData { AccesType = EnumCncDataType.Diagnostic, Type = EnumPmcDataType.Real, ADR = 4901, Length = 1 };

            Assert.Equal(25.05, CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lDiagnostic), 6);
        }

        [Fact]
        public void RealDiagnostic_WrongNumber_ReadThrows()
        {
            var lUnknown = new CncData { AccesType = EnumCncDataType.Diagnostic, Type = EnumPmcDataType.Real, ADR = 9999, Length = 1 };

            Assert.Equal(3, Assert.Throws<FwTisisException>(() => CncDataAccessService.GetSingleCncDataValue<double>(Handle(), lUnknown)).FunctionReturn);
        }

        [Fact]
        public void Diagnostic_ReadPerAxis()
        {
            var lDiagnostic = new CncData { AccesType = EnumCncDataType.Diagnostic, Type = EnumPmcDataType.Word, ADR = 411, Axes = 2, Length = 1 };

            Assert.Equal((short)20, CncDataAccessService.GetSingleCncDataValue<short>(Handle(), lDiagnostic));
        }
    }
}
