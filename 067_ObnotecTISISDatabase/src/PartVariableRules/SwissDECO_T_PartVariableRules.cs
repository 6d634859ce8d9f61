/*
 * Reuses the SwissDECO part-variable rules for the T variant. It extends the image rules with
 * three extra entries keyed 1940, 1944 and 1948, spaced four apart.
 */
namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class SwissDECO_T_PartVariableRules : SwissDECO_PartVariableRules
    {
        public SwissDECO_T_PartVariableRules(System.Collections.Generic.IDictionary<int, double> _MachineVariables)
            : base(_MachineVariables)
        {
        }

        protected override void InitImageRules()
        {
            // The base entries are added first, and the three T-specific keys follow.
            base.InitImageRules();

            this.m_ImageRules.Add(1940, "M04.2 M04.5 - Contre broche 1- mise en route normale");
            this.m_ImageRules.Add(1944, "M04.2 M04.6 - Contre broche 2-  mise en route normale");
            this.m_ImageRules.Add(1948, "M04.2 M04.7 - Contre broche 3-  mise en route normale");
        }
    }
}
