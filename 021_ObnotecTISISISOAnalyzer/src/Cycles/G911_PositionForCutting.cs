/*
 * Declares the G911 macro, which moves the tool along Z to a target derived from the part frame.
 * If F is given, the move is a linear feed at F; if not, it is a rapid move. The Z target comes
 * from nested translation lookups on the part frame. The feedrate is read after ConvertedDistance
 * switches to the technology area and before it switches back to the system area. Both branches
 * end with CompleteMove.
 */
using System;
using static System.Math;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using ISA = Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(LineOrder = 1,
     KeyName = "F",
     ParameterName = "Feedrate",
     Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G911_F_PTO.png",
     Description = "ISOAnalyzerPositionCuttingPositionFeedRateDescription",
     DefaultText = "G0",
     UnitType = ISA.EnumUnitType.Time,
     IsOptional = true,
     ParameterType = typeof(Int32),
     Name = "ISOAnalyzerG911_PositionForCuttingFeedrateName")]
    [Function(HelpIdent = "G911",
    Name = "ISOAnalyzerG911_PositionForCutting")]
    public partial class G911_PositionForCutting : MacroFunctionBase
    {
        /// <summary>
        /// Holds F. On a fresh instance it starts at zero and is passed to GetIntegerParameter as
        /// the second argument.
        /// </summary>
        private int m_Feedrate;

        public G911_PositionForCutting() : base()            
        {
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new G911_PositionForCutting();
            result.CopyParametersFromCodeElement(_FunctionCodeElement);
            return result;
        }

        protected override void InterpreteFunction()
        {
            double dSystemC = GetMatchingTranslationValue(GetPartFrame(this), SystemVariables.Vpieza_C, SystemVariables.Vpieza_Z, UsingStockBackgarde, UsingPart);
            // The fallback is itself a lookup of Vpieza_Z with Vpieza_C as its fallback, the
            // reverse of the pairing above. The outer lookup is chosen by the P4/P5 axis flags.
            double dSystemZ = GetMatchingTranslationValue(GetPartFrame(this), SystemVariables.Vpieza_Z, GetMatchingTranslationValue(GetPartFrame(this), SystemVariables.Vpieza_Z, SystemVariables.Vpieza_C, UsingStockBackgarde, UsingPart), UsingP4Axis, UsingP5Axis);
            ConvertedDistance(TechnologyArea);
            m_Feedrate = GetIntegerParameter(ProgramVariableParameters.Feedrate, m_Feedrate);
            ConvertedDistance(SystemArea);            
            if (ExistsParameter(this, ProgramVariableParameters.Feedrate))
            {
                // VelCambio is set before the feed move and VelPieza after it, so the two settings
                // bracket the G1 at F.
                SetVariableValue(this, ProgramVariableParameters.VelCambio);
                SetLinearInterpolation(this);
                // The target is the negated sum of both lookups. For example, C 10 and Z 5 give
                // -15, the same value the rapid branch computes.
                double? dpPositionZ = -(dSystemC + dSystemZ);
                double? dpFeedrate = m_Feedrate;
                int? iToolNumber = GetToolNumber(this);
                int? iToolCorrection = GetToolCorrection(this);
                G1(null, null, dpPositionZ,
                null, null, null, null, null, null, null, null,
                dpFeedrate,
                iToolNumber, iToolCorrection, null);

                SetVariableValue(this, ProgramVarible2.VelPieza);
            }
            else
            {
                double? dpPositionZ = -(dSystemC + dSystemZ);
                int? iToolNumber = GetToolNumber(this);
                int? iToolCorrection = GetToolCorrection(this);
                // No feedrate is passed here, which fits the attribute's G0 default text for F.
                EmitRapidMove(null, null, dpPositionZ,
                null, null, null, null, null, null, null, null,
                iToolNumber, iToolCorrection, null);
            }
            CompleteMove();
        }
    }
}
