/*
 * Validation and conversion helpers that macro functions in this class call before they emit
 * moves. Integer arguments are read by letter, range-checked, made absolute or given a default,
 * and problems are sent to ExceptionManager with a localized text and the offending letter or
 * value. Other helpers read the channel of the current spindle from CurrentMovements() to return
 * the compensation G code or spindle number, or to check axes. G40 runs a ToolCompensationOff
 * function, writes "G40" into the current ISO block when needed, and appends its results.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// This procedure allows the control argument
        /// </summary>
        /// <param name="Value">Value</param>
        /// <param name="Letter">Letter</param>
        /// <param name="Optional">Optional</param>
        /// <param name="Abso">Abso</param>
        /// <param name="DefaultValue">DefaultValue</param>
        /// <param name="MinimalValue">MinimalValue</param>
        /// <param name="MaximalValue">MaximalValue</param>
        protected void IntArgumentInitialyzer(ref int Value, string Letter = null, bool? Optional = false, bool? Abso = false, double? DefaultValue = null, double? MinimalValue = -9999999, double? MaximalValue = 9999999)
        {
            // Test if parameter are present
            if (Letter == null)
            {
                // A null letter is reported here, but the code below still goes on to
                // ParameterIsPresent with that null letter.
                ExceptionManager(I18n.GetText(LanguageItems.IDS_SIMPLEFUNC_MISSINGLETTER));
            }
            // When the letter is absent, Value is only written in the default branch, so the
            // caller's initial value survives an optional argument that has no default.
            if (ParameterIsPresent(Letter))
            {
                // Read value
                Value = ParameterValue<int>(Letter);

                // Test validity of arguments
                if (Value < MinimalValue || Value > MaximalValue)
                {
                    // Generate the exception
                    List<object> liValues = new List<object>();
                    // The message shows the letter joined to the value as read, for example "P-3",
                    // before any Abs is applied.
                    liValues.Add(String.Format("{0}{1}", Letter, Value));
                    ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_INCORRECTVALUE), liValues);
                }
                // Abs comes after the range check, so with MinimalValue 0 an input of -5 is
                // reported as out of range even when Abso is true. A null MinimalValue or
                // MaximalValue makes that side of the comparison false, so it is not checked.
                if (Abso == true)
                {
                    Value = Math.Abs(Value);
                }
            }
            else if (Optional == false)
            {
                // Only a required argument (Optional false) that is absent reaches here. A null
                // Optional fails both this test and the default test, so nothing is reported and
                // Value is kept.
                List<object> liValues = new List<object>();
                liValues.Add(Letter);
                ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_MISSINGARGUMENT), liValues);
            }
            else if (DefaultValue != null)
            {
                // The cast truncates toward zero: a default of 2.7 gives 2 and -2.7 gives -2. No
                // range check or Abs is applied to the default.
                Value = (int)DefaultValue.Value;
            }

        }
        /// <summary>
        /// This procedure is used to signal an incompatibility between arguments
        /// </summary>
        protected void IncompatibilityBetweenArguments(string _Letter1, string _Letter2, string _Letter3 = "", string _Letter4 = "", string _Letter5 = "")
        {
            // Each part is the letter followed by its value, read as a double and formatted with
            // the current culture, so the decimal separator follows the user's settings. For
            // example, X=10 and Y=2.5 give "X10 Y2.5" in an invariant-like culture.
            string liValues = _Letter1 + this.ParameterValue<double>(_Letter1).ToString(NumberFormatInfo.CurrentInfo) + " " + _Letter2 + this.ParameterValue<double>(_Letter2).ToString(NumberFormatInfo.CurrentInfo);
            // Si  il y a le troisième argument
            if (_Letter3 != "")
            {
                // The optional letters are nested, so a later letter is only added when every
                // earlier one is non-empty. Passing "" for _Letter3 drops _Letter4 and _Letter5
                // even if they are set.
                liValues += " " + _Letter3 + this.ParameterValue<double>(_Letter3).ToString(NumberFormatInfo.CurrentInfo);
                // Si  il y a le quatrième argument
                if (_Letter4 != "")
                {
                    liValues += " " + _Letter4 + this.ParameterValue<double>(_Letter4).ToString(NumberFormatInfo.CurrentInfo);
                    // Si il y a le cin quième argument
                    if (_Letter5 != "")
                    {
                        liValues += " " + _Letter5 + this.ParameterValue<double>(_Letter5).ToString(NumberFormatInfo.CurrentInfo);
                    }
                }
            }
            // The whole joined text is passed as a single value, so the localized message gets one
            // argument, not one per letter.
            List<object> _Values = new List<object>();
            _Values.Add(liValues);
            // Generate the exception
            ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_INCOMPATIBLEARGUMENTS), _Values);
        }
        /// <summary>
        /// This function calculate the lowest common multiple
        /// </summary>
        /// <param name="a">First number</param>
        /// <param name="b">Second number</param>
        /// <returns>The lowest common multiple</returns>
        protected int PPCM(int a, int b)
        {
            // A sauvegarder
            var x = a;
            // x and y keep the original steps while a and b climb through multiples of their own
            // number.
            var y = b;

            // The smaller running multiple is raised by its own step until both meet. For a=4,
            // b=6: a=8, then b=12, then a=12, so 12 is returned. When a equals b on entry, that
            // value is returned at once.
            while (a != b)
            {
                // Réduire la différence
                if (a > b) { b += y; } else if (a < b) { a += x; }
            }
            // For positive inputs the first common value reached is the smallest common multiple,
            // because each side only ever advances to its next multiple.
            return a;
        }
        /// <summary>
        /// To this function calls when a parameter control is required
        /// </summary>
        protected void CheckIfAnArgumentProgramming()
        {
            // Missing argument
            if (!ParameterIsPresent("X"))
            {
                // The nested tests form one chain: the error is reached only when none of the 25
                // letters X Y Z B P C H F J Q R I K D S L M N T U V W A E G is present. Any single
                // one of them is enough to pass, and the letter O is not among them.
                if (!ParameterIsPresent("Y"))
                {
                    if (!ParameterIsPresent("Z"))
                    {
                        if (!ParameterIsPresent("B"))
                        {
                            if (!ParameterIsPresent("P"))
                            {
                                if (!ParameterIsPresent("C"))
                                {
                                    if (!ParameterIsPresent("H"))
                                    {
                                        if (!ParameterIsPresent("F"))
                                        {
                                            if (!ParameterIsPresent("J"))
                                            {
                                                if (!ParameterIsPresent("Q"))
                                                {
                                                    if (!ParameterIsPresent("R"))
                                                    {
                                                        if (!ParameterIsPresent("I"))
                                                        {
                                                            if (!ParameterIsPresent("K"))
                                                            {
                                                                if (!ParameterIsPresent("D"))
                                                                {
                                                                    if (!ParameterIsPresent("S"))
                                                                    {
                                                                        if (!ParameterIsPresent("L"))
                                                                        {
                                                                            if (!ParameterIsPresent("M"))
                                                                            {
                                                                                if (!ParameterIsPresent("N"))
                                                                                {
                                                                                    if (!ParameterIsPresent("T"))
                                                                                    {
                                                                                        if (!ParameterIsPresent("U"))
                                                                                        {
                                                                                            if (!ParameterIsPresent("V"))
                                                                                            {
                                                                                                if (!ParameterIsPresent("W"))
                                                                                                {
                                                                                                    if (!ParameterIsPresent("A"))
                                                                                                    {
                                                                                                        if (!ParameterIsPresent("E"))
                                                                                                        {
                                                                                                            if (!ParameterIsPresent("G"))
                                                                                                            {
                                                                                                                // Reached only when the block carries none of the
                                                                                                                // listed letters, meaning the macro was called with
                                                                                                                // no argument at all.
                                                                                                                ExceptionManager(I18n.GetText(LanguageItems.IDS_SIMPLEFUNC_MISSINGPARAMETER));
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This function shall report the set choice of tool compensation mode
        /// </summary>
        /// <returns>The tool compensation mode</returns>
        protected int CurrentToolCompensation()
        {
            // The mode comes from the channel of the current spindle, so the answer follows
            // whichever spindle CurrentMovements() has selected.
            EnumToolCompensation iLocal = this.CurrentMovements().Channels.GetChannel(this.CurrentMovements().CurrentSpindle).ToolCompensationMode;
            var iPosition = 14;

            // Modes map to the matching ISO codes: None gives 40, Left gives 41 and Right gives
            // 42. The starting value 14 is only left in place on the default branch, after the
            // error report.
            switch (iLocal)
            {
                case EnumToolCompensation.None: iPosition = 40; break;
                case EnumToolCompensation.Left: iPosition = 41; break;
                case EnumToolCompensation.Right: iPosition = 42; break;
                // Any mode other than the three listed is reported as an incorrect value.
                default: ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_INCORRECTVALUE)); break;
            }

            return iPosition;
        }
        /// <summary>
        /// This function shall report the spindle number of the current material in the ISO machine
        /// </summary>
        /// <returns>The spindle number</returns>
        protected int CurrentMaterialSpindleISOMachine()
        {
            // The spindle number is taken from the channel of the current spindle, as in
            // CurrentToolCompensation.
            int iLocal = this.CurrentMovements().Channels.GetChannel(this.CurrentMovements().CurrentSpindle).SpindleNumberISOMachine;

            // If there is no set spindle number
            if (iLocal == 0) { iLocal = 1; }

            // Spindle number in ISO machine shall be limited between 1 and 2
            if (iLocal > 1) { if (iLocal > 2) { iLocal = 2; } }
            // If attribute is not set
            if ((iLocal != 1) && (iLocal != 2)) { ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_INCORRECTVALUE)); }

            // After the clamping above, 0 and 1 give 1, 2 gives 2, and any value above 2 gives 2.
            // Negative numbers are neither changed nor 1 or 2, so they reach the error report.
            return iLocal;
        }
        /// <summary>
        /// Returns value / 25.4 if machine in millimeter, value otherwise
        /// </summary>
        protected double ConditionalConversionToInch(double value)
        {
            // Only the mmGM_SS unit entry triggers the division. Every other unit entry returns
            // the value unchanged.
            if (this.CurrentMovements().ISOMachine.PaliendraUnitEntry == EnumPaliendraUnitInputs.mmGM_SS)
            {
                // 25.4 millimetres make one inch, so 50.8 becomes 2.0.
                value = value / 25.4;
            }
            return value;
        }
        /// <summary>
        /// This procedure controls the existence of the axis
        /// </summary>
        /// <param name="CheckAxisX">Check AxisX</param>
        /// <param name="CheckAxisY">Check AxisY</param>
        /// <param name="CheckAxisZ">Check AxisZ</param>
        /// <param name="CheckAxisC">Check AxisC</param>
        protected void CheckPresenceAxis(bool CheckAxisX = false, bool CheckAxisY = false, bool CheckAxisZ = false, bool CheckAxisC = false)
        {
            // Each requested axis is looked up independently on the current spindle, so several
            // missing axes can each be reported in one call. With all flags false, nothing is
            // checked.
            if (CheckAxisX == true)
            {
                // Axe X not defined
                if (this.CurrentMovements().GetAxisPerDirection(this.CurrentMovements().CurrentSpindle, EnumAxisDirection.DirectionX) == null)
                {
                    List<object> liValues = new List<object>();
                    liValues.Add("X");
                    ExceptionManager(I18n.GetText(LanguageItems.IDS_AXIS_NOT_DEFINED), liValues);
                }
            }

            if (CheckAxisY == true)
            {
                // Axe Y not defined
                if (this.CurrentMovements().GetAxisPerDirection(this.CurrentMovements().CurrentSpindle, EnumAxisDirection.DirectionY) == null)
                {
                    List<object> liValues = new List<object>();
                    liValues.Add("Y");
                    ExceptionManager(I18n.GetText(LanguageItems.IDS_AXIS_NOT_DEFINED), liValues);
                }
            }

            if (CheckAxisZ == true)
            {
                // Axe Z not defined
                if (this.CurrentMovements().GetAxisPerDirection(this.CurrentMovements().CurrentSpindle, EnumAxisDirection.DirectionZ) == null)
                {
                    List<object> liValues = new List<object>();
                    liValues.Add("Z");
                    ExceptionManager(I18n.GetText(LanguageItems.IDS_AXIS_NOT_DEFINED), liValues);

                }
            }
            if (CheckAxisC == true)
            {
                // Axe C not defined
                if (this.CurrentMovements().GetAxisPerDirection(this.CurrentMovements().CurrentSpindle, EnumAxisDirection.DirectionC) == null)
                {
                    List<object> liValues = new List<object>();
                    liValues.Add("C");
                    ExceptionManager(I18n.GetText(LanguageItems.IDS_AXIS_NOT_DEFINED), liValues);
                }
            }
        }
        /// <summary>
        /// This function removes the tool compensation
        /// </summary>
        protected void G40()
        {
            // Canceling the tool compensation
            ToolCompensationOff objFunc = new ToolCompensationOff();
            // The compensation-off function is bound to the current operation before it is
            // executed against the movements below.
            objFunc.Initialyze(CurrentOperation());

            // Add an ISO block if necessary
            if (this.ForceISOBlock() == true)
            {
                // A new slot is added when this call does not share the block or a new block was
                // requested. Clearing m_NewISOBlock means a later call with m_SameBlock true
                // writes into the same last slot instead of adding one.
                if (m_SameBlock == false || m_NewISOBlock)
                {
                    this.CurrentISOBlock().Count ++;
                    m_NewISOBlock = false;
                }
                // The last slot of the current ISO block receives "G40", which overwrites whatever
                // that slot held when no new slot was added above.
                this.CurrentISOBlock()[this.CurrentISOBlock().Count - 1] = "G40";
            }

            // G40 Execution
            IEnumerable<InterpreterResult> indexable = objFunc.Execute(this.CurrentMovements());

            // Ajout des résultats
            var tomp = indexable as IList<InterpreterResult> ?? indexable.ToList();
            // The results are used as they are when Execute already returned a list, and otherwise
            // copied once with ToList, so the sequence is enumerated only once before it is
            // appended.
            this.AddToResultList(tomp);
        }
    }
}
