// PLC outputs the G946 EvoDECO 10 cycle drives (ConnectToPLC): each is the M-code its post-processor sibling
// (G946_PP_EvoDECO10_PneumaticDrillerManagement) writes for the same driller and state, A (TAL3) 143/144,
// B (TAL4) 95/96, C (TAL5) 71/72, extend/retract.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class CNCOutput
    {
        internal const int BWO_MOT_TAL3_EXT = 143;
        internal const int BWO_MOT_TAL3_RET = 144;
        internal const int BWO_MOT_TAL4_EXT = 95;
        internal const int BWO_MOT_TAL4_RET = 96;
        internal const int BWO_MOT_TAL5_EXT = 71;
        internal const int BWO_MOT_TAL5_RET = 72;
    }
}
