namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Used as the key type of IMachine.MachineFunctionalities to flag which features are enabled.
    /// </summary>
    public enum EnumFunctionalitiesType
    {
        Programming,
        Monitoring,
        LANBENOR,
        LocationForRecuperation,
        LivePositions,
        ReferencedShadedPieces,
        ET_PRODUCTION_TABLE,
        ET_TOOL_MANAGEMENT,
        SecondDrillTap,
        MeasureXElement,
        ReturnToReferencePoint,
        ExactStopContinuousFlow,
        Dressting,
        // Functionalities the DECO and EvoDECO ISO machine plug-ins switch.
        Tool,
        Material,
        Article,
        BARGUIDE,
        ARTICLESETUP,
        ACBPlus,
        AutoTuning,
        LocalCompensation,
        SubOffsetOrigins,
        Offsets,
        Wear,
        // Functionalities as the Swiss DT13 and ST26 machines (plug-ins 046, 051) name them.
        HardnessTesting,
        OpenPoleMagazine,
        ToolPalette,
        RightHandedMachine,
        AlphaCenter,
        GCounterSpindle,
        CottercutPositionning,
        CottercutManual,
        ProductEjection,
        ValueOnF,
        ContinuousPath,
        ASCIIConversion,
        // Functionalities of the SwissDECO 36 9 Base, as it names them.
        TiltingTable,
        ClampingArm,
        // Functionalities as the EvoDECO PTO (035, 084, 091) and MultiSwiss (086) machines name them.
        PILOTE,
        ToolOffset,
        PartCatcher,
        OtherDiameterHighway,
        CHAMFERING,
        PARTTRANSFER,
        PARTUNLOAD,
        TransferChannel,
        ModifyChannel
    }
}
