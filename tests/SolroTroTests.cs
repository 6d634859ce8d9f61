using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations.Infos;
using Xunit;

namespace TISIS.Tests
{
    public class SolroTroServiceInterfaceTests
    {
        private static T RoundTrip<T>(T _Value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, _Value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        private static History HistoryWithEntries(params string[] _Authors)
        {
            var history = new History();
            foreach (string author in _Authors)
            {
                history.Add(new HistoryEntry { Author = author, Date = new DateTime(2024, 3, 1, 8, 0, 0) });
            }
            return history;
        }

        [Fact]
        public void MachineInfos_CrossesTheWireWithAlarmsAndOptions()
        {
            var infos = new MachineInfos { MachineName = "DECO 1", MachineId = 42, MachineType = MachineInfos.EnumMachineType.SwissNano };
            infos.Alarms = new List<Alarm> { new Alarm { AlarmID = 1001, Path = 2, Message = "Door open", Type = Alarm.EnumAlarmType.OBNOTEC, State = Alarm.EnumAlarmState.UP } };
            infos.MachineOptions = new List<EnumMachineOption> { EnumMachineOption.OEE, EnumMachineOption.PreventiveMaintenance };

            MachineInfos received = RoundTrip(infos);

            Assert.Equal("DECO 1", received.MachineName);
            Assert.Equal(42, received.MachineId);
            Assert.Equal(MachineInfos.EnumMachineType.SwissNano, received.MachineType);
            Assert.Equal(new[] { EnumMachineOption.OEE, EnumMachineOption.PreventiveMaintenance }, received.MachineOptions);
            Alarm alarm = Assert.Single(received.Alarms);
            Assert.Equal(1001, alarm.AlarmID);
            Assert.Equal(2, alarm.Path);
            Assert.Equal("Door open", alarm.Message);
            Assert.Equal(Alarm.EnumAlarmType.OBNOTEC, alarm.Type);
        }

        [Fact]
        public void MachineInfos_KeepsItsOwnCopyOfTheListsItIsGiven()
        {
            var options = new List<EnumMachineOption> { EnumMachineOption.OEE };
            var alarms = new List<Alarm> { new Alarm { AlarmID = 7, Message = "Low oil" } };
            var infos = new MachineInfos { MachineOptions = options, Alarms = alarms };

            options.Add(EnumMachineOption.OPCUA);
            alarms[0].Message = "changed";
            var clone = (MachineInfos)infos.Clone();
            clone.Alarms[0].Message = "changed in clone";

            Assert.Equal(new[] { EnumMachineOption.OEE }, infos.MachineOptions);
            Assert.Equal("Low oil", infos.Alarms[0].Message);
            Assert.Equal("Low oil", ((MachineInfos)infos.Clone()).Alarms.Single().Message);
        }

        [Fact]
        public void ObnotecOperation_CloneCopiesTheHistory()
        {
            var operation = new ObnotecOperation { Commentary = "Lubricate", PeriodTime = 60 };
            operation.History = HistoryWithEntries("Anna", "Ben");

            var clone = (ObnotecOperation)operation.Clone();
            clone.History.Entries[0].Author = "Carl";

            Assert.NotSame(operation.History, clone.History);
            Assert.Equal(new[] { "Anna", "Ben" }, operation.History.Entries.Select(e => e.Author));
            Assert.Equal(new[] { "Carl", "Ben" }, clone.History.Entries.Select(e => e.Author));
            Assert.Equal("Lubricate", clone.Commentary);
        }

        [Fact]
        public void PreventiveMaintenanceInfos_ListsTheInfosOfItsOperations()
        {
            var operation = new UserOperation { Index = 3, Commentary = "Clean filter", PeriodTime = 120, CurrentTime = 30, IsActive = true };
            var infos = new PreventiveMaintenanceInfos();
            infos.Operations.Add(operation);

            OperationInfo info = Assert.Single(infos.OperationInfos);

            Assert.Equal(3, info.Index);
            Assert.Equal("Clean filter", info.Commentary);
            Assert.Equal(120, info.PeriodTime);
            Assert.Equal(30, info.CurrentTime);
            Assert.True(info.IsActive);
            Assert.True(operation.IsEditable);
            Assert.Equal(90, operation.RemainingTime);
        }

        [Theory]
        [InlineData(EnumOperationType.CycleRunning, false, false, false, 0)]
        [InlineData(EnumOperationType.PowerOn, true, true, false, 4 + 64 + 128)]
        [InlineData(EnumOperationType.CNOn, false, false, true, 8 + 32)]
        [InlineData(EnumOperationType.Permanent, true, false, false, 128)]
        public void Operation_ConfigurationValueCarriesTypeAndStateBits(EnumOperationType _Type, bool _Active, bool _InAlarm, bool _InProgress, int _Expected)
        {
            var operation = new UserOperation { OperationType = _Type, IsActive = _Active, IsInAlarm = _InAlarm, IsInProgress = _InProgress };

            Assert.Equal(_Expected, operation.GetConfigurationValue());
        }

        [Fact]
        public void Operation_ResetClearsTheTimerAndRecordsTheAuthor()
        {
            var operation = new UserOperation { CurrentTime = 50, IsInProgress = true };
            operation.History = HistoryWithEntries("", "", "", "", "");
            operation.History.CurrentLine = 2;

            operation.Reset("Dana", new DateTime(2024, 5, 6, 7, 8, 9));

            Assert.Equal(0, operation.CurrentTime);
            Assert.False(operation.IsInProgress);
            HistoryEntry last = operation.History.GetLastEntry();
            Assert.Equal("Dana", last.Author);
            Assert.Equal(EnumAuthorType.Unknown, last.AuthorType);
            Assert.Equal("06/05/2024 07:08:09", last.StringDate);
            Assert.Equal(3, operation.History.CurrentLine);
        }

        [Fact]
        public void History_SortsFromTheNewestEntryBackwards()
        {
            History history = HistoryWithEntries("e0", "e1", "e2", "e3", "e4");
            history.CurrentLine = 2;

            Assert.Equal(new[] { "e1", "e0", "e4", "e3", "e2" }, history.GetSortedEntries().Select(e => e.Author));
        }

        [Fact]
        public void History_RecordsEntriesFromEmpty_AndKeepsTheLastFive()
        {
            var history = new History();
            for (int i = 0; i < 7; i++)
            {
                history.NewEntry("op" + i, new DateTime(2024, 5, 6, 7, 0, i));
            }

            Assert.Equal(new[] { "op6", "op5", "op4", "op3", "op2" }, history.GetSortedEntries().Select(e => e.Author));
        }
    }
}
