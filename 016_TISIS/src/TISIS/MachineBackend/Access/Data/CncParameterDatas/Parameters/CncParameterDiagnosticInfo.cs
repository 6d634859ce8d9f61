/*
 * Marks a diagnostic parameter as its own type; this part adds nothing to the shared base.
 */
namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters
{
    public partial class CncParameterDiagnosticInfo : CncParameterInfoBase
    {
        public CncParameterDiagnosticInfo() : base()
        {
        }
    }
}
