// Draft tests for 088_ObnotecTISISMachineBackend (Obnotec.TISIS.MachineBackend) against the FOCAS
// stand-in in stubs/FocasCnc (FWLIB64.dll.so copied into the test output; the CNC answers on
// 127.0.0.1:8193). Most jobs of the backend read the product's hidden constants
// (Holders.ResourceBlobReader / ResourceStringReader stand-ins) before they reach the CNC; those
// tests check that they stop there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Managers;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Managers;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.HandwheelLightManagement;
using Obnotec.TISIS.MachineBackend.PreheatManagement;
using Obnotec.TISIS.MachineBackend.ProgramManagement;
using TISIS.MachineBackend.Access.Connection;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using Xunit;
using ProgramFiles = Obnotec.TISIS.MachineBackend.ProgramManagement.ProgramManagement;
using Preheats = Obnotec.TISIS.MachineBackend.PreheatManagement.PreheatManagement;

namespace TISIS.Tests
{
    // One collection with the CNC access tests: CncDataAccessService keeps its connection and
    // variable mapping in static state.
    [Collection(nameof(CncDataAccessService))]
    public class MachineBackendTests : IDisposable
    {
        public MachineBackendTests()
        {
            CncDataAccessService.FreeHandle();
            CncDataAccessService.FocasConnectionInformation = new FocasConnectionInformations
            {
                ConnectionType = EnumFocasConnectionType.Ethernet,
                IpAddress = "127.0.0.1",
                Port = 8193,
                Timeout = 10
            };
            CncDataAccessService.CncVariableMapping = new List<CncVariable>();
        }

        public void Dispose()
        {
            CncDataAccessService.CncVariableMapping = new List<CncVariable>();
            CncDataAccessService.FreeHandle();
        }

        private static ushort Handle() => CncDataAccessService.GetFocasConnectionHandle();

        private static CncVariable PmcVariable(string _Name, EnumPmcDataType _Type, ushort _Address, byte _Bit = 0)
        {
            return new CncVariable
            {
                CncVariableName = _Name,
                CncVariableData = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = _Type, ADR = _Address, MaskBit = _Bit, Length = 1 }
            };
        }

