using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;
using SolroTro.OEE.ServiceInterface;
using SolroTro.OEE.ServiceInterface.DataModel;
using Xunit;

namespace TISIS.Tests
{
    public class OEEServiceInterfaceTests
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

        [Fact]
        public void OEEServiceContract_DescribesEveryOperationTheClientCalls()
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IOEEService));

            Assert.Equal(23, contract.Operations.Count);
            Assert.Contains(contract.Operations, o => o.Name == "GetMachineStatesInIdRange");
            Assert.Contains(contract.Operations, o => o.Name == "GetTimeSlotSpecificationModificationFromId");
        }

        [Fact]
        public void StateAndStopCodeLists_CrossTheWireWithTheirConcreteTypes()
        {
            var start = new DateTime(2024, 1, 1, 8, 0, 0, DateTimeKind.Utc);
            var alarmState = new AlarmMachineState(start.AddHours(1), start.AddHours(2), new List<AlarmMachineStateAlarm>());
            alarmState.AddAlarm(new Alarm { Id = 3, AlarmId = 1010, Path = 1, Message = "Door open" });
            var states = new MachineStateList(new MachineStateBase[] { new ProductionMachineState(start, start.AddHours(1), 12, 30, 100, 90) { Id = 1 }, alarmState });
            var stopCodes = new StopCodeList(new StopCodeBase[] { new Custom7StopCode(start, start.AddHours(1)) { Id = 4, WorkOrderId = "WO-1" } });

            MachineStateList statesBack = RoundTrip(states);
            StopCodeList stopCodesBack = RoundTrip(stopCodes);

            var production = Assert.IsType<ProductionMachineState>(statesBack[0]);
            Assert.Equal((1, 12, 90, start), (production.Id, production.PartCount, production.SpindleOverride, production.StartDateTime));
            Assert.Equal("Door open", Assert.Single(Assert.IsType<AlarmMachineState>(statesBack[1]).AlarmMachineStateAlarms).Alarm.Message);
            Assert.Equal((EnumStopCode.Custom7, "WO-1"), (Assert.Single(stopCodesBack).StopCode, stopCodesBack[0].WorkOrderId));
        }
    }
}
