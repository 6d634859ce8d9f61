namespace ISOTextEditor.Data
{
    /// <summary>
    /// Kind of a synchronized code group (written from its callers: this part's synchronizers and the
    /// machine plug-ins). PreviousLine and NextLine are tested as bits by the advanced synchronizer
    /// (PreviousAndNextLine holds both), so every other kind keeps those two bits clear.
    /// </summary>
    public enum EnumSynchronizedCodeType
    {
        Standard = 0,
        PreviousLine = 1,
        NextLine = 2,
        PreviousAndNextLine = PreviousLine | NextLine,
        Synchronized = 4,
        ZoneBegin = 8,
        ZoneEnd = 12,
        Start = 16,
        End = 20,
        Switch = 24,
        Synchro = 28,
        BlockStart = 32,
        BlockEnd = 36,
        Step = 40,
        After = 44,
        BeforeAll = 48,
        BeforeMoveOrSpindle = 52,
        Regular = 56,
        Synchronization = 60,
        SynchroCoordinationInProgram = 64,
        SynchroHelp = 68,
        OnlyOneCodePerBlock = 72,
        Block = 76,
        Group = 80,
        LogicalOr = 84,
        Pause = 88,
        SubProg = 92,
        Tool = 96,
        Material = 100,
        Comment = 104,
        AddressCode = 108,
        Number = 112,
        NCode = 116,
        GCode = 120,
        G = 124,
        M = 128,
        S = 132,
        C = 136,
        Auxiliary = 140,
        COUNTER = 144,
        GLOBAL = 148,
        REMARK = 152,
        SYNCHROM = 156,
        ESCT_ENDING = 160,
        eBlockLabel = 164
    }
}
