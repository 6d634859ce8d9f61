/*
 * Adapts the EvoDeco part validation rules to another machine variant in the same way as the
 * 10Pto10 rules, with the base setup running first in each Init override. Its lists differ from
 * that variant: they add ForcedPass (8) and IntermedWheel (9) as unwinder types, and Mechanized
 * (2) and DeinterleavingMechanized (3) as deinterleaving modes. Its image override adds three
 * keyed image names instead of four.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class EvoDeco16BPto11_PartVariableRules : EvoDeco_PartValidationRules
    {

        public EvoDeco16BPto11_PartVariableRules(IDictionary<int, double> _MachineVariables)
            : base(_MachineVariables)
        {
        }

        /// <summary>
        /// The lists below are not sorted by value, and each keeps the order written here.
        /// ForcedPass (8) and IntermedWheel (9) come before Torsiometric (2), and the mechanized
        /// modes come before NotActivated (0).
        /// </summary>
        protected override void InitAllowedValues()
        {
            // This runs before the assignments below, so each of them replaces the base list for
            // its key.
            base.InitAllowedValues();

            //DriveUnit
            m_AllowedValues["DRIVEUNIT"] = new List<PartVariableAllowedValue>()
            {
                new PartVariableAllowedValue("DoNotUse", 0),
                new PartVariableAllowedValue("UseAlone", 1),
                new PartVariableAllowedValue("EN_I", 2),
                new PartVariableAllowedValue("DR_RI", 3),
                new PartVariableAllowedValue("OP_RI", 4)
            };


            //UnwinderType
            m_AllowedValues["UNWINDERTYPE"] = new List<PartVariableAllowedValue>()
            {
                new PartVariableAllowedValue("DoNotUsed", 0),
                new PartVariableAllowedValue("InchTwister", 1),
                new PartVariableAllowedValue("ForcedPass", 8),
                new PartVariableAllowedValue("IntermedWheel", 9),
                new PartVariableAllowedValue("Torsiometric", 2)
            };


            //Deinterleaving mode
            m_AllowedValues["DEINTERLEAVINGMODE"] = new List<PartVariableAllowedValue>()
            {
                new PartVariableAllowedValue("Mechanized", 2),
                new PartVariableAllowedValue("DeinterleavingMechanized", 3),
                new PartVariableAllowedValue("NotActivated", 0),
                new PartVariableAllowedValue("Simple", 1)
            };
        }

        protected override void InitValidationRules()
        {
            //Call to Super() will add the generic validation rules then new validation rules needed for this plugins
            //should be added after
            base.InitValidationRules();
        }

        /// <summary>
        /// Activation, unit and category-activation rules come unchanged from the base setup.
        /// </summary>
        protected override void InitActivationRules()
        {

            base.InitActivationRules();
        }

        protected override void InitUnitRules()
        {
            base.InitUnitRules();
        }

        protected override void InitCategoryActivationRules()
        {
            base.InitCategoryActivationRules();
        }

        protected override void InitImageRules()
        {
            base.InitImageRules();

            // These three entries are added after the base image rules, and their keys differ from
            // those the 10Pto10 variant adds.
            m_ImageRules.Add(1020, "PARTVARIABLE_PART_7");
            m_ImageRules.Add(1024, "PARTVARIABLE_PART_16");
            m_ImageRules.Add(1028, "PARTVARIABLE_PART_4");
        }
    }
}
