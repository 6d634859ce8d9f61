/*
 * Interprets the G800 variable-initialization function: after the common variables handled by the
 * base class, it sets the collet-length variable either from the optional ColletLengthOp parameter
 * or from the guide-bush length in the geometry data. Interprete returns a list holding one
 * InterpreterResult and writes the variable into the interpretation data instead of producing
 * action blocks. A second class registered under the same function name has no collet-length
 * parameter and uses the base class's interpretation.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using System.Collections;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart
{
    using CodeElement = ISIS.ISOAnalyzer.Data.Tokens.CodeElement;

    [Function(Name = "ISOAnalyzerG800_VariableInitializationPart",
        HelpIdent = "G800",
        ShortName = "ISOAnalyzerVariableInitializationPartFunctionShortName",
        Description = "ISOAnalyzerVariableInitializationPartFunctionDescription",
        IsVariableInitializationFunction = true
        )]
    public partial class VariableInitializationPart : VariableInitializationPartBase
    {
        public VariableInitializationPart()
        {
            // Created without a value; because the parameter is optional, leaving it empty sends
            // Interprete to the geometry fallback.
            this.ColletLengthOp = new FunctionParameter<double>(TranslationsBase.Current.GetTranslation(9074));
        }

        [FunctionParameter(Name = "ISOAnalyzerVariableInitializationPartColletLengthOpName",
            Description = "ISOAnalyzerVariableInitializationPartColletLengthOpDescription",
            IsOptional = true,
            UnitType = ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
            LineOrder = 7,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G800_H_ISO.png"
            )]
        public FunctionParameter<double> ColletLengthOp { get; set; }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var ret = new InterpreterResult();
            ret.SetFunctionCodeElement(this);
            ret.SetFileIdent(_InterpretationData.Idents);
            // The base-class variables are handled first, and any errors they raise go into the
            // same result.
            this.InterpreteCommonVariables(_InterpretationData, ret);

            if (IsParameterWithValue(this.ColletLengthOp))
            {
                // The absolute value is stored, so a programmed -12.5 becomes 12.5 and the sign is
                // ignored.
                VariableValue vColetLenght = new VariableValue(Symbols.ScVariables.ColetLenght, Math.Abs(this.GetFunctionParameterValue(this.ColletLengthOp, _InterpretationData, ret)), TranslationsBase.Current.GetTranslation(18881));
                _InterpretationData.SetVariable(vColetLenght, true);
            }
            else
            {
                // Without the parameter, the guide-bush length from the geometry is used, and 0.0
                // is passed to the lookup as its default.
                double bushLength = _InterpretationData.GetGeometryDimension(GeometryParameters.GeDiGuidBuslg, 0.0, false, false);
                VariableValue vColetLenght = new VariableValue(Symbols.ScVariables.ColetLenght, bushLength, TranslationsBase.Current.GetTranslation(18881));
                _InterpretationData.SetVariable(vColetLenght, true);
            }

            ret.AddExecution(_InterpretationData.Idents);
            var lstRet = new List<InterpreterResult>();
            lstRet.Add(ret);
            return lstRet;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var ret = new VariableInitializationPart();
            ret.SetFunctionCodeElement(_FunctionCodeElement);
            return ret;
        }
    }

    [Function(Name = "ISOAnalyzerG800_VariableInitializationPart",
    HelpIdent = "G800",
    ShortName = "ISOAnalyzerVariableInitializationPartFunctionShortName",
    Description = "ISOAnalyzerVariableInitializationPartFunctionDescription",
    IsVariableInitializationFunction = true
    )]
    public class VariableInitializationPartGuideBushForced : VariableInitializationPartBase
    {
        /// <summary>
        /// This class has no collet-length parameter and does not override Interprete, so it
        /// interprets through the base class alone.
        /// </summary>
        public VariableInitializationPartGuideBushForced() :
            base()
        { }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Returns this class, not VariableInitializationPart, bound to the given code element.
            var ret = new VariableInitializationPartGuideBushForced();
            ret.SetFunctionCodeElement(_FunctionCodeElement);
            return ret;
        }
    }
}
