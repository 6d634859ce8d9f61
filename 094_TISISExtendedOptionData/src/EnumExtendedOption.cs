/*
 * Lists extended options; members number zero to five in declaration order.
 */
namespace TISIS.ExtendedOption.Data
{
    public enum EnumExtendedOption
    {
        G700_SWISSNANO7,
        S31_SWISSNANO7,
        ISOTracer,
        ExtraMacroManagement,
        EvaluationLicense,
        PilotClientApplication
    }
}
