// The axis kinds under the names the main program's output comparison uses (Axis.AxisTypes.Rotary).
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public partial class Axis
    {
        /// <summary>The kinds of axis (<see cref="EnumAxisType"/>).</summary>
        public static class AxisTypes
        {
            public const EnumAxisType Rotary = EnumAxisType.Rotary;
        }
    }
}
