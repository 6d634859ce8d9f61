namespace Obnotec.ISIS.ISOAnalyzer.Data.Global
{
    /// <summary>
    /// Keys of the resource texts that hold the default values of the function data.
    /// </summary>
    internal enum TextKeys
    {
        MultipleThreadingData_ChamferingValue,
        MultipleThreadingData_Finishingpasses,
        MultipleThreadingData_Finishingvalue,
        MultipleThreadingData_Numberofpasses,
        MultipleThreadingData_ToolAngle,
        PolygoningParameters_Dephasing,
        PolygoningParameters_SpindletoolDenominatorratio,
        PolygoningParameters_SpindletoolNumeratorratio,
        TappingParameters_Extralengthtapout,
        TappingParameters_Lengthpass,
        TappingParameters_Movetostartpoint
    }
}
