/*
 * Declares the G901 macro, which takes one required integer parameter A and passes its value to
 * AdjustableGuideSupport when interpreted. CreateInstance builds a fresh instance for each parsed
 * code element and copies that element's parameters into it, so interpretation reads the values of
 * its own occurrence.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using ISA = Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(HelpIdent = "G901",
    Name = "ISOAnalyzerG901_ManagementAjustableGuideBush")]
    [MacroParameters(LineOrder = 1,
       KeyName = "A",
       ParameterName = "GuidebushState",
       Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G901_A_ALL.png",
       Description = "ISOAnalyzerManagementAjustableGuideBushAdjustTypeDescription",
       UnitType = ISA.EnumUnitType.None,
       IsOptional = false,
       ParameterType = typeof(Int32),
       Name = "ISOAnalyzerManagementAjustableGuideBushGuidebushStateName")]
    public class G901_ManagementAjustableGuideBush : MacroFunctionBase
    {
        public G901_ManagementAjustableGuideBush() : base()
        {
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new G901_ManagementAjustableGuideBush();
            // A is later read through this instance, so the parameters have to be copied before
            // InterpreteFunction runs.
            result.CopyParametersFromCodeElement(_FunctionCodeElement);
            return result;
        }

        protected override void InterpreteFunction()
        {
            // Reads A as an integer, with the variable's current value given as the second
            // argument, and hands the result unchanged to AdjustableGuideSupport.
            int value = GetIntegerParameter(ProgramVariable.A, GetVariableValue(this, ProgramVariable.A));
            AdjustableGuideSupport(this, value);
        }
    }
}
