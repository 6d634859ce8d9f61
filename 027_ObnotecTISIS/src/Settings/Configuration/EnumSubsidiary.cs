namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// All subsidiaries
    /// </summary>
    public enum EnumSubsidiary
    {
        /// <summary>
        /// None is zero, so an unset value reads as no subsidiary.
        /// </summary>
        None,
        CH,
        FR,
        DE,
        IT,
        PL,
        ES,
        US,
        CN,
        TH,
        BR,

        // Named by the main program's converters.
        Unknown,
        FrontTool,
        BackTool,
        YTool,
        BarAdvance,
        BorBlast,
        CPC,
        PickerUnitFront,
        PickerUnitRear,
        Miscellaneous
        ,
        // Named by the pilot settings (the report subsidiary by default).
        Axis = 100
    }
}
