// The programmed value that switches a device on (G948: any other value stops the spindle). The post-processor sibling
// (G948_PP_ManagementHFSpindles) compares with a hidden constant there, so it stays hidden: the read throws.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class DigitalValueConstants
    {
        internal static int ON { get { throw new System.NotSupportedException("DigitalValueConstants.ON is a hidden constant."); } }
    }
}
