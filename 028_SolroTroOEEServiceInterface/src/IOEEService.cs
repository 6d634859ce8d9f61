using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;
using SolroTro.OEE.DataModel.DataAccess;
using SolroTro.OEE.DataModel.StopCode.CustomStopCode;
using SolroTro.OEE.ServiceInterface.DataModel;

namespace SolroTro.OEE.ServiceInterface
{
    /// <summary>
    /// Describes the interface of the OEE service
    /// </summary>
    [ServiceContract]
    public interface IOEEService
    {
        /// <summary>
        /// Gets the Texts connected with the custom stop codes from a file
        /// </summary>
        /// <param name="customStopCodesfilename">Name of the file</param>
        /// <returns>Dictionary with the custom stop code and the connected text</returns>
        [OperationContract]
        IDictionary<int, string> GetCustomStopCodesText(string customStopCodesfilename);

        /// <summary>
        /// Sets the Texts connected with the custom stop codes to a file
        /// </summary>
        /// <param name="_CustomStopCodes">Dictionary with the custom stop code and the connected text</param>
        [OperationContract]
        bool SetCustomStopCodesText(IDictionary<int, string> _CustomStopCodes);

        /// <summary>
        /// Checks whether the OEE Service is connected or not
        /// </summary>
        [OperationContract]
        bool IsConnected();

        /// <summary>
        /// Gets the machine states between two dates
        /// </summary>
        [OperationContract]
        MachineStateList GetMachineStatesInDateTimeRange(DateTime _StartTime, DateTime _EndTime);

        /// <summary>
        /// Gets the machine states whose ids are between two ids
        /// </summary>
        [OperationContract]
        MachineStateList GetMachineStatesInIdRange(int _MinId, int _MaxId);

        /// <summary>
        /// Gets the summary of the machine states between two dates
        /// </summary>
        [OperationContract]
        MachineStateSummary GetMachineStatesSummary(DateTime _StartTime, DateTime _EndTime, string _TimeZoneId);

        /// <summary>
        /// Gets the stop codes between two dates
        /// </summary>
        [OperationContract]
        StopCodeList GetStopCodesInDateTimeRange(DateTime _StartTime, DateTime _EndTime);

        /// <summary>
        /// Gets the stop codes whose ids are between two ids
        /// </summary>
        [OperationContract]
        StopCodeList GetStopCodesInIdRange(int _MinId, int _MaxId);

        /// <summary>
        /// Gets the summary of the stop codes between two dates
        /// </summary>
        [OperationContract]
        StopCodeSummary GetStopCodeSummary(DateTime _StartTime, DateTime _EndTime, string _TimeZoneId);

        /// <summary>
        /// Gets the OEE indicator between two dates
        /// </summary>
        [OperationContract]
        Indicator GetOEEIndicator(DateTime _StartTime, DateTime _EndTime, string _TimeZoneId);

        /// <summary>
        /// Gets the current state of the machine
        /// </summary>
        [OperationContract]
        MachineStateBase GetCurrentState();

        /// <summary>
        /// Gets the information of the machine
        /// </summary>
        [OperationContract]
        MachineInfo GetMachineInfo();

        /// <summary>
        /// Gets the time slot specifications between two dates
        /// </summary>
        [OperationContract]
        TimeSlotSpecificationList GetTimeSlotSpecificationsByDatetime(DateTime _StartTime, DateTime _EndTime);

        /// <summary>
        /// Gets a time slot specification by its id
        /// </summary>
        [OperationContract]
        TimeSlotSpecification GetTimeSlotSpecificationById(int _Id);

        /// <summary>
        /// Inserts a time slot specification
        /// </summary>
        [OperationContract]
        TimeSlotSpecification InsertTimeSlotSpecification(TimeSlotSpecification _NewTimeSlotSpecification);

        /// <summary>
        /// Updates a time slot specification
        /// </summary>
        [OperationContract]
        TimeSlotSpecification UpdateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification);

        /// <summary>
        /// Archives a time slot specification
        /// </summary>
        [OperationContract]
        TimeSlotSpecification ArchiveTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification);

        /// <summary>
        /// Gets the time slot specification modifications from an id on
        /// </summary>
        [OperationContract]
        TimeSlotSpecificationModificationList GetTimeSlotSpecificationModificationFromId(int _FromId);

        /// <summary>
        /// Gets the downtime configuration
        /// </summary>
        [OperationContract]
        DowntimeConfiguration GetDowntimeConfiguration();

        /// <summary>
        /// Updates the downtime configuration
        /// </summary>
        [OperationContract]
        DowntimeConfiguration UpdateDowntimeConfiguration(DowntimeConfiguration _NewDowntimeConfiguration);

        /// <summary>
        /// Gets the stop code configuration of a machine
        /// </summary>
        [OperationContract]
        List<StopCodeConfiguration> GetStopCodeConfiguration(int _MachineID);

        /// <summary>
        /// Updates the stop code configuration of a machine
        /// </summary>
        [OperationContract]
        bool UpdateStopCodeConfiguration(int _MachineID, List<StopCodeConfiguration> _Config);

        /// <summary>
        /// Updates the current stop code of a machine
        /// </summary>
        [OperationContract]
        void UpdateCurrentStopCode(int _MachineID, StopCodeBase _StopCode);
    }
}
