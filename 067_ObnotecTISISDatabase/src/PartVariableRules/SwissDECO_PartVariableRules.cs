/*
 * Supplies the part-variable rules for one machine family by filling the tables that
 * PartVariableRulesBase keeps: permitted values for several "$" part variables, one validation
 * rule, and a table of diagram images. Machine variables come in through the constructor and are
 * read when the rules are built. The $1284 rule is registered only when machine variable 5004
 * exists, and it captures that variable's value at that moment. Activation, unit and
 * category-activation rules are left empty.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using DelegateBinding;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class SwissDECO_PartVariableRules : PartVariableRulesBase
    {
        /// <summary>
        /// The dictionary maps machine variable numbers to their values and is handed to the base
        /// class, which exposes it as m_MachineVariables.
        /// </summary>
        public SwissDECO_PartVariableRules(IDictionary<int, double> _MachineVariables)
            : base(_MachineVariables)
        { }

        /// <summary>
        /// Each entry maps a part variable name to the only integer values it may take. Each value
        /// is paired with a resource key for its display text.
        /// </summary>
        protected override void InitAllowedValues()
        {
            //$1311 = 1, 3, 14
            m_AllowedValues.Add( "$1311", new List<PartVariableAllowedValue>()
            {
                new PartVariableAllowedValue(1,"Options.PartVariables.SelectedCapabilities.Value1"),
                new PartVariableAllowedValue(3,"Options.PartVariables.SelectedCapabilities.Value3"),
                new PartVariableAllowedValue(14,"Options.PartVariables.SelectedCapabilities.Value14")
            }
            );

            //$1573 = 1, 2, 3
            m_AllowedValues.Add("$1573", new List<PartVariableAllowedValue>()
            {
                 new PartVariableAllowedValue(1,"Options.PartVariables.ToleranceInterpretation.Value1"),
                 new PartVariableAllowedValue(2,"Options.PartVariables.ToleranceInterpretation.Value2"),
                 new PartVariableAllowedValue(3,"Options.PartVariables.ToleranceInterpretation.Value3")
            }
            );

            //$1771 = 1, 2, 3, 4
            m_AllowedValues.Add("$1771", new List<PartVariableAllowedValue>()
            {
                 new PartVariableAllowedValue(1,"Options.PartVariables.RapidFeedrateOption.Value1"),
                 new PartVariableAllowedValue(2,"Options.PartVariables.RapidFeedrateOption.Value2"),
                 new PartVariableAllowedValue(3,"Options.PartVariables.RapidFeedrateOption.Value3"),
                 new PartVariableAllowedValue(4,"Options.PartVariables.RapidFeedrateOption.Value4")
            }
            );

            //$2512 =1 o 2
            m_AllowedValues.Add("$2512", new List<PartVariableAllowedValue>()
            {
                 new PartVariableAllowedValue(1,"Options.PartVariables.GlobalCoordinateSystem.Value1"),
                 new PartVariableAllowedValue(2,"Options.PartVariables.GlobalCoordinateSystem.Value2")

            }
            );

            //$2513 =1 o 2
            m_AllowedValues.Add("$2513", new List<PartVariableAllowedValue>()
            {
                new PartVariableAllowedValue(1,"Options.PartVariables.HorizontalCoordinateSystem.Value1"),
                new PartVariableAllowedValue(2,"Options.PartVariables.HorizontalCoordinateSystem.Value2")
            });

            //$2904 =1, 3,5, 7, 8, 11, 15, 116, 117, 131, 133
            m_AllowedValues.Add("$2904", new List<PartVariableAllowedValue>()
            {
                new PartVariableAllowedValue(1,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value1"),
                new PartVariableAllowedValue(3,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value3"),
                new PartVariableAllowedValue(5,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value5"),
                new PartVariableAllowedValue(7,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value7"),
                new PartVariableAllowedValue(8,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value8"),
                new PartVariableAllowedValue(11,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value11"),
                new PartVariableAllowedValue(15,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value15"),
                new PartVariableAllowedValue(116,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value116"),
                new PartVariableAllowedValue(117,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value117"),
                new PartVariableAllowedValue(131,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value131"),
                new PartVariableAllowedValue(133,"Options.PartVariables.ChipBreakingMaskFunctionMode.Value133")
            }
            );
        }

        protected override void InitValidationRules()
        {
            // Without machine variable 5004, no validation rule for $1284 is added here.
            if (m_MachineVariables.ContainsKey(5004))
            {
                //$1284 >= 0.5 and <= Ashaft_min
                double stockMaterialMargin = m_MachineVariables[5004];
                // The rule receives the entered value and the other part variable values. It
                // returns null when the value is accepted, and otherwise a localized message.
                m_ValidationRules.Add("$1284", new PartVariableValidationRule((value, mainvariables) =>
                {
                    // With a margin of 3.0, a value of 0.4 or 3.5 returns the message, while 2.0
                    // goes on to the unit checks.
                    if (value < 0.5 || value > stockMaterialMargin)
                        return WPFMultilanguage.StaticLoadString("ValidationMessages.PartVariables.ValidationRuleMessage2");

                    // FirstOrDefault gives null when no value has that ID, so every later use
                    // checks both units for null.
                    PartVariableValue cutOffUnit = mainvariables.FirstOrDefault(x => x.PartVariable.ID == 2087);
                    PartVariableValue turningUnit = mainvariables.FirstOrDefault(x => x.PartVariable.ID == 2086);
                    // This branch needs a cut-off unit whose value differs from a stored constant,
                    // plus a value above a stored threshold. Once it is entered, its result is
                    // final, so the check further down is never reached for these inputs.
                    if (cutOffUnit != null && cutOffUnit.Value != EmbeddedBlob.ReadInt32(15352) && value > EmbeddedBlob.ReadInt32(15356))
                    {
                        // When the turning unit is missing, this branch accepts the value.
                        if (turningUnit != null)
                        {
                            // Either condition is enough: a value at or below one stored
                            // threshold, or a value above another threshold when the turning unit
                            // equals a stored constant.
                            if (value <= EmbeddedBlob.ReadInt32(15360)
                                || (value > EmbeddedBlob.ReadInt32(15368) && turningUnit.Value == EmbeddedBlob.ReadInt32(15372)))
                            {
                                return WPFMultilanguage.StaticLoadString(EmbeddedStrings.ReadString(26966));
                            }
                            // This is checked only after the previous test passed, so the earlier
                            // message takes precedence.
                            if (turningUnit.Value != EmbeddedBlob.ReadInt32(15380) && value > EmbeddedBlob.ReadInt32(15384))
                            {
                                return WPFMultilanguage.StaticLoadString(EmbeddedStrings.ReadString(27019));
                            }
                        }
                        // All other cases in this branch are accepted.
                        return null;
                    }
                    // Both units must be present, and the value must exceed two stored thresholds,
                    // for this message to be returned.
                    if (cutOffUnit != null && cutOffUnit.Value == EmbeddedBlob.ReadInt32(15392) && value > EmbeddedBlob.ReadInt32(15396)
                        && turningUnit != null && turningUnit.Value != EmbeddedBlob.ReadInt32(15400) && value > EmbeddedBlob.ReadInt32(15404))
                    {
                        return WPFMultilanguage.StaticLoadString(EmbeddedStrings.ReadString(27106));
                    }
                    // Values that pass the range check and match neither unit condition are
                    // accepted.
                    return null;
                }));
            }
        }

        /// <summary>
        /// These three rule kinds have no entries for this machine family.
        /// </summary>
        protected override void InitActivationRules() { }
        protected override void InitUnitRules() { }
        protected override void InitCategoryActivationRules() { }

        /// <summary>
        /// Maps five integer keys, spaced 24 apart, to diagram image file names.
        /// </summary>
        protected override void InitImageRules()
        {
            m_ImageRules.Add(1, "DIAG_1.png");
            m_ImageRules.Add(25, "DIAG_2.png");
            m_ImageRules.Add(49, "DIAG_3.png");
            m_ImageRules.Add(73, "DIAG_4.png");
            m_ImageRules.Add(97, "DIAG_5.png");
        }
    }
}