        private static byte[] ReadR(ushort _Address, int _Count)
        {
            var lData = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Byte, ADR = _Address, Length = _Count };
            return CncDataAccessService.GetMultipleCncDataValue<byte>(Handle(), lData);
        }

        // ---- jobs ----------------------------------------------------------------------------------

        [Fact]
        public void PmcEditor_ReadsTheAddressRangeOfItsAreaFromTheCnc()
        {
            var lWrite = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Byte, ADR = 120, Length = 3 };
            CncDataAccessService.SetMultipleCncDataValue<byte>(Handle(), lWrite, new byte[] { 7, 8, 9 });
            var lManager = new CncPmcParameterManager(EnumPmcAddressType.AddressR);
            lManager.Initialize();

            List<CncDataParameterBase> lDatas = lManager.GetRangeDatas(120, 3, true);

            Assert.Equal(new ushort[] { 120, 121, 122 }, lDatas.Select(_Data => _Data.ParameterNumber).ToArray());
            Assert.Equal(new byte[] { 7, 8, 9 }, lDatas.Select(_Data => ((CncPmcValue<byte>)_Data.Value).Value).ToArray());
            Assert.True(lManager.CheckParameter(120));
        }

        [Fact]
        public void TimerEditor_ReadsTheTimersWithTheirNumberAndPrecision()
        {
            var lTimers = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressT, Type = EnumPmcDataType.Word, ADR = 0, Length = 3 };
            CncDataAccessService.SetMultipleCncDataValue<short>(Handle(), lTimers, new short[] { 150, 250, 350 });
            PmcDataAccess.SetTimerType(Handle(), 2, EnumPmcTimerType.OneSecond);
            var lManager = new CncTimerParameterManager();
            lManager.Initialize();

            List<CncPmcTimerValue<short>> lValues = lManager.GetRangeDatas(0, 3, true).Select(_Data => (CncPmcTimerValue<short>)_Data.Value).ToList();

            Assert.Equal(new short[] { 150, 250, 350 }, lValues.Select(_Value => _Value.Value));
            Assert.Equal(new ushort[] { 1, 2, 3 }, lValues.Select(_Value => _Value.Number));
            Assert.Equal(EnumPmcTimerType.OneSecond, lValues[1].TimerType);
        }

        [Fact]
        public void CounterEditor_ReadsPresetAndCurrentValueOfEachCounter()
        {
            var lCounters = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressC, Type = EnumPmcDataType.Word, ADR = 0, Length = 4 };
            CncDataAccessService.SetMultipleCncDataValue<short>(Handle(), lCounters, new short[] { 10, 3, 20, 7 });
            var lManager = new CncCounterParameterManager();
            lManager.Initialize();

            List<CncPmcCounterValue<short>> lValues = lManager.GetRangeDatas(0, 4, true).Select(_Data => (CncPmcCounterValue<short>)_Data.Value).ToList();

            Assert.Equal(new short[] { 10, 20 }, lValues.Select(_Value => _Value.PreSetValue));
            Assert.Equal(new short[] { 3, 7 }, lValues.Select(_Value => _Value.CounterValue));
        }

        [Fact]
        public void PmcDataTable_EveryGroupWrittenIsReadBack()
        {
            var lManager = new CncPmcParameterManager(EnumPmcAddressType.AddressE);
            lManager.SetGroupDataTable(new List<PmcGroupDataTable>
            {
                new PmcGroupDataTable(EnumPmcDataTableType.Byte) { StartAddress = 100, SizeData = 8 },
                new PmcGroupDataTable(EnumPmcDataTableType.Word) { StartAddress = 200, SizeData = 4 }
            });

            lManager.Initialize();

            Assert.Equal(new ushort[] { 100, 200 }, lManager.PmcTable.Select(_Group => _Group.StartAddress));
            Assert.Equal(new[] { EnumPmcDataTableType.Byte, EnumPmcDataTableType.Word }, lManager.PmcTable.Select(_Group => _Group.DataType));
        }

        [Fact]
        public void PmcEditor_WriteNeedsTheTableSizeThatIsNotInTheSource()
        {
            var lManager = new CncPmcParameterManager(EnumPmcAddressType.AddressR);
            lManager.Initialize();
            CncDataParameterBase lData = lManager.GetSingleData(130, true);

            Assert.Throws<NotSupportedException>(() => lManager.SetData(lData));
        }

        [Fact]
        public void WriteMultiple_BlockOverTwelveBytes_EachAddressGetsItsOwnValue()
        {
            byte[] lValues = Enumerable.Range(1, 20).Select(_Value => (byte)_Value).ToArray();
            var lData = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Byte, ADR = 300, Length = lValues.Length };

            CncParameterProcessing.WriteMultiple<byte>(lData, lValues.ToList());

            Assert.Equal(lValues, ReadR(300, lValues.Length));
        }

        [Fact]
        public void ProgramTransfer_StopsAtTheHiddenConstantsOfProgramManagement()
        {
            var lFile = new ProgramCncFile { NCChannel = 1, Source = "O1234\nM30\n" };
            double lProgress = 0;

            var lError = Assert.ThrowsAny<TypeInitializationException>(() => ProgramFiles.LoadIsoProgram(lFile, Handle(), ref lProgress, 1.0));
            Assert.IsType<NotSupportedException>(lError.InnerException);
        }

        [Fact]
        public void CncFolders_AreCreatedRenamedAndDeletedOnTheCnc()
        {
            Assert.Equal("", MacroManagement.CreateFileOrFolder("//CNC_MEM/USER/PATH1/JOBS/"));
            Assert.Equal("", MacroManagement.RenameFileOrFolder("//CNC_MEM/USER/PATH1/JOBS/", "PARTS"));

            Assert.StartsWith("uDeleteDocInformationMessage1", MacroManagement.DeleteFileOrFolder("//CNC_MEM/USER/PATH1/JOBS/"));
            Assert.Equal("", MacroManagement.DeleteFileOrFolder("//CNC_MEM/USER/PATH1/PARTS/"));
        }

        [Fact]
        public void MacroFile_IsParsedIntoOneProgramPerHeader()
        {
            string lContent = string.Join(Environment.NewLine,
                "O00008001 REFFN=\"MACRO1\",CRC=\"AB12\",LEN=\"20\"", "20", "G65 P8001", "",
                "noise", "x", "y");

            List<ProgramCncFile> lFiles = MacroManagement.ParseMacroContent(lContent);

            ProgramCncFile lFile = Assert.Single(lFiles);
            Assert.Equal(EnumCncFileType.ISO, lFile.Type);
            Assert.Equal(8001, lFile.Number);
            Assert.Equal(16, lFile.Path);
            Assert.Equal("O00008001 REFFN=\"MACRO1\",CRC=\"AB12\",LEN=\"20\"" + Environment.NewLine + "G65 P8001" + Environment.NewLine, lFile.Data);
        }

        [Fact]
        public void Preheat_NoneWhileNothingIsScheduled_AndAScheduledOneNeedsTheHiddenDefaultTime()
        {
            // The settings object is taken without its constructor: that one registers polled values
            // with 016's PoolingService, whose settings are hidden constants.
            var lInfos = (PreheatInfos)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(PreheatInfos));

            Assert.Null(Preheats.GetNextPreheat(lInfos));

            lInfos.DailyValidation = true;
            Assert.Throws<NotSupportedException>(() => Preheats.GetNextPreheat(lInfos));
        }

        [Fact]
        public void SetChannel_ChannelOneSelectsTheFirstChannel()
        {
            CncDataAccessService.CncVariableMapping = new List<CncVariable>
            {
                new CncVariable
                {
                    CncVariableName = "FlagChanSelect",
                    CncVariableData = new CncData { AccesType = EnumCncDataType.PmcData, PmcArea = EnumPmcAddressType.AddressR, Type = EnumPmcDataType.Word, ADR = 340, Length = 1 }
                }
            };
            // SetChannel only writes the cursor; the constructor registers polled values whose
            // settings are hidden constants.
            var lInfos = (CncInfos)RuntimeHelpers.GetUninitializedObject(typeof(CncInfos));

            lInfos.SetChannel(2);
            Assert.Equal(new byte[] { 2, 0 }, ReadR(340, 2));

            lInfos.SetChannel(1);
            Assert.Equal(new byte[] { 1, 0 }, ReadR(340, 2));
        }

        [Fact]
        public void Mdi_HashStopsAtTheHiddenDigestFormat()
        {
            Assert.Throws<NotSupportedException>(() => MdiManagement.CreateMdiHash("G00 X0"));
        }

    }
}
