namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Position of button in signal byte
    /// </summary>
    public enum EnumMachineButtonByteNumber
    {
        /// <summary>
        /// Safety test numéro de l'octet
        /// </summary>
        SafetyTest = 0,

        /// <summary>
        /// BiManual numéro de l'octet
        /// </summary>
        BiManual = 0,

        /// <summary>
        /// SpindleOverrideDec numéro de l'octet
        /// </summary>
        SpindleOverrideDec = 0,

        /// <summary>
        /// SpindleOverrideInc numéro de l'octet
        /// </summary>
        SpindleOverrideInc = 0,

        /// <summary>
        /// Coolant numéro de l'octet
        /// </summary>
        Coolant = 0,

        /// <summary>
        /// WithMaterial numéro de l'octet
        /// </summary>
        WithMaterial = 0,

        /// <summary>
        /// AckMessage numéro de l'octet
        /// </summary>
        AckMessage = 0,

        /// <summary>
        /// Light numéro de l'octet
        /// </summary>
        Light = 1,

        /// <summary>
        /// TurretMin numéro de l'octet
        /// </summary>
        TurretMin = 1,

        /// <summary>
        /// TurretPlus numéro de l'octet
        /// </summary>
        TurretPlus = 1,

        /// <summary>
        /// HandleActivation numéro de l'octet
        /// </summary>
        HandleActivation = 1,

        /// <summary>
        /// ReservedFunctionF2 numéro de l'octet
        /// </summary>
        ReservedFunctionF2 = 1,

        /// <summary>
        /// ReservedFunctionF3 numéro de l'octet
        /// </summary>
        ReservedFunctionF3 = 1,

        /// <summary>
        /// BarrelIndexing numéro de l'octet
        /// </summary>
        BarrelIndexing = 1,

        /// <summary>
        /// ColletOpen1B numéro de l'octet
        /// </summary>
        ColletOpen1B = 2,

        /// <summary>
        /// ColletOpen4B numéro de l'octet
        /// </summary>
        ColletOpen4B = 2
    }

    /// <summary>
    /// Position of button in signal in byte
    /// </summary>
    public enum EnumMachineButtonBitNumber
    {
        /// <summary>
        /// Safety test bit numéro
        /// </summary>
        SafetyTest = 2,

        /// <summary>
        /// BiManual bit numéro
        /// </summary>
        BiManual = 4,

        /// <summary>
        /// SpindleOverrideDec bit numéro
        /// </summary>
        SpindleOverrideDec = 8,

        /// <summary>
        /// SpindleOverrideInc bit numéro
        /// </summary>
        SpindleOverrideInc = 16,

        /// <summary>
        /// Coolant bit numéro
        /// </summary>
        Coolant = 32,

        /// <summary>
        /// WithMaterial bit numéro
        /// </summary>
        WithMaterial = 64,

        /// <summary>
        /// AckMessage bit numéro
        /// </summary>
        AckMessage = 128,

        /// <summary>
        /// Light bit numéro
        /// </summary>
        Light = 1,

        /// <summary>
        /// TurretPlus bit numéro
        /// </summary>
        TurretPlus = 2,

        /// <summary>
        /// TurretMin bit numéro
        /// </summary>
        TurretMin = 4,

        /// <summary>
        /// HandleActivation bit numéro
        /// </summary>
        HandleActivation = 16,

        /// <summary>
        /// ReservedFunctionF2 bit numéro
        /// </summary>
        ReservedFunctionF2 = 32,

        /// <summary>
        /// ReservedFunctionF3 bit numéro
        /// </summary>
        ReservedFunctionF3 = 64,

        /// <summary>
        /// BarrelIndexing bit numéro
        /// </summary>
        BarrelIndexing = 128,

        /// <summary>
        /// ColletOpen1B bit numéro
        /// </summary>
        ColletOpen1B = 1,

        /// <summary>
        /// ColletOpen4B bit numéro
        /// </summary>
        ColletOpen4B = 2
    }
}
