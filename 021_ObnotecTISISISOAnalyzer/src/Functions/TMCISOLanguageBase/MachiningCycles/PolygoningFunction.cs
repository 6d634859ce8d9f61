/*
 * Interprets the G951 polygoning-mode function into machine actions by combining several simpler
 * functions instead of emitting actions itself. A nonzero activation value reads the face count,
 * cutting-edge count, material spindle and material speed, and can change the tool. It then
 * resolves a polygon ratio and runs a fixed sequence: set the tool spindle and material spindle
 * speeds to Constants.Disable, pause, enable polygoning, pause, set the requested material speed,
 * and pause. A zero activation value runs only the disable-polygoning function. Each step's
 * machine actions are appended in call order to one InterpreterResult.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    using SetSpindleRotationSpeed = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedClockWise;
    /// <summary>
    /// G951 - PolygoningMode
    /// </summary>
    [Function(Name = "ISOAnalyzerG951_PolygonningMode", HelpIdent = "G951")]
    public partial class PolygoningFunction : SimpleFunction
    {
        /// <summary>
        /// Each parameter gets its display key here; values are filled in later from the parsed
        /// code element by InitializeComplexFunction, and IsValueAssigned tells Interprete which
        /// ones the program supplied.
        /// </summary>
        public PolygoningFunction()
        {
            ActiveMode = new FunctionParameter<int>("ISOAnalyzerParameterName_Q4852");
            FaceNumber = new FunctionParameter<int>("ISOAnalyzerParameterName_Q4855");
            CuttingEdgeNumber = new FunctionParameter<int>("ISOAnalyzerParameterName_Q2876");
            MaterialSpindle = new FunctionParameter<int>("ISOAnalyzerParameterName_Q7801");
            MaterialSpeed = new FunctionParameter<double>("ISOAnalyzerParameterName_Q9003");
            ToolRotation = new FunctionParameter<int>("ISOAnalyzerParameterName_Q9089");
            Dephasing = new FunctionParameter<double>("ISOAnalyzerParameterName_Q8338");
            ToolNumber = new FunctionParameter<int>("ISOAnalyzerParameterName_Q1480");
            ToolCorrector = new FunctionParameter<int>("ISOAnalyzerParameterName_Q9000");
            CustomRatio = new FunctionParameter<double>("ISOAnalyzerParameterName_Q9101");
        }

        /// <summary>
        /// LineOrder fixes the order in the parameter assistant; the first five entries have no
        /// IsOptional flag, and Interprete reports an error when one of the later four required
        /// values is absent.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionActivationParameterName", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_A_ALL.png")]
        public FunctionParameter<int> ActiveMode { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerPolygoningFunctionFaceNumberName", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_B_ALL.png")]
        public FunctionParameter<int> FaceNumber { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerPolygoningFunctionCuttingEdgeNumberName", LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_C_ALL.png")]
        public FunctionParameter<int> CuttingEdgeNumber { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_M_ALL.png")]
        public FunctionParameter<int> MaterialSpindle { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", LineOrder = 5, UnitType = EnumUnitType.SurfaceSpindleSpeed, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_S_ALL.png")]
        public FunctionParameter<double> MaterialSpeed { get; set; }

        /// <summary>
        /// Optional: when absent, the rotation direction stays Constants.Positive, so the polygon
        /// ratio keeps its sign.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolRotationName", LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_E_ALL.png", IsOptional = true)]
        public FunctionParameter<int> ToolRotation { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionDephasingName", LineOrder = 7, UnitType = EnumUnitType.Angle, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_F_ALL.png", IsOptional = true)]
        public FunctionParameter<double> Dephasing { get; set; }

        /// <summary>
        /// ToolNumber and ToolCorrector are only honoured together; supplying exactly one of them
        /// raises an error and keeps the active tool.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolNumberName", LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_T_ALL.png", IsOptional = true)]
        public FunctionParameter<int> ToolNumber { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_D_ALL.png", IsOptional = true)]
        public FunctionParameter<int> ToolCorrector { get; set; }

        /// <summary>
        /// When given, this value replaces the per-tool ratio looked up from the machine structure.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_R_ALL.png", IsOptional = true)]
        public FunctionParameter<double> CustomRatio { get; set; }

        /// <summary>
        /// Produces exactly one InterpreterResult whose start and end times bracket every
        /// sub-function interpreted inside it.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel state whose key equals the current interpreter channel; the enable
            // branch reads its active tool, so a matching channel must exist.
            InterpretationDataChannel Channel = _InterpretationData.Channels.FirstOrDefault(kv => kv.Key == _InterpretationData.InterpreterChannel).Value;
            InterpreterResult helpResult = new InterpreterResult();
            helpResult.Function = this;
            helpResult.StartTime = _InterpretationData.CurrentTime;

            if (ActiveMode.IsValueAssigned)
            {
                // Any nonzero activation value enables polygoning; zero falls through to the
                // disable branch.
                if (GetFunctionParameterValue(ActiveMode, _InterpretationData, helpResult) != 0)
                {
                    // These initial values remain in place when a required parameter is missing,
                    // and that parameter's error is recorded instead.
                    int iFaceNb = Constants.EnableZero, iCutEdgeNb = Constants.EnableZero, iMatrigid = Constants.Enable;
                    double dMatrspeed = Constants.Disable;
                    int iRripolygon;
                    double dRotpolygon;

                    // FaceNumber
                    if (!FaceNumber.IsValueAssigned)
                        helpResult.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorText_Q22068", null) { FunctionCodeElement = FunctionCodeElement });
                    else
                        iFaceNb = GetFunctionParameterValue(FaceNumber, _InterpretationData, helpResult);

                    // CuttingEdgeNumber
                    if (!CuttingEdgeNumber.IsValueAssigned)
                        helpResult.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorText_Q22183", null) { FunctionCodeElement = FunctionCodeElement });
                    else
                        iCutEdgeNb = GetFunctionParameterValue(CuttingEdgeNumber, _InterpretationData, helpResult);

                    // MaterialSpindle
                    if (!MaterialSpindle.IsValueAssigned)
                        helpResult.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorText_Q22304", null) { FunctionCodeElement = FunctionCodeElement });
                    else
                        iMatrigid = GetFunctionParameterValue(MaterialSpindle, _InterpretationData, helpResult);

                    // MaterialSpeed
                    if (!MaterialSpeed.IsValueAssigned)
                        helpResult.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorText_Q22429", null) { FunctionCodeElement = FunctionCodeElement });
                    else
                        dMatrspeed = GetFunctionParameterValue(MaterialSpeed, _InterpretationData, helpResult);

                    // All four required values must pass this guard before anything is emitted;
                    // otherwise the result carries only the recorded errors and no actions.
                    if (iFaceNb > Constants.Disable && iCutEdgeNb > Constants.Disable && iMatrigid > Constants.Disable && dMatrspeed != Constants.Disable)
                    {
                        iRripolygon = Constants.Positive;
                        dRotpolygon = Constants.Disable;
                        // The active tool and edge are the defaults for the ratio lookup unless
                        // both tool parameters override them.
                        int iToolNumber = Channel.ActiveTool.ToolNumber;
                        int iToolCutEdge = Channel.ActiveTool.CuttingEdge;
                        double dPolyRatio;

                        // ToolRotation
                        if (ToolRotation.IsValueAssigned)
                            iRripolygon = GetFunctionParameterValue(ToolRotation, _InterpretationData, helpResult);

                        // Dephasing
                        if (Dephasing.IsValueAssigned)
                            dRotpolygon = GetFunctionParameterValue(Dephasing, _InterpretationData, helpResult);

                        // The tool change is interpreted before the spindle sequence, so its
                        // actions come first in the result.
                        if (ToolNumber.IsValueAssigned && ToolCorrector.IsValueAssigned)
                        {
                            iToolNumber = GetFunctionParameterValue(ToolNumber, _InterpretationData, helpResult);
                            iToolCutEdge = GetFunctionParameterValue(ToolCorrector, _InterpretationData, helpResult);

                            ToolSetFunction helpToolSetFunction = new ToolSetFunction();
                            helpToolSetFunction.FunctionCodeElement = FunctionCodeElement;
                            helpToolSetFunction.ToolNumber = new FunctionParameter<int>("ISOAnalyzerParameterName_Q1480", iToolNumber, null);
                            helpToolSetFunction.ToolCorrector = new FunctionParameter<int>("ISOAnalyzerParameterName_Q9000", iToolCutEdge, null);

                            IEnumerable<InterpreterResult> toolResults = helpToolSetFunction.Interprete(_InterpretationData);
                            // The results are materialized once because they are enumerated twice,
                            // once for actions and once for exceptions, which would otherwise
                            // re-run the tool interpretation.
                            IList<InterpreterResult> toolResultList = toolResults as IList<InterpreterResult> ?? toolResults.ToList();
                            foreach (ActionBlock block in toolResultList.SelectMany(cc => cc.MachineActions))
                                helpResult.MachineActions.Add(block);
                            helpResult.Exceptions.AddRange(toolResultList.SelectMany(cc => cc.Exceptions));
                        }
                        else if (ToolNumber.IsValueAssigned || ToolCorrector.IsValueAssigned)
                        {
                            // Exactly one of the two tool parameters was given, which is reported
                            // as an error; the ratio lookup then uses the active tool.
                            helpResult.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorText_Q127651", null) { FunctionCodeElement = FunctionCodeElement });
                        }

                        if (CustomRatio.IsValueAssigned)
                        {
                            dPolyRatio = GetFunctionParameterValue(CustomRatio, _InterpretationData, helpResult);
                        }
                        else
                        {
                            // Tool information is keyed by tool number times 100 plus cutting
                            // edge, e.g. tool 12 edge 3 gives key 1203; an unknown key falls back
                            // to Constants.Enable as the ratio.
                            int iToolIndex = iToolNumber * 100 + iToolCutEdge;
                            IDictionary<int, ToolInformation> dictToolInformations = _InterpretationData.MachineStructure.ToolInformations;
                            dPolyRatio = dictToolInformations.ContainsKey(iToolIndex)
                                ? dictToolInformations[iToolIndex].PolyRatio
                                : Constants.Enable;
                        }

                        // Convert.ToInt32 rounds to the nearest integer with ties to even, so a
                        // ratio of 2.5 becomes 2 and -1.6 becomes -2.
                        int iMrotpolygon = Convert.ToInt32(dPolyRatio);
                        dPolyRatio = Math.Abs(dPolyRatio);

                        // A ToolRotation other than Constants.Positive flips the sign of the
                        // ratio, e.g. ratio 2 becomes -2.
                        if (iRripolygon != Constants.Positive)
                            iMrotpolygon = -iMrotpolygon;

                        // The tool spindle index is the channel number times 100000 plus
                        // Constants.Enable, e.g. channel 2 gives 200000 plus that constant; the
                        // same number is appended to the spindle name.
                        int iToolSpindle = _InterpretationData.InterpreterChannel * 100000 + Constants.Enable;

                        // The first action of the sequence sets the tool spindle speed to
                        // Constants.Disable; only its actions are kept, not its exceptions.
                        SetSpindleRotationSpeed spindleFunction = new SetSpindleRotationSpeed();
                        spindleFunction.FunctionCodeElement = FunctionCodeElement;
                        spindleFunction.SpindleName = "ISOAnalyzerParameterName_Q9003" + iToolSpindle.ToString();
                        spindleFunction.SpindleSpeed = new FunctionParameter<double>("ISOAnalyzerParameterName_Q9003", Constants.Disable, null);
                        spindleFunction.SpindleIndex = iToolSpindle;

                        foreach (ActionBlock block in spindleFunction.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);

                        spindleFunction = new SetSpindleRotationSpeed();
                        if (iMatrigid % 10 == 0)
                            spindleFunction = new SetSpindleRotationSpeed();
                        spindleFunction.FunctionCodeElement = FunctionCodeElement;
                        // The material spindle value is divided by ten with integer division to
                        // get the spindle index, e.g. 31 selects spindle 3 and the final digit is
                        // dropped.
                        spindleFunction.SpindleName = "ISOAnalyzerParameterName_Q9003" + (iMatrigid / 10).ToString();
                        spindleFunction.SpindleSpeed = new FunctionParameter<double>("ISOAnalyzerParameterName_Q9003", Constants.Disable, null);
                        // The material spindle speed is set to Constants.Disable before polygoning
                        // is enabled; its requested speed is applied only after the enable step.
                        spindleFunction.SpindleIndex = iMatrigid / 10;

                        foreach (ActionBlock block in spindleFunction.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);

                        // Each pause in the sequence has a pause time of Constants.Disable and
                        // separates the spindle changes from the enable step.
                        PauseFunctionIsoC orintToFunc = new PauseFunctionIsoC();
                        orintToFunc.FunctionCodeElement = FunctionCodeElement;
                        orintToFunc.PauseTime = new FunctionParameter<double>("ISOAnalyzerParameterName_Q2879", Constants.Disable, null);

                        foreach (ActionBlock block in orintToFunc.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);

                        // Включить new - EnablePolygoning
                        EnablePolygoningFunction enPolygoningFunction = new EnablePolygoningFunction();
                        enPolygoningFunction.FunctionCodeElement = FunctionCodeElement;
                        enPolygoningFunction.CuttingEdgeNumber = new FunctionParameter<int>("ISOAnalyzerParameterName_Q9614", iCutEdgeNb, CuttingEdgeNumber.CodeElement);
                        // The polygon ratio passed on is the face count times the signed rounded
                        // ratio, e.g. 6 faces with ratio 2 give 12, or -12 with reversed rotation;
                        // the code elements are kept so downstream results point at the original
                        // parameters.
                        enPolygoningFunction.PolygonRatio = new FunctionParameter<int>("ISOAnalyzerParameterName_Q9098", iFaceNb * iMrotpolygon, FaceNumber.CodeElement);
                        // When no Dephasing was given, dRotpolygon still holds Constants.Disable
                        // and that value is passed on.
                        enPolygoningFunction.Dephasing = new FunctionParameter<double>("ISOAnalyzerParameterName_Q9101", dRotpolygon, Dephasing.CodeElement);

                        foreach (ActionBlock block in enPolygoningFunction.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);

                        orintToFunc = new PauseFunctionIsoC();
                        orintToFunc.FunctionCodeElement = FunctionCodeElement;
                        orintToFunc.PauseTime = new FunctionParameter<double>("ISOAnalyzerParameterName_Q2879", Constants.Disable, null);

                        foreach (ActionBlock block in orintToFunc.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);

                        spindleFunction = new SetSpindleRotationSpeed();
                        if (iMatrigid % 10 == 0)
                            spindleFunction = new SetSpindleRotationSpeed();
                        spindleFunction.FunctionCodeElement = FunctionCodeElement;
                        spindleFunction.SpindleName = "ISOAnalyzerParameterName_Q9003" + (iMatrigid / 10).ToString();
                        // Only this last spindle call uses the requested material speed, so the
                        // material spindle is brought to speed after polygoning is enabled.
                        spindleFunction.SpindleSpeed = new FunctionParameter<double>("ISOAnalyzerParameterName_Q9003", dMatrspeed, null);
                        spindleFunction.SpindleIndex = iMatrigid / 10;

                        foreach (ActionBlock block in spindleFunction.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);

                        // The closing pause ends the enable sequence; nothing after it depends on
                        // the tool or ratio values.
                        orintToFunc = new PauseFunctionIsoC();
                        orintToFunc.FunctionCodeElement = FunctionCodeElement;
                        orintToFunc.PauseTime = new FunctionParameter<double>("ISOAnalyzerParameterName_Q2879", Constants.Disable, null);

                        foreach (ActionBlock block in orintToFunc.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                            helpResult.MachineActions.Add(block);
                    }
                }
                else
                {
                    // Выключить - Polygoning=Disable
                    DisablePolygoningFunction disPolygoningFunction = new DisablePolygoningFunction();
                    // The disable path needs no parameters beyond the activation value and emits
                    // only the disable-polygoning actions.
                    disPolygoningFunction.FunctionCodeElement = FunctionCodeElement;

                    foreach (ActionBlock block in disPolygoningFunction.Interprete(_InterpretationData).SelectMany(cc => cc.MachineActions))
                        helpResult.MachineActions.Add(block);
                }
            }
            else
            {
                // A missing activation value yields an error and no machine actions at all.
                helpResult.Exceptions.Add(new InterpreterException("ISOAnalyzerErrorText_Q130117", null) { FunctionCodeElement = FunctionCodeElement });
            }

            // The end time is read after every sub-function has been interpreted.
            helpResult.EndTime = _InterpretationData.CurrentTime;

            List<InterpreterResult> toReturn = new List<InterpreterResult>();
            toReturn.Add(helpResult);
            return toReturn;
        }

        /// <summary>
        /// Builds a fresh function for each occurrence in the program and binds its parameters to
        /// that code element, so one parsed call never shares parameter values with another.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            PolygoningFunction helpFunction = new PolygoningFunction();
            helpFunction.InitializeComplexFunction(_FunctionCodeElement);
            return helpFunction;
        }
    }
}
