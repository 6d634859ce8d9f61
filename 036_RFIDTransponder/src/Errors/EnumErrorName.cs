namespace RFID.Transponder.Errors
{
    /// <summary>
    /// Errors a reader or tag reports.
    /// </summary>
    public enum EnumErrorName
    {
        Unknown = 0,
        ClickOnTag,
        Address,
        DoorIsOpen,
        BatteryTooLow,
        TransponderUserblockProtected,
        DoorClosed,
        DoorOpen,
        NoCurrentData,
        AfterSetArmstop,
        OtherTagOnP4,
        IntegratedTransponder,
        InvalidTag,
        InvalidFunctionalForP4,
        ClosingHeigthReached,
        NoPermissionToWrite,
        TransponderIdInvalid,
        TagNotFound,
        ReadFailed,
        WriteFailed,
        WriteVerifyFailed,
        ChecksumInvalid,
        CommunicationTimeout,
        CommandNotSupported,
        TagLocked,
        MemoryFull,
        ParameterInvalid
    }
}
