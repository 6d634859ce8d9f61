namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// ISO addresses whose modal default a new movement reads through BaseWordReader.
    /// </summary>
    internal enum EnumISOAddress
    {
        FOR_TOOL_COMPENSATION,
        FOR_TOOL_COMPENSATION_BINDING,
        FOR_EXACT_STOP,
        FOR_STOP_AT_END,
        FOR_RTCP,
        FOR_TWP_MODE_ACTIVE,
        FOR_THREADING,
        FOR_5_AXES_INTERP,
        FOR_BINDING_CONTINUOUS_MODE,
        FOR_ALL_AXES_DEGREES,
        FOR_PLAT_COORDINATE,
        FOR_INTERPOLATION_PLAN,
        FOR_ENERGY_OPTIMIZATION_ACTIVE,
        FOR_TUNING_ACCELERATION_FACTOR,
        FOR_INCH_VALUE,
        FOR_SLO_MODE_ACTIVATE,
        FOR_SLO_SLAVE_AXIS_NAME
    }
}
