/*
 * Interprets a G945 back-spindle cleaning call for the CTGT variant. Keys A, B and C are copied
 * into fields, and companion codes are then chosen from those fields. When the type is Start, an
 * action of 0 or one stroke adds a single fixed companion number. A dwell action adds the
 * clockwise spindle direction, a fixed 4 and the duration scaled by 10000. Any other type or
 * action adds no companion.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "ActionForCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_B_PTO.png", Description = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningName")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "TypeOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_A_PTO.png", Description = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningName")]
    [Function(HelpIdent = "G945", PostProcessor = true, Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
    [MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "DurationOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_C_PTO.png", Description = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningDescription", DefaultText = "2", UnitType = EnumUnitType.Time, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningName")]
    public partial class G945_PP_CTGT_CleaningBackSpindleManagement : G945_PP_BASE_CleaningBackSpindleManagement
    {
        private int TypeOfCleaning;
        private int ActionForCleaning;
        private double DurationOfCleaning;

        public G945_PP_CTGT_CleaningBackSpindleManagement() : base() { }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G945_PP_CTGT_CleaningBackSpindleManagement newInstance = new G945_PP_CTGT_CleaningBackSpindleManagement();
            InitFunctionCodeElement(newInstance, _FunctionCodeElement);
            return newInstance;
        }

        // Parameters must be assigned before companions are chosen. With the calls reversed, the
        // choice would read the fields' default values of 0.
        protected override void InterpreteFunction()
        {
            InterpreteParameterATypeOfCleaning();
            InterpreteCompanionVariables();
        }

        private void InterpreteParameterATypeOfCleaning()
        {
            // All three keys are read here, including the optional C, even though the method name
            // mentions only A.
            AssignParameterValue(ref TypeOfCleaning, MacroDictionary.A, true, true, false);
            AssignParameterValue(ref ActionForCleaning, MacroDictionary.B, true, true, false);
            AssignParameterValue(ref DurationOfCleaning, MacroDictionary.C, true, true, false);
        }

        private void InterpreteCompanionVariables()
        {
            int spindleDirection = MacroE3_SpindleDirection.Clockwise;
            // The duration is scaled by 10000 and rounded with Math.Round's default to-even
            // midpoint rule. For example, 2 gives 20000, and 1.23456 gives 12345.6, which rounds
            // to 12346.
            int dwellOption = (int)Math.Round(DurationOfCleaning * 10000);

            if (IsAvailable(MacroDictionary.A))
            {
                if (TypeOfCleaning == MacroE9_BackSpindleCleningActionOption.Start)
                {
                    // An action of 0 is tested as a literal before the named stroke and dwell
                    // options; an action that matches none of the three adds nothing.
                    if (ActionForCleaning == 0)
                    {
                        SetCompanion(98, null);
                    }
                    else if (ActionForCleaning == MacroE9_CleaningOptionForBackSpindleCleaning.JustOneStroke)
                    {
                        SetCompanion(99, null);
                    }
                    else if (ActionForCleaning == MacroE9_CleaningOptionForBackSpindleCleaning.Dwell)
                    {
                        // Dwell passes three values: the spindle direction, the constant 4 and the
                        // scaled duration.
                        SetCompanion(spindleDirection, 4, dwellOption, null);
                    }
                }
            }
        }
    }
}
