/*
 * Turns a G977 pecking-drill call into a series of linear, rapid and dwell moves along one axis, Z
 * or X. Interprete first checks the three required parameters, then reads the optional ones with
 * defaults, partly scaled by the machine kind. It emits approach moves, then a loop of drilling
 * passes, each followed by a retract, until the end position is reached. The moves come from
 * NormalLinearMove, RapidMoveFunction and PauseFunctionIsoC. Their action blocks are copied into a
 * single InterpreterResult, which is returned as the only element of the result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    [Function(HelpIdent = "G977", Name = "ISOAnalyzerG977_Pecking")]
    public partial class Pecking : SimpleFunction
    {
        /// <summary>
        /// Backing fields for the fifteen parameter properties; each property only reads and writes
        /// its field.
        /// </summary>
        private FunctionParameter<double> _drillDiameter;
        private FunctionParameter<double> _startDrilling;
        private FunctionParameter<double> _endDrilling;
        private FunctionParameter<double> _deburringLength;
        private FunctionParameter<double> _rapidApproachLength;
        private FunctionParameter<int> _numberDiameterFirstDrilling;
        private FunctionParameter<int> _numberDiameterSecondDrilling;
        private FunctionParameter<int> _progressivePasses;
        private FunctionParameter<double> _drillingFeed;
        private FunctionParameter<double> _peakHeight;
        private FunctionParameter<double> _centeringFeed;
        private FunctionParameter<double> _retractingFeed;
        private FunctionParameter<int> _drillDirection;
        private FunctionParameter<double> _drillingEndDwell;
        private FunctionParameter<double> _returningFeed;

        /// <summary>
        /// Binds each parameter to its own address letter of the call, so a word such as A10 fills
        /// DrillDiameter.
        /// </summary>
        public Pecking()
        {
            DrillDiameter = new FunctionParameter<double>(Data.ISOLanguageBase.A);
            StartDrilling = new FunctionParameter<double>(Data.ISOLanguageBase.B);
            EndDrilling = new FunctionParameter<double>(Data.ISOLanguageBase.C);
            DeburringLength = new FunctionParameter<double>(Data.ISOLanguageBase.D);
            RapidApproachLength = new FunctionParameter<double>(Data.ISOLanguageBase.E);
            NumberDiameterFirstDrilling = new FunctionParameter<int>(Data.ISOLanguageBase.F);
            NumberDiameterSecondDrilling = new FunctionParameter<int>(Data.ISOLanguageBase.H);
            ProgressivePasses = new FunctionParameter<int>(Data.ISOLanguageBase.J);
            DrillingFeed = new FunctionParameter<double>(Data.ISOLanguageBase.K);
            PeakHeight = new FunctionParameter<double>(Data.ISOLanguageBase.M);
            CenteringFeed = new FunctionParameter<double>(Data.ISOLanguageBase.Q);
            RetractingFeed = new FunctionParameter<double>(Data.ISOLanguageBase.R);
            DrillDirection = new FunctionParameter<int>(Data.ISOLanguageBase.S);
            DrillingEndDwell = new FunctionParameter<double>(Data.ISOLanguageBase.T);
            ReturningFeed = new FunctionParameter<double>(Data.ISOLanguageBase.U);
        }

        #region Function Parameters
        /// <summary>
        /// The first three parameters carry no IsOptional flag, which matches the required check at
        /// the start of Interprete.
        /// </summary>
        [FunctionParameterAttribute(LineOrder = 1, Description = "ISOAnalyzerPeckingDrillDiameterDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_A_ISO.png", UnitType = EnumUnitType.Length, Name = "ISOAnalyzerPeckingDrillDiameterName")]
        public FunctionParameter<double> DrillDiameter { get => _drillDiameter; set => _drillDiameter = value; }

        [FunctionParameterAttribute(LineOrder = 2, Description = "ISOAnalyzerPeckingStartDrillingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_B_ISO.png", UnitType = EnumUnitType.Length, Name = "ISOAnalyzerPeckingStartDrillingName")]
        public FunctionParameter<double> StartDrilling { get => _startDrilling; set => _startDrilling = value; }

        [FunctionParameterAttribute(LineOrder = 3, Description = "ISOAnalyzerPeckingEndDrillingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_C_ISO.png", UnitType = EnumUnitType.Length, Name = "ISOAnalyzerPeckingEndDrillingName")]
        public FunctionParameter<double> EndDrilling { get => _endDrilling; set => _endDrilling = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingDeburringLengthDescription", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_D_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPeckingDeburringLengthName")]
        public FunctionParameter<double> DeburringLength { get => _deburringLength; set => _deburringLength = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingRapidApproachLengthDescription", LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_E_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPeckingRapidApproachLengthName")]
        public FunctionParameter<double> RapidApproachLength { get => _rapidApproachLength; set => _rapidApproachLength = value; }

        [FunctionParameterAttribute(LineOrder = 6, Description = "ISOAnalyzerPeckingNDiameterFirstDrillingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_F_ISO.png", IsOptional = true, Name = "ISOAnalyzerPeckingNDiameterFirstDrillingName")]
        public FunctionParameter<int> NumberDiameterFirstDrilling { get => _numberDiameterFirstDrilling; set => _numberDiameterFirstDrilling = value; }

        [FunctionParameterAttribute(LineOrder = 7, Description = "ISOAnalyzerPeckingNDiameterSecondDrillingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_H_ISO.png", IsOptional = true, Name = "ISOAnalyzerPeckingNDiameterSecondDrillingName")]
        public FunctionParameter<int> NumberDiameterSecondDrilling { get => _numberDiameterSecondDrilling; set => _numberDiameterSecondDrilling = value; }

        [FunctionParameterAttribute(LineOrder = 8, Description = "ISOAnalyzerPeckingProgressivePassesDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_J_ISO.png", IsOptional = true, Name = "ISOAnalyzerPeckingProgressivePassesName")]
        public FunctionParameter<int> ProgressivePasses { get => _progressivePasses; set => _progressivePasses = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingDrillingFeedDescription", LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_K_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerPeckingDrillingFeedName")]
        public FunctionParameter<double> DrillingFeed { get => _drillingFeed; set => _drillingFeed = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingPeakHeightDescription", LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_M_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPeckingPeakHeightName")]
        public FunctionParameter<double> PeakHeight { get => _peakHeight; set => _peakHeight = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingCenteringFeedDescription", LineOrder = 11, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_Q_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerPeckingCenteringFeedName")]
        public FunctionParameter<double> CenteringFeed { get => _centeringFeed; set => _centeringFeed = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingRetractingFeedDescription", LineOrder = 12, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_R_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerPeckingRetractingFeedName")]
        public FunctionParameter<double> RetractingFeed { get => _retractingFeed; set => _retractingFeed = value; }

        [FunctionParameterAttribute(LineOrder = 13, Description = "ISOAnalyzerPeckingDrillDirectionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_S_ISO.png", IsOptional = true, Name = "ISOAnalyzerPeckingDrillDirectionName")]
        public FunctionParameter<int> DrillDirection { get => _drillDirection; set => _drillDirection = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingDrillingEndDwellDescription", LineOrder = 14, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_T_ISO.png", UnitType = EnumUnitType.Time, IsOptional = true, Name = "ISOAnalyzerPeckingDrillingEndDwellName")]
        public FunctionParameter<double> DrillingEndDwell { get => _drillingEndDwell; set => _drillingEndDwell = value; }

        [FunctionParameterAttribute(Description = "ISOAnalyzerPeckingReturningFeedDescription", LineOrder = 15, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_U_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerPeckingReturningFeedName")]
        public FunctionParameter<double> ReturningFeed { get => _returningFeed; set => _returningFeed = value; }

        #endregion Function Parameters

        #region Implementation

        /// <summary>
        /// Builds the result in a fixed order: function, start state, moves, end state. The two
        /// error paths add the exception and the end state but no moves.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Divides several defaults below. At 0.000001 they are multiplied by a million; when
            // MachineKind is TORNO they are halved instead.
            double ositas = 0.000001;
            if (_InterpretationData.PartFileExchangeDatas.MachineKind == EnumMachineKinds.TORNO)
            {
                ositas = 2.0;
            }
            InterpreterResult ir = new InterpreterResult();
            ir.AddFunction(this);
            ir.AddRange(_InterpretationData.GetSLInterpretationStateProvider());
            // When any of the three required parameters is missing, a single exception is reported
            // against the whole call and nothing is moved.
            if (!IsParameterDefined(DrillDiameter) || !IsParameterDefined(StartDrilling) || !IsParameterDefined(EndDrilling))
            {
                List<object> Parametros=new List<object>();
                Parametros.Add("ISOAnalyzerPeckingNotValues");
                ir.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorInPecking", Parametros.ToArray())
                { CodeElement=this.CodeElement });
                ir.AddEndState(_InterpretationData.GetSLInterpretationStateProvider());
                List<InterpreterResult> lir = new List<InterpreterResult>();
                lir.Add(ir);
                return lir;
            }

            // Only the magnitude of the diameter is used; values under 0.000001, zero included,
            // are rejected with the letter A joined to the value, e.g. "A0".
            var DiametroBroca = Math.Abs(GetFunctionParameterValue(DrillDiameter, _InterpretationData, ir));
            if (DiametroBroca < 0.000001)
            {
                List<object> Parametros = new List<object>();
                Parametros.Add(Data.ISOLanguageBase.A + DiametroBroca.ToString());
                ir.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorInPecking", Parametros.ToArray())
                { CodeElement = DrillDiameter.CodeElement });
                ir.AddEndState(_InterpretationData.GetSLInterpretationStateProvider());
                List<InterpreterResult> lir = new List<InterpreterResult>();
                lir.Add(ir);
                return lir;
            }
            double T = GetFunctionParameterValue(StartDrilling, _InterpretationData, ir);
            double Z = GetFunctionParameterValue(EndDrilling, _InterpretationData, ir);
            // IA and IB are used below as distances added to T after scaling by IG16. With TORNO
            // their defaults are 8 / 2 = 4 and 1 / 2 = 0.5.
            var IA = !IsParameterDefined(CenteringFeed) ? 8.0 / ositas : Math.Abs(GetFunctionParameterValue(CenteringFeed, _InterpretationData, ir));
            var IB = !IsParameterDefined(RetractingFeed) ? 1.0 / ositas : Math.Abs(GetFunctionParameterValue(RetractingFeed, _InterpretationData, ir));
            // These three counts default to 3 and are taken as absolute values, so a negative
            // input behaves like its positive.
            int IC = !IsParameterDefined(NumberDiameterFirstDrilling) ? 3 : Math.Abs(GetFunctionParameterValue(NumberDiameterFirstDrilling, _InterpretationData, ir));
            int IH = !IsParameterDefined(NumberDiameterSecondDrilling) ? 3 : Math.Abs(GetFunctionParameterValue(NumberDiameterSecondDrilling, _InterpretationData, ir));
            int ID = !IsParameterDefined(ProgressivePasses) ? 3 : Math.Abs(GetFunctionParameterValue(ProgressivePasses, _InterpretationData, ir));
            // IE becomes the feed of every drilling pass in the loop. For D = 10 with TORNO the
            // default is 0.707 * 10 / 2 = 3.535.
            double IE = !IsParameterDefined(DeburringLength) ? 0.707d * DiametroBroca / ositas : Math.Abs(GetFunctionParameterValue(DeburringLength, _InterpretationData, ir));
            // Default trace for D = 10 with TORNO: 1 / tan(59°) ≈ 0.6009, halved 0.3005, times 10
            // is 3.005, divided by 2 is about 1.502.
            double IF = !IsParameterDefined(RapidApproachLength) ? 1.0 / Math.Tan(59.0 / 180.0 * Math.PI) / 2.0 * DiametroBroca / ositas : Math.Abs(GetFunctionParameterValue(RapidApproachLength, _InterpretationData, ir));
            // IG is never negative, so only an explicit zero makes the two IG > 0 checks below
            // skip their feed moves.
            double IG = !IsParameterDefined(DrillingFeed) ? 1000.0d : Math.Abs(GetFunctionParameterValue(DrillingFeed, _InterpretationData, ir));
            if (IsParameterDefined(PeakHeight))
            {
                var IK = Math.Abs(GetFunctionParameterValue(PeakHeight, _InterpretationData, ir));
            }
            int IL = !IsParameterDefined(DrillDirection) ? 1 : Math.Abs(GetFunctionParameterValue(DrillDirection, _InterpretationData, ir));
            // IM is non-negative after Math.Abs; a zero dwell later skips the pause, and 500 is
            // used when the parameter is absent.
            double IM = !IsParameterDefined(DrillingEndDwell) ? 500.0d : Math.Abs(GetFunctionParameterValue(DrillingEndDwell, _InterpretationData, ir));
            double IN = !IsParameterDefined(ReturningFeed) ? 1000.0d : Math.Abs(GetFunctionParameterValue(ReturningFeed, _InterpretationData, ir));

            // IG16 scales every offset added to T. When T <= Z, T and Z are also multiplied by 16,
            // but T stays <= Z, so the pass loop below never runs. Example: T = 0, Z = 5 gives Z =
            // 80 and only the approach moves.
            int IG16 = 8;
            if (T <= Z)
            {
                IG16 = 16;
                T *= IG16; Z *= IG16;
            }
            // Dividing by 180/π turns T and Z from degrees to radians and doubles IG16, e.g. T =
            // 90 becomes about 1.5708 with IG16 = 16.
            if (IL == 2)
            {
                T /= 180.0 / Math.PI;
                Z /= 180.0 / Math.PI; IG16 = IG16 * 2;
            }
            // IJ and IP are the two depth lengths in units of the diameter, e.g. IC = 3, IH = 2
            // and D = 10 give 30 and 20.
            double IJ = IC * DiametroBroca;
            double IP = IH * DiametroBroca;
            double IQ = 0.0; double IR = 0.0;
            // IR is set so that IQ + IR equals IP - IJ. The loop therefore uses a depth of IJ +
            // (IP - IJ) * ID, and the ID value worked out here only shapes IQ. With IJ = 30, IP =
            // 20, D = 10: IO = round(20 / 10) = 2, ID is clamped to 2, then 1, then raised back to
            // 2. That gives IQ = -10 and IR = 0. When IJ < IP, both stay 0 and every pass uses IJ.
            if (IJ >= IP)
            {
                int IO = (int)Math.Round((IJ - DiametroBroca) / (IJ - IP));
                if (ID > IO) ID = IO;
                --ID;
                if (ID < 2) ID = 2;
                IQ = DiametroBroca - IJ - (IP - IJ) * ID / (ID * ID - ID);
                IR = IP - IJ - IQ;
            }
            // IN cannot be negative here, so this only replaces an explicitly given zero.
            if (IN <= 0.0)
            {
                IN = 1000.0d / ositas;
            }
            NormalLinearMove IJPF;
            RapidMoveFunction IJPI;
            // First feed move, to T plus the scaled IA offset, on X when IL is 2 and on Z
            // otherwise. For T = 100, IA = 4 and IG16 = 8 it goes to 132.
            var IJ01 = T + IA * IG16;
            if (IG > 0.0)
            {
                IJPF = new NormalLinearMove();
                IJPF.CodeElement = this.CodeElement;
                if (IL == 2)
                {
                    IJPF.Coordinates.Add(Data.ISOLanguageBase.X, new FunctionParameter<double>(Data.ISOLanguageBase.X, IJ01, null));
                }
                else
                {
                    IJPF.Coordinates.Add(Data.ISOLanguageBase.Z, new FunctionParameter<double>(Data.ISOLanguageBase.Z, IJ01, null));
                }
                IJPF.Feed = new FunctionParameter<double>(Data.ISOLanguageBase.F, IG, null);
                // Only the action blocks of each nested move's results are merged into ir; the
                // same pattern repeats for every move below.
                foreach (var ap in System.Linq.Enumerable.SelectMany(IJPF.GetProxyResult(_InterpretationData), mac => mac.ActionBlocks))
                {
                    ir.ActionBlocks.Add(ap);
                }
            }
            // A rapid move to T plus the scaled IB offset; for T = 100, IB = 0.5 and IG16 = 8 that
            // is 104. The last pass also retracts to this point.
            IJ01 = T + IB * IG16;
            IJPI = new RapidMoveFunction();
            IJPI.CodeElement = this.CodeElement;
            if (IL == 2)
            {
                IJPI.Coordinates.Add(Data.ISOLanguageBase.X, new FunctionParameter<double>(Data.ISOLanguageBase.X, IJ01, null));
            }
            else
            {
                IJPI.Coordinates.Add(Data.ISOLanguageBase.Z, new FunctionParameter<double>(Data.ISOLanguageBase.Z, IJ01, null));
            }
            foreach (var ap in System.Linq.Enumerable.SelectMany(IJPI.GetProxyResult(_InterpretationData), mac => mac.ActionBlocks))
            {
                ir.ActionBlocks.Add(ap);
            }
            if (IG > 0.0)
            {
                // A feed move past T by the scaled IF, e.g. 100 - 1.502 * 8 ≈ 87.98. It is emitted
                // only when IG is positive.
                IJ01 = T - IF * IG16;
                IJPF = new NormalLinearMove();
                IJPF.CodeElement = this.CodeElement;
                if (IL == 2)
                {
                    IJPF.Coordinates.Add(Data.ISOLanguageBase.X, new FunctionParameter<double>(Data.ISOLanguageBase.X, IJ01, null));
                }
                else
                {
                    IJPF.Coordinates.Add(Data.ISOLanguageBase.Z, new FunctionParameter<double>(Data.ISOLanguageBase.Z, IJ01, null));
                }
                IJPF.Feed = new FunctionParameter<double>(Data.ISOLanguageBase.F, IG, null);
                foreach (var ap in System.Linq.Enumerable.SelectMany(IJPF.GetProxyResult(_InterpretationData), mac => mac.ActionBlocks))
                {
                    ir.ActionBlocks.Add(ap);
                }
            }
            // The loop restarts at T and resets ID to 2, whatever value ID took in the IQ/IR
            // calculation above.
            IJ01 = T;
            ID = 2;
            // Holds the smallest depth used so far, starting at IJ but never below the drill
            // diameter. Pass depths can shrink from one pass to the next but never grow back.
            var RapidApproachLengthVariable = Math.Max(IJ, DiametroBroca);
            while (IJ01 > Z)
            {
                // With IQ = -10, IR = 0 and IJ = 30, ID = 2 gives 10 and ID = 4 gives -10, which
                // is raised to D = 10. So the trace T = 100, Z = 60 drills to 90, 80, 70 and
                // finally 60.
                var IPDECA = IQ * ID + IR * ID + IJ;
                var IPDECB = 0.0;
                if (IPDECA < DiametroBroca)
                {
                    IPDECA = DiametroBroca;
                }
                if (IPDECA < RapidApproachLengthVariable)
                {
                    RapidApproachLengthVariable = IPDECA;
                }
                else
                {
                    IPDECA = RapidApproachLengthVariable;
                }
                IJ01 -= IPDECA;
                // An intermediate pass gets a retract target IB scaled units back. The last pass
                // is clamped exactly to Z, and its IPDECB is the rapid positioning point.
                if (IJ01 > Z)
                {
                    IPDECB = IJ01 + IB * IG16;
                }
                else
                {
                    IJ01 = Z;
                    IPDECB = T + IB * IG16;
                }
                // Each pass feeds from the previous retract point straight to the new depth, at
                // feed IE.
                var IJPFH = new NormalLinearMove();
                IJPFH.CodeElement = this.CodeElement;
                if (IL == 2)
                {
                    // The drill target is the current position. The approach and retract targets
                    // add the scaled offset to positions on the same scale.
                    IJPFH.Coordinates.Add(Data.ISOLanguageBase.X, new FunctionParameter<double>(Data.ISOLanguageBase.X, IJ01, null));
                }
                else
                {
                    IJPFH.Coordinates.Add(Data.ISOLanguageBase.Z, new FunctionParameter<double>(Data.ISOLanguageBase.Z, IJ01, null));
                }
                IJPFH.Feed = new FunctionParameter<double>(Data.ISOLanguageBase.F, IE, null);
                foreach (var ap in System.Linq.Enumerable.SelectMany(IJPFH.GetProxyResult(_InterpretationData), mac => mac.ActionBlocks))
                {
                    ir.ActionBlocks.Add(ap);
                }
                // The dwell fires on the last pass, where IJ01 was set to Z exactly. It also fires
                // on a pass that stops less than 0.000001 above Z, which the loop then follows
                // with another pass.
                if (Math.Abs(IJ01 - Z) < 0.000001)
                {
                    if (Math.Abs(IM) > 0.0)
                    {
                        var pause = new PauseFunctionIsoC();
                        pause.CodeElement = this.CodeElement;
                        pause.Time = new FunctionParameter<double>(Data.ISOLanguageBase.X, IM, null);
                        foreach (var ap in System.Linq.Enumerable.SelectMany(pause.GetProxyResult(_InterpretationData), mac => mac.ActionBlocks))
                        {
                            ir.ActionBlocks.Add(ap);
                        }
                    }
                }
                // Always true at this point, since IJ01 is either still above Z or was clamped to
                // it, so every pass is followed by a retract at feed IN.
                if (IJ01 >= Z)
                {
                    IJPFH = new NormalLinearMove();
                    IJPFH.CodeElement = this.CodeElement;
                    if (IL == 2)
                    {
                        IJPFH.Coordinates.Add(Data.ISOLanguageBase.X, new FunctionParameter<double>(Data.ISOLanguageBase.X, IPDECB, null));
                    }
                    else
                    {
                        IJPFH.Coordinates.Add(Data.ISOLanguageBase.Z, new FunctionParameter<double>(Data.ISOLanguageBase.Z, IPDECB, null));
                    }
                    IJPFH.Feed = new FunctionParameter<double>(Data.ISOLanguageBase.F, IN, null);
                    foreach (var ap in System.Linq.Enumerable.SelectMany(IJPFH.GetProxyResult(_InterpretationData), mac => mac.ActionBlocks))
                    {
                        ir.ActionBlocks.Add(ap);
                    }
                    // ID grows by 2 per pass, and the depth falls by 2 * (IJ - IP) each time until
                    // it hits the diameter.
                    ID += 2;
                }
            }
            // The end state is added after all moves, mirroring the start state added before them.
            ir.AddEndState(_InterpretationData.GetSLInterpretationStateProvider());
            var IJP10 = new List<InterpreterResult>();
            IJP10.Add(ir);
            return IJP10;
        }

        /// <summary>
        /// Returns a fresh instance bound to the given code element, whose parameters start as the
        /// unfilled ones from the constructor.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            Pecking Fct = new Pecking();
            Fct.CodeElement = _FunctionCodeElement;
            return Fct;
        }
        #endregion Implementation
    }
}
