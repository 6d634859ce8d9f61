/*
 * Checks macro variables read from G before a cycle runs, and reports any that are uninitialized
 * or out of range through ThrowException, with a message built by M.RMC. VariableInitializationCut
 * acts only when #353 is 0, and each variable it checks must hold a value.
 * VariableInitializationDwell checks only the variables that hold a value and skips the rest.
 * Lower limits come from M.A parameters, while the allowed codes and the workpiece range are fixed
 * in the code.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G900_C1_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Validates, in a fixed order, the variables that cut mode needs. For a missing value it
        /// sends the readable variable name, and for an out-of-range value it sends the value's
        /// text.
        /// </summary>
        protected void VariableInitializationCut()
        {
            double? OS_353_ =
                G["#353"];    // program mode

            // A null #353 compares unequal to 0, so the whole check is skipped when program mode
            // is unset.
            if (OS_353_ == 0)  // program mode cut
            {
                // Dwell for cut
                double? OR_143_ = G["#143"];
                // A missing dwell value is reported by its descriptive name, because there is no
                // number to show.
                if (OR_143_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Dwell for cut"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // The value must be above zero and below 1010_PAR1 to be rejected, so 0 always
                    // passes. For example, if 1010_PAR1 were 0.1, then 0.05 is rejected while 0
                    // and 0.2 pass. Using & instead of && evaluates both sides, which changes
                    // nothing here because both are plain comparisons.
                    if (OR_143_ < M.A("1010_PAR1") & OR_143_ > 0)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_MINOR_THAN_NAME", OR_143_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }
                // Return phase feedrate
                double? OR_119_ = G["#119"];
                if (OR_119_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Return phase feedrate"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // Here the limit is inclusive: a value equal to 1011_PAR2 is also rejected,
                    // unlike the strict < used for the other lower limits.
                    if (OR_119_ <= M.A("1011_PAR2") & OR_119_ > 0)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_MINOR_THAN_NAME", OR_119_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }
                // Rake in revolution
                double? OR_120_ = G["#120"];
                if (OR_120_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Rake in revolution"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // Follows the same pattern as the dwell check, with 1012_PAR3 as the limit and
                    // 0 exempt.
                    if (OR_120_ < M.A("1012_PAR3") & OR_120_ > 0)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_MINOR_THAN_NAME", OR_120_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }
                // Rake in percentage
                double? OR_121_ = G["#121"];
                if (OR_121_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Rake in percentage"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // This is a two-sided range: negatives fail, and values above 1013_PAR4 fail.
                    // Both 0 and exactly 1013_PAR4 are accepted, so a limit of 100 would allow 0
                    // through 100.
                    if (OR_121_ > M.A("1013_PAR4") | OR_121_ < 0)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_OUT_OF_RANGE_NAME", OR_121_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }
                // Decollation grooving condition
                double? OR_142_ = G["#142"];
                if (OR_142_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Decollation grooving condition"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // Only the codes 0, 1 and 2 are accepted. A fractional value such as 1.5
                    // differs from all three, so it is reported as out of range.
                    if (OR_142_ != 0 & OR_142_ != 1 & OR_142_ != 2)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_OUT_OF_RANGE_NAME", OR_142_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }

                // Decollation grooving mode
                double? OR_144_ = G["#144"];
                if (OR_144_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Decollation grooving mode"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // Accepts only 0 or 1.
                    if (OR_144_ != 0 & OR_144_ != 1)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_OUT_OF_RANGE_NAME", OR_144_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }
                // Number of workpiece
                double? OR_149_ = G["#149"];
                if (OR_149_ == null)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_NOT_INITIALIZED_NAME", "Number of workpiece"));
                    this.ThrowException("ISOAnalyzerExceptionVariableNotInitialized", param);
                }
                else
                {
                    // The number of workpieces must lie between 1 and 15, bounds included. A value
                    // such as 2.5 passes, because only the range is checked and not whether the
                    // number is whole.
                    if (OR_149_ < 1 | OR_149_ > 15)
                    {
                        List<object> param = new List<object>();
                        param.Add(M.RMC("VARIABLE_OUT_OF_RANGE_NAME", OR_149_.ToString()));
                        this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                    }
                }
                // Xin
                double? OR_109_ = G["#109"];
                // Yin
                double? OR_110_ = G["#110"];
                // Zin
                double? OR_111_ = G["#111"];
            }
        }
        /// <summary>
        /// Checks the same kinds of values without requiring them, so an unset variable raises
        /// nothing. #144 is compared here against 1010_PAR1, the limit that the cut method applies
        /// to #143.
        /// </summary>
        protected void
            VariableInitializationDwell()
        {
            double? OR_144_ = G["#144"];
            // A null value skips its check instead of being reported as uninitialized.
            if (OR_144_ != null)
            {
                // As in the cut method, zero is exempt, and only values between 0 and 1010_PAR1
                // (both excluded) are rejected.
                if (OR_144_ < M.A("1010_PAR1") & OR_144_ > 0)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_MINOR_THAN_NAME", OR_144_.ToString()));
                    this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                }
            }
            // Return phase feedrate
            double? OR_119_ = G["#119"];
            if (OR_119_ != null)
            {
                // This uses a strict <, so a value equal to 1011_PAR2 passes here, while the cut
                // method rejects it.
                if (OR_119_ < M.A("1011_PAR2") & OR_119_ > 0)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_MINOR_THAN_NAME", OR_119_.ToString()));
                    this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                }
            }

            // Rake in revolution
            double? OR_120_ = G["#120"];
            if (OR_120_ != null)
            {
                // Same rule as in the cut method: values in the range (0, 1012_PAR3) are rejected.
                if (OR_120_ < M.A("1012_PAR3") & OR_120_ > 0)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_MINOR_THAN_NAME", OR_120_.ToString()));
                    this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                }
            }

            // Rake in percentage
            double? OR_121_ = G["#121"];
            if (OR_121_ != null)
            {
                // Allows 0 through 1013_PAR4 inclusive and reports anything outside that range, as
                // the cut method does.
                if (OR_121_ > M.A("1013_PAR4") | OR_121_ < 0)
                {
                    List<object> param = new List<object>();
                    param.Add(M.RMC("VARIABLE_OUT_OF_RANGE_NAME", OR_121_.ToString()));
                    this.ThrowException("ISOAnalyzerExceptionVariableOut", param);
                }
            }
        }
    }
}
