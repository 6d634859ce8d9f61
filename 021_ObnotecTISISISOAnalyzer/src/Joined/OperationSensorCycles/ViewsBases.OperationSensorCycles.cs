// Localization keys the G902 machine variants (G902_EvoDECO2032, G902_SwissDECO) read under ViewsBases: the name and
// description of their gripper parameter (MacroParameters) and the text of the values they report to the monitor.
// Each key is its own name, as in ViewsBases.DrillerHFSpindleCycles; the texts stay in the resources.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class ViewsBases
    {
        internal const string ISOAnalyzerCheckOperationSensorStateDescription = nameof(ISOAnalyzerCheckOperationSensorStateDescription);
        internal const string ISOAnalyzerCheckOperationSensorStateName = nameof(ISOAnalyzerCheckOperationSensorStateName);
        internal const string ISOAnalyzerSensorPartGripperParameterDescription = nameof(ISOAnalyzerSensorPartGripperParameterDescription);
    }
}
