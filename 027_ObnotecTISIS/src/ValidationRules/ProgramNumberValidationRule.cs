/*
 * Checks that a program number is an integer within a range that depends on the macro type bound
 * through MacroType. MACRO allows 1000 to 9999, SUBPROGRAM and every other type allows 1000 to
 * 8999. A null or non-integer value fails first, and an out-of-range number fails with a message
 * showing the range that applied.
 */
using System.Globalization;

using Obnotec.TISIS.Common;
using Obnotec.TISIS.MachineBackend.Data.Macro;

using System;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.ValidationRules
{
    public class ProgramNumberValidationRule : ValidationRule
    {
        /// <summary>
        /// The default range, used for subprograms and for any macro type the switch does not name.
        /// </summary>
        private const Int32 PROGRAM_NUMBER_MIN_DEFAULT = 1000;
        private const Int32 PROGRAM_NUMBER_MAX_DEFAULT = 8999;
        /// <summary>
        /// The wider range used only for MACRO; it shares the lower bound of 1000 but reaches 9999.
        /// </summary>
        private const Int32 PROGRAM_NUMBER_MIN_DBL = 1000;
        private const Int32 PROGRAM_NUMBER_MAX_DBL = 9999;

        private EnumDependency _MacroType;

        public ProgramNumberValidationRule()
            : base()
        {

        }

        public EnumDependency MacroType
        {
            get
            {
                return this._MacroType;
            }
            set
            {
                this._MacroType = value;
            }
        }

        public override ValidationResult Validate(object _Value, CultureInfo _CultureInfo)
        {
            if(_Value == null)
            {
                return new ValidationResult(false, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorNoValue);
            }

            Int32 ProgramNumber;
            // This overload parses an integer under the current culture, so text with decimals,
            // such as "1000.5", fails here.
            if(!(Int32.TryParse(_Value.ToString(), out ProgramNumber)))
            {
                return new ValidationResult(false, Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorNoNumber);
            }

            Int32 MinProgramNumber = PROGRAM_NUMBER_MIN_DEFAULT;
            Int32 MaxProgramNumber = PROGRAM_NUMBER_MAX_DEFAULT;

            // MacroType and its Value must be set and hold an EnumMacroType, because the wrapper
            // is read and cast without a check.
            EnumMacroType CurrentMacroType = (Obnotec.TISIS.MachineBackend.Data.Macro.EnumMacroType)this.MacroType.Value;
            // Macro types not listed keep the default range set just above.
            switch(CurrentMacroType)
            {
                case EnumMacroType.MACRO:
                    MinProgramNumber = PROGRAM_NUMBER_MIN_DBL;
                    MaxProgramNumber = PROGRAM_NUMBER_MAX_DBL;
                    break;
                case EnumMacroType.SUBPROGRAM:
                    MinProgramNumber = PROGRAM_NUMBER_MIN_DEFAULT;
                    MaxProgramNumber = PROGRAM_NUMBER_MAX_DEFAULT;
                    break;
            }

            // Both bounds are inclusive. For example, 9500 passes for MACRO but fails for
            // SUBPROGRAM, with 1000 and 8999 shown in the message.
            if(ProgramNumber < MinProgramNumber || ProgramNumber > MaxProgramNumber)
            {
                return new ValidationResult(false, String.Format(Obnotec.TISIS.Base.Properties.Resources.ValidationRuleErrorProgramNumberNoValid, MinProgramNumber, MaxProgramNumber));
            }

            return ValidationResult.ValidResult;
        }
    }
}
