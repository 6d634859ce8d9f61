/*
 * Adapts the EvoDeco part validation rules to one machine variant. The machine variable map goes
 * to the base class, and each Init override runs the base setup before adding anything of its own.
 * The allowed-value override sets the choice lists for drive unit, unwinder type and
 * deinterleaving mode. The image override adds four entries that map numeric keys to image
 * resource names. The validation, activation, unit and category-activation overrides add nothing.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class EvoDeco10Pto10_PartVariableRules : EvoDeco_PartValidationRules
    {

        /// <summary>
        /// The machine variable map is passed straight to the base constructor, and this class
        /// keeps no state of its own.
        /// </summary>
        public EvoDeco10Pto10_PartVariableRules(IDictionary<int, double> _MachineVariables)
            : base(_MachineVariables)
        {
        }

        protected override void InitAllowedValues()
        {
            // The base entries are built first, so each indexer assignment below replaces any list
            // the base stores under the same key and is not overwritten by it.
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
                new PartVariableAllowedValue("Torsiometric", 2)
            };


            //Deinterleaving mode
            m_AllowedValues["DEINTERLEAVINGMODE"] = new List<PartVariableAllowedValue>()
            {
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

            // These four entries are added after the base image rules, so they extend the set the
            // base builds.
            m_ImageRules.Add(615, "PARTVARIABLE_PART_7");
            m_ImageRules.Add(699, "PARTVARIABLE_PART_6");
            m_ImageRules.Add(783, "PARTVARIABLE_PART_5");
            m_ImageRules.Add(867, "PARTVARIABLE_PART_4");
        }
    }
}
