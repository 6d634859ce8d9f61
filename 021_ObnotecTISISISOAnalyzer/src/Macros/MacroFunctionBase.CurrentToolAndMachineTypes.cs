/*
 * Reads machine-state variables and tool-table entries through the analyzer and turns them into
 * tool numbers, equipment types and geometry values for macro functions. A tool is codified as
 * cutter * Limit + corrector. Several methods split a raw tool variable back into cutter and
 * corrector, store both with SetCutterAndCorrector, and then pass the full value to a renumbering
 * helper. Methods that read CurrentProgram.Tools call GetCurrentRenumberingCutterAndCorrector
 * first, so the key they use matches the current tool. Machine-type checks choose between Evo and
 * Swiss settings, and AdjustGuidebush turns a guidebush state into spindle-speed and ratio limits.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    #region Macro Function Base
    /// <summary>
    ///  Base for the macro functions
    /// </summary>
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        #region Corrector cutter tool
        /// <summary>
        /// Correcto renumbering (Cutting)
        /// </summary>
        /// <returns>The tool</returns>
        protected int CorrectorCutterTool()
        {
            // Reads the work-part tooling variable at index 0. The cast to int truncates any
            // fractional part before the value is split into cutter and corrector.
            int Tool = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkPart.ToolingVariable, 0, false, true);
            // Floor division keeps the corrector in the range 0 to Limit - 1 for a positive Limit,
            // even for negative input. For example, with Limit 100, a tool of 1203 gives cutter 12
            // and corrector 3, and -1203 gives cutter -13 and corrector 97.
            int Cutter = (int)Math.Floor(Tool / (double)Limit);
            int Corrector = Tool - Cutter * Limit;
            SetCutterAndCorrector(Cutter, Corrector);
            // The renumbering helper receives the whole codified value, not the split parts. The
            // split only feeds the state set by SetCutterAndCorrector on the line above.
            return GetCorrectorWithUpdatedRenumbering(Convert.ToInt32(Tool));
        }
        #endregion

        #region Backspindle tool
        /// <summary>
        /// Backspindle tool that is to be rotate
        /// </summary>
        protected int BackspindleTool()
        {
            // The back spindle number is read first because it is the index used when reading the
            // back cutter variable on the next statement.
            double Spindle = this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkBack.BackSpindleNumberVariable, 0, false, true);
            int ToolTemp = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkBack.CutterVariable, Spindle, false, true);
            
            // The same floor split as in CorrectorCutterTool is applied to the back-spindle tool.
            int Cutter = (int)Math.Floor(ToolTemp / (double)Limit);
            int Corrector = ToolTemp - Cutter * Limit;

            SetCutterAndCorrector(Cutter, Corrector);

            // Uses the back-spindle renumbering helper. CorrectorBackspindleTool reads the same
            // inputs but passes them through corrector renumbering instead.
            return GetBackspindleToolWithUpdatedRenumbering(Convert.ToInt32(ToolTemp));
        }
        #endregion

        #region Backspindle corrector cutter tool
        /// <summary>
        /// Backspindle renumbering
        /// </summary>
        protected int CorrectorBackspindleTool()
        {
            // Inputs and the cutter/corrector split are the same as in BackspindleTool. Only the
            // final renumbering call differs.
            double Spindle = this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkBack.BackSpindleNumberVariable, 0, false, true);
            int Tool = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkBack.CutterVariable, Spindle, false, true);
            int Cutter = (int)Math.Floor(Tool / (double)Limit);
            int Corrector = Tool - Cutter * Limit;
            SetCutterAndCorrector(Cutter, Corrector);
            return GetCorrectorWithUpdatedRenumbering(Convert.ToInt32(Tool));
        }
        #endregion

        #region Barloader Obnotec evo type
        /// <summary>
        /// Provides the barloader type for the obnotec evo machine
        /// </summary>
        /// <returns>The barloader type</returns>
        protected int BarloaderObnotecType()
        {
            int BarloaderObnotecType = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkBack.BarloaderObnotecTypeVariable, 0, false, true);
            // The result defaults to the Type31 setting. Any raw value matching one of the four
            // listed type settings is collapsed to the Type38 setting. For example, a raw value
            // equal to BarloaderObnotecType32 returns BarloaderObnotecType38. An unrecognized raw
            // value returns the Type31 setting, so the method only ever yields one of those two
            // settings.
            int BarloaderObnotecTypeResult = Analyzer.ProgramValidationSettings.WorkBack.BarloaderObnotecType31;
            if ((BarloaderObnotecType == Analyzer.ProgramValidationSettings.WorkBack.BarloaderObnotecType31) ||
                (BarloaderObnotecType == Analyzer.ProgramValidationSettings.WorkBack.BarloaderObnotecType32) ||
                (BarloaderObnotecType == Analyzer.ProgramValidationSettings.WorkBack.BarloaderObnotecType37) ||
                (BarloaderObnotecType == Analyzer.ProgramValidationSettings.WorkBack.BarloaderObnotecType38))
            {
                BarloaderObnotecTypeResult = Analyzer.ProgramValidationSettings.WorkBack.BarloaderObnotecType38;
            }
            return BarloaderObnotecTypeResult;
        }
        #endregion

        #region Guidebush type
        /// <summary>
        /// Provides the guidebush type
        /// </summary>
        /// <returns>The guidebush type</returns>
        protected int GuidebushType()
        {
            // The raw guidebush variable is returned with no mapping; AdjustGuidebush interprets
            // the state values.
            int GuidebushType = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkPart.GuidebushVariable, 0, false, true);
            return GuidebushType;
        }
        #endregion

        #region Colletor type
        protected int ColletTypeOp()
        {
            int ColletTypeOp = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkPart.ColletOpCurrentTypeVariable, 0, false, true);
            return ColletTypeOp;
        }
        #endregion
        #region ColletTypeCOp
        protected int ColletTypeCOp()
        {
            // Reads from the back-work settings, while ColletTypeOp reads from the work-part
            // settings.
            int ColletTypeCOp = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.WorkBack.ColletCOpCurrentTypeVariable, 0, false, true);
            return ColletTypeCOp;
        }
        #endregion

        #region MachineEvoDECOType
        protected bool MachineEvoDECOType()
        {
            int DECOType = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.Machine.MachineEvoBasicModel.MachineType, 0, false, true);
            // Starts from the general IsDECOMachine flag. Only when the machine-type variable
            // equals one of the four Evo models is the result replaced by the Evo basic model's
            // flag.
            bool MachineEvoDECOType = Analyzer.ProgramValidationSettings.IsDECOMachine;
            if ((DECOType == Analyzer.ProgramValidationSettings.Machine.MachineEvoBasicModel.MachineES16) ||
                (DECOType == Analyzer.ProgramValidationSettings.Machine.MachineEvoBasicModel.MachineZH16) ||
                (DECOType == Analyzer.ProgramValidationSettings.Machine.MachineEvoBasicModel.MachineES32) ||
                (DECOType == Analyzer.ProgramValidationSettings.Machine.MachineEvoBasicModel.MachineZH32))
            {
                MachineEvoDECOType = Analyzer.ProgramValidationSettings.Machine.MachineEvoBasicModel.sIsDECOMachine;
            }
            return MachineEvoDECOType;
        }
        #endregion

        #region MachineSwissDECOType
        protected bool MachineSwissDECOType()
        {
            int DECOType = (int)this.Analyzer.GetVariableValue(Analyzer.
                ProgramValidationSettings.Machine.MachineValidation.MachineType, 0, false, true);
            bool MachineSwissDECOType = Analyzer.ProgramValidationSettings.IsDECOMachine;
            // The machine type is compared against MachineValidation settings, but a match takes
            // its flag from MachineSwissBasicModel. A non-match keeps the general IsDECOMachine
            // flag.
            if ((DECOType == Analyzer.ProgramValidationSettings.Machine.MachineValidation.MachineES) ||
                (DECOType == Analyzer.ProgramValidationSettings.Machine.MachineValidation.MachineZH) ||
                (DECOType == Analyzer.ProgramValidationSettings.Machine.MachineValidation.MachineSt))
            {
                MachineSwissDECOType = Analyzer.ProgramValidationSettings.Machine.MachineSwissBasicModel.sIsDECOMachine;
            }
            return MachineSwissDECOType;
        }
        #endregion

        #region Adjust the guidebush values
        /// <summary>
        /// Adjust the guidebush values
        /// </summary>
        /// <param name="_GuidebushState">The guidebush state</param>
        public void AdjustGuidebush(int _GuidebushState)
        {
            // Evo NT machines use the EvoNTMachine limits. Every other machine falls through to
            // the SwissNTMachine limits. Both branches compare the state against EvoBasicMachine
            // guidebush-type settings.
            if (this.IsEvoNTMachine)
            {
                // State 0 applies the oil limits for spindle speed and ratio factor.
                if (_GuidebushState == 0)
                {
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxSpindleSpeedOil, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxRatioFactorOil);
                }
                else if (_GuidebushState == Analyzer.ProgramValidationSettings.EvoBasicMachine.GuidebushTypeGrease56_57)
                {
                    // The grease speed and ratio pair appears twice with the same arguments, so
                    // the grease limits are the ones left in effect.
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxSpindleSpeedGrease, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxRatioFactorGrease);
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxSpindleSpeedGrease, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxRatioFactorGrease);
                }
                else if (_GuidebushState == Analyzer.ProgramValidationSettings.EvoBasicMachine.GuidebushTypeElectricBushing)
                {
                    // On Evo NT an electric bushing gets the same oil limits as state 0.
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxSpindleSpeedOil, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxRatioFactorOil);
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxSpindleSpeedOil, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.EvoNTMachine.GuidebushMaxRatioFactorOil);
                }
                else
                {
                    // An unrecognized state changes no limits. Instead, the guidebush variable is
                    // recorded as modified with a null value.
                    this.AddModifiedVariable(Analyzer.
                        ProgramValidationSettings.WorkPart.GuidebushVariable.Variable, null);
                }
            }
            else
            {
                // On non-Evo machines, state 0, the 61_62 setting and the 56_57 setting all apply
                // the same Swiss NT speed and ratio limits. Any other state is recorded as a
                // modified variable.
                if (_GuidebushState == 0)
                {
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.SwissNTMachine.GuidebushMaxSpindleSpeed, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.SwissNTMachine.GuidebushMaxRatioFactor);
                }
                else if (_GuidebushState == Analyzer.ProgramValidationSettings.EvoBasicMachine.GuidebushTypeElectricNotUsed61_62)
                {
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.SwissNTMachine.GuidebushMaxSpindleSpeed, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.SwissNTMachine.GuidebushMaxRatioFactor);
                }
                else if (_GuidebushState == Analyzer.ProgramValidationSettings.EvoBasicMachine.GuidebushTypeGrease56_57)
                {
                    this.SetMaxSpindleSpeed(Analyzer.ProgramValidationSettings.SwissNTMachine.GuidebushMaxSpindleSpeed, null);
                    this.SetRatioFactor(Analyzer.ProgramValidationSettings.SwissNTMachine.GuidebushMaxRatioFactor);
                }
                else
                {
                    this.AddModifiedVariable(Analyzer.
                        ProgramValidationSettings.WorkPart.GuidebushVariable.Variable, null);
                }
            }
        }
        #endregion

        #region Fixation point current tool
        /// <summary>
        /// Provides the fixation point current tool
        /// </summary>
        /// <returns>Fixation point current tool</returns>
        protected int FixationPointCurrentTool()
        {
            // Tool 0 returns FixationPointZero before any renumbering, so CodifiedTool is not
            // refreshed on this path.
            if (this.GetCurrentToolNumber() == 0)
            {
                return Analyzer.ProgramValidationSettings.WorkPart.FixationPointZero;
            }
            else
            {
                // This fills CodifiedTool, which the lookup below depends on.
                GetCurrentRenumberingCutterAndCorrector();
                // A tool missing from the table gives the fixed zero fixation point, like the
                // defaults in RatioCurrentTool and RadiusCurrentTool.
                if (!this.Analyzer.CurrentProgram.Tools.ContainsKey(this.CodifiedTool))
                {
                    return Analyzer.ProgramValidationSettings.WorkPart.FixationPointZero;
                }
                return this.Analyzer.CurrentProgram.Tools[this.CodifiedTool].FixationPoint;
            }
        }
        #endregion

        #region SpindleToolCurrentTool

        /// <summary>
        /// Provides the spindle tool current tool when the spindle has been rotated
        /// </summary>
        /// <returns>Fixation point current tool</returns>
        protected int SpindleToolCurrentTool()
        {
            int ToLook = 0;
            // The thresholds are tested in order and the first match wins, so
            // MachineFSpindleCToolForInitialization is compared against the three bracket settings
            // in turn. A value below InitializeWorkpart10 gives the FLeft code. Only the third
            // bracket depends on the machine kind. A value at or above every threshold gives the C
            // default. No tool table is read.
            if (this.MachineFSpindleCToolForInitialization < Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkpart10)
            {
                ToLook = Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkpartFLeft;
            }
            else if (this.MachineFSpindleCToolForInitialization < Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkpart20)
            {
                ToLook = Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkpartFMiddle;
            }
            else if (this.MachineFSpindleCToolForInitialization < Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkpart30)
            {
                if (this.IsEvoNTMachine)
                {
                    ToLook = Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkPartDECOF;
                }
                else
                {
                    ToLook = Analyzer.ProgramValidationSettings.WorkPart.InitializeReverseDECO;
                }
            }
            else
            {
                ToLook = Analyzer.ProgramValidationSettings.WorkPart.InitializeWorkpartCDefault;
            }
            return ToLook;
        }
        #endregion

        #region Obtain the fixation point of the tool number
        /// <summary>
        /// Obtain the fixation point of the tool number
        /// </summary>
        /// <param name="_ToolNumber">The tool number to obtain</param>
        /// <param name="_CorrectorNumber">The corrector to obtain (if it is cero it will be the corrector to 0)</param>
        /// <returns>Fixation point of the tool</returns>
        protected int FixationPointOfToolNumber(int _ToolNumber, int _CorrectorNumber = 0)
        {
            // Sets the cutter and corrector state as a side effect before the lookup.
            SetCutterAndCorrector(_ToolNumber, _CorrectorNumber);
            // The key is built as tool * Limit + corrector; with Limit 100, tool 12 and corrector
            // 3 give key 1203. Unlike FixationPointCurrentTool, there is no ContainsKey check, so
            // a missing key makes the IDictionary indexer throw KeyNotFoundException.
            int ToolCodified = (_ToolNumber * Limit) + _CorrectorNumber;
            return this.Analyzer.CurrentProgram.Tools[ToolCodified].FixationPoint;
        }
        #endregion

        #region Ratio current tool
        /// <summary>
        /// Obtain the ratio current tool
        /// </summary>
        /// <returns>Ratio current tool</returns>
        protected double RatioCurrentTool()
        {
            // If the current tool is not in the table, the method returns the WorkPart.MinRadius
            // setting.
            double Result = Analyzer.ProgramValidationSettings.WorkPart.MinRadius;
            this.GetCurrentRenumberingCutterAndCorrector();
            IDictionary<int, ToolInformation> Tools = this.Analyzer.CurrentProgram.Tools;
            if (Tools.ContainsKey(this.CodifiedTool))
            {
                Result = Tools[this.CodifiedTool].RatioFactor;
                // A stored ratio of exactly 0 is replaced by the DefaultRatio setting. Any
                // non-zero ratio is returned as stored.
                if (Result == 0)
                {
                    Result = Analyzer.ProgramValidationSettings.WorkPart.DefaultRatio;
                }
            }
            return Result;
        }
        #endregion

        #region Radius current tool
        /// <summary>
        /// Obtain the radius current tool
        /// </summary>
        /// <returns>Radius current tool</returns>
        protected double RadiusCurrentTool()
        {
            // A missing tool returns MinRadius. A stored radius of 0 is returned unchanged, with
            // no substitution as in RatioCurrentTool.
            double Result = Analyzer.ProgramValidationSettings.WorkPart.MinRadius;
            this.GetCurrentRenumberingCutterAndCorrector();
            IDictionary<int, ToolInformation> Tools = this.Analyzer.CurrentProgram.Tools;
            if (Tools.ContainsKey(this.CodifiedTool))
            {
                Result = Tools[this.CodifiedTool].Radius;
            }
            return Result;
        }
        #endregion

        #region Current tool
        /// <summary>
        /// Provides the current tool
        /// </summary>
        /// <returns>The current workpart tool</returns>
        protected int CurrentTool()
        {
            // Reads the tool actually active on the channel for the current work part, not a
            // program variable. The result uses the same cutter * Limit + corrector encoding as
            // the Tools keys, so cutter 12 and corrector 3 give 1203 with Limit 100.
            ActiveToolValue ActiveTool = this.Analyzer.Machine.GetChannel(
                this.Analyzer.CurrentWorkPart).ActiveTool;
            int ToolCutter = ActiveTool.Cutter;
            int ToolCorrector = ActiveTool.Corrector;
            return ((ToolCutter * Limit) + ToolCorrector);
        }
        #endregion

        #region Current tool without corrector
        /// <summary>
        /// Provides the current workpart tool without specifying the corrector
        /// </summary>
        /// <returns>The current workpart tool without specifying the corrector</returns>
        protected int CurrentToolWithoutCorrector()
        {
            ActiveToolValue ActiveTool = this.Analyzer.Machine.GetChannel(
                this.Analyzer.CurrentWorkPart).ActiveTool;
            int ToolCutter = ActiveTool.Cutter;
            return ToolCutter;
        }
        #endregion
        
        #region Current tool corrector
        /// <summary>
        /// Provides the current tool corrector
        /// </summary>
        /// <returns>The current workpart tool corrector</returns>
        protected int CurrentToolCorrector()
        {
            ActiveToolValue ActiveTool = this.Analyzer.Machine.GetChannel(
                this.Analyzer.CurrentWorkPart).ActiveTool;
            int ToolCorrector = ActiveTool.Corrector;
            return ToolCorrector;
        }
        #endregion
        
        #region Motor Speed according tool ratio
        /// <summary>
        /// Calculates de speed according the tool ratio
        /// </summary>
        /// <param name="P">Path</param>
        /// <param name="S">Speed</param>
        /// <returns>Speed calculated</returns>
        public double MotorSpeedAccordingToToolRatio(int P, double S)
        {
            // The active path is the spindle-ratio entry selected by the MotorCurrentRatioVariable
            // setting in the current work part's motor parameters, converted to int.
            int ActualPath = Convert.ToInt32(this.Analyzer.CurrentProgram.GetMachiningParameters(
                this.Analyzer.CurrentWorkPart).Motor.SpindleRatios[
                Analyzer.ProgramValidationSettings.WorkPart.MotorCurrentRatioVariable]);
            // The speed is scaled only when the requested path differs from the active one. For
            // example, S 3000 with ToolRatio 2 becomes 1500, while a matching path returns S
            // unchanged.
            if (P != ActualPath)
            {
                S = S / this.ToolRatio;
            }
            return S;
        }
        #endregion

        #region Incremental distance between two points
        /// <summary>
        /// Compute the incremental distance between two points
        /// </summary>
        public double IncrementalDistanceBetweenTwoPoints(double _StartPoint, double _EndPoint)
        {
            // The result is signed, end minus start; start 5 and end 2 give -3.
            return _EndPoint - _StartPoint;
        }
        #endregion

        #region DirectionMovement
        /// <summary>
        /// Return if the movement is positive or negative
        /// </summary>
        public int DirectionMovement(double _CurrentPoint, double _EndPoint)
        {
            int DirectionMovement = Analyzer.ProgramValidationSettings.WorkPart.XPositiveY;
            // The direction is negative only when the signed distance is strictly below the
            // DefaultInitializationEx setting. A distance equal to that setting keeps XPositiveY.
            if (this.IncrementalDistanceBetweenTwoPoints(_CurrentPoint, _EndPoint) <
                Analyzer.ProgramValidationSettings.WorkPart.DefaultInitializationEx)
            {
                DirectionMovement = Analyzer.ProgramValidationSettings.WorkPart.XNegativeY;
            }
            return DirectionMovement;
        }
        #endregion
    }
    #endregion
}
