/*
 * Interprets an ISO thread-milling mode command and turns it into a sequence of machine actions by
 * running other interpreter functions and merging their results. When the activation value is
 * non-zero and a positive material spindle and speed are given, it selects the tool and works out
 * a polygoning ratio sign. It then stops the channel's tool spindle and the material spindle,
 * pausing between steps. Next it enables polygoning, pauses, starts the material spindle at the
 * requested speed and pauses once more. An activation value of zero disables polygoning instead,
 * and a missing activation value only yields a warning.
 */
#region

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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Registers the class as an interpretable function under a resource name key; the parameter
    /// attributes below give each argument's position on the code line through LineOrder.
    /// </summary>
    [Function(Name = "ISOAnalyzerThreadMillingModeName")]
    public class ThreadMillingMode : SimpleFunction
    {
        /// <summary>
        /// Creates every parameter empty under the same resource key its attribute uses, so
        /// HasValue is false until parsing fills it in, and the Interprete null-free checks on each
        /// property hold.
        /// </summary>
        public ThreadMillingMode()
        {
            // Selects the branch: absent gives a warning, zero disables polygoning, and any other
            // value activates thread milling.
            ActiveMode = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionActivationParameterName");
            // Packs two values in one integer: hundreds and up give the material spindle number,
            // and the last two digits its direction code (3 or other), e.g. 203 means spindle S2
            // with code 3.
            MaterialSpindle = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionMaterialSpindleName");
            // Material spindle speed, an inverse-time value; it must be positive for the mode to
            // activate.
            MaterialSpeed = new FunctionParameter<double>("ISOAnalyzerSpecialFunctionMaterialSpeedName");
            // Tool rotation code; 3 keeps the ratio sign and anything else, including the default
            // 4, flips it.
            ToolRotation = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionToolRotationName");
            // Polygoning phase offset as an angle, defaulting to 0.0 and forwarded unchanged to
            // the polygoning function.
            Dephasing = new FunctionParameter<double>("ISOAnalyzerSpecialFunctionDephasingName");
            // Overrides the active tool; when set, a corrector is also expected.
            ToolNumber = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionToolNumberName");
            ToolCorrector = new FunctionParameter<int>("ISOAnalyzerSpecialFunctionToolCorrectorName");
            // When present, replaces the machine's stored rotation ratio for the selected tool.
            CustomRatio = new FunctionParameter<double>("ISOAnalyzerSpecialFunctionCustomerRatioName");
        }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionActivationParameterName", LineOrder = 1)]
        public FunctionParameter<int> ActiveMode { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", LineOrder = 2)]
        public FunctionParameter<int> MaterialSpindle { get; set; }

        [FunctionParameter(
            Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName",
            UnitType = EnumUnitType.InverseTime,
            LineOrder = 3)]
        public FunctionParameter<double> MaterialSpeed { get; set; }

        /// <summary>
        /// Marked optional, unlike the first three parameters; Interprete supplies defaults for
        /// each optional one.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolRotationName", LineOrder = 4, IsOptional = true)]
        public FunctionParameter<int> ToolRotation { get; set; }

        [FunctionParameter(
            Name = "ISOAnalyzerSpecialFunctionDephasingName",
            UnitType = EnumUnitType.Angle,
            LineOrder = 5,
            IsOptional = true)]
        public FunctionParameter<double> Dephasing { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolNumberName", LineOrder = 6, IsOptional = true)]
        public FunctionParameter<int> ToolNumber { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", LineOrder = 7, IsOptional = true)]
        public FunctionParameter<int> ToolCorrector { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", LineOrder = 8, IsOptional = true)]
        public FunctionParameter<double> CustomRatio { get; set; }

        /// <summary>
        /// Builds a single result that collects the machine actions and errors of every nested
        /// function run, bracketed by snapshots of the interpretation state before and after.
        /// Nested functions receive the same InterpretationData and MachineDefinition, so their
        /// order here is the order of the emitted actions.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(
            InterpretationData _InterpretationData,
            MachineDefinition _MachineDefinition)
        {
            var aResult = new InterpreterResult();
            aResult.Function = this;
            // Cloned before any nested function runs, so the start snapshot is independent of
            // later changes to the shared data.
            aResult.StartState = (InterpretationData) _InterpretationData.Clone();
            if (ActiveMode.HasValue)
            {
                // The parameter value is resolved through GetFunctionParameterValue, which also
                // receives the result so it can record problems there.
                if (GetFunctionParameterValue(ActiveMode, _InterpretationData, aResult) != 0)
                {
                    // A missing spindle or speed becomes -1, which fails the positive check below
                    // and leads to the invalid-parameter error.
                    int aMaterialSpindle = MaterialSpindle.HasValue
                                               ? GetFunctionParameterValue(MaterialSpindle, _InterpretationData, aResult)
                                               : -1;
                    double aMaterialSpeed = MaterialSpeed.HasValue
                                                ? GetFunctionParameterValue(MaterialSpeed, _InterpretationData, aResult)
                                                : -1.0;
                    if (aMaterialSpindle > 0 && aMaterialSpeed > 0)
                    {
                        // Without an explicit tool number the currently active tool is kept.
                        int aToolNumber = ToolNumber.HasValue
                                              ? GetFunctionParameterValue(ToolNumber, _InterpretationData, aResult)
                                              : _InterpretationData.ActiveToolNumber.ActiveToolNumber;
                        // The corrector parameter is only honoured together with a tool number; a
                        // corrector given alone is ignored and the active geometry is used.
                        int aToolCorrectorNumber = ToolNumber.HasValue && ToolCorrector.HasValue
                                                       ? GetFunctionParameterValue(
                                                           ToolCorrector,
                                                           _InterpretationData,
                                                           aResult)
                                                       : _InterpretationData.ActiveToolNumber.ActiveGeometry;

                        // Tool given without corrector still proceeds using the active geometry,
                        // but records a warning.
                        if (ToolNumber.HasValue && !ToolCorrector.HasValue)
                        {
                            aResult.Errors.Add(
                                new InterpreterException("ISOAnalyzerWarningToolCorrectorMissingName")
                                        {
                                            Block =
                                                Block
                                        });
                        }
                        // 4 is the fallback rotation code; since it is not 3, the default flips
                        // the ratio sign below.
                        int aToolRotation = ToolRotation.HasValue
                                                ? GetFunctionParameterValue(ToolRotation, _InterpretationData, aResult)
                                                : 4;
                        double aDephasing = Dephasing.HasValue
                                                ? GetFunctionParameterValue(Dephasing, _InterpretationData, aResult)
                                                : 0.0;


                        // Combines tool and corrector into the key of the machine's tool table,
                        // e.g. tool 12 with corrector 3 gives 12003; this assumes correctors stay
                        // below 1000.
                        int aToolIndex = (aToolNumber*1000) + aToolCorrectorNumber;
                        // select tool if necessary
                        IList<InterpreterResult> aToolSetResult = new ToolSetFunction
                                                                      {
                                                                          Block = Block,
                                                                          ToolNumber =
                                                                              new FunctionParameter<int>(
                                                                              "ActiveToolNumber",
                                                                              aToolNumber,
                                                                              null),
                                                                          GeometryNumber =
                                                                              new FunctionParameter<int>(
                                                                              "ToolGeometryActiceNumber",
                                                                              aToolCorrectorNumber,
                                                                              null)
                                                                      }.Interprete(_InterpretationData, _MachineDefinition).
                            ToList();
                        // Only the sub-result's actions and errors are copied; its own start and
                        // end states are not kept.
                        foreach (MachineAction aMachineAction in aToolSetResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }
                        aResult.Errors.AddRange(aToolSetResult.SelectMany(_C => _C.Errors));

                        // ContainsKey guards the lookup so a tool unknown to the machine falls
                        // back to a ratio of 1 instead of throwing.
                        double aRatio = _MachineDefinition.ToolInformations.ContainsKey(aToolIndex)
                                            ? _MachineDefinition.ToolInformations[aToolIndex].RotationRatio
                                            : 1;
                        aRatio = CustomRatio.HasValue
                                     ? GetFunctionParameterValue(CustomRatio, _InterpretationData, aResult)
                                     : aRatio;           
                        
                        // Only the sign of the ratio reaches polygoning, as the tool ratio passed
                        // later is 1 times this sign; a ratio of 0 yields sign 0.
                        int aRatioToolSign = Math.Sign(aRatio);
                        aRatio = Math.Abs(aRatio);
                        // Example: machine ratio 2.5 and default rotation 4 give sign 1, flipped
                        // to -1; with rotation code 3 it stays +1.
                        if (aToolRotation != 3)
                            aRatioToolSign = -aRatioToolSign;
                        // Derives the tool spindle number of the current channel, e.g. channel 2
                        // gives 21 and spindle name S21.
                        int aChannel = 10*_InterpretationData.Channel + 1;

                        // Speed 0.0 brings the channel's tool spindle to a stop before polygoning
                        // is engaged.
                        SetSpindleRotationSpeed aSetSpindleRotationSpeed = new SetSpindleRotationSpeedClockWise
                                                                               {
                                                                                   Block = Block,
                                                                                   Spindle = "S" + aChannel,
                                                                                   Speed =
                                                                                       new FunctionParameter<double>(
                                                                                       "S",
                                                                                       0.0,
                                                                                       null),
                                                                                   MSpindleNumber = aChannel
                                                                               };
                        // Only the machine actions of this stop step are merged into the result.
                        IEnumerable<InterpreterResult> aSetSpindleRotationSpeedResult =
                            aSetSpindleRotationSpeed.Interprete(_InterpretationData, _MachineDefinition);
                        foreach (
                            MachineAction aMachineAction in
                                aSetSpindleRotationSpeedResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }

                        // The counter-clockwise function is created first as the default, then
                        // replaced when the direction code matches.
                        aSetSpindleRotationSpeed = new SetSpindleRotationSpeedCounterClockWise();
                        // Direction code 3 turns the material spindle clockwise, any other code
                        // counter-clockwise.
                        if (aMaterialSpindle%100 == 3)
                        {
                            aSetSpindleRotationSpeed = new SetSpindleRotationSpeedClockWise();
                        }
                        aSetSpindleRotationSpeed.Block = Block;
                        // Integer division drops the direction digits, e.g. 203 gives spindle S2.
                        aSetSpindleRotationSpeed.Spindle = "S" + (aMaterialSpindle/100);
                        // The material spindle is also set to speed 0.0 first, so both spindles
                        // are stopped before coupling.
                        aSetSpindleRotationSpeed.Speed = new FunctionParameter<double>("S", 0.0, null);
                        aSetSpindleRotationSpeed.MSpindleNumber = aMaterialSpindle/100;
                        aSetSpindleRotationSpeedResult = aSetSpindleRotationSpeed.Interprete(
                                                             _InterpretationData,
                                                             _MachineDefinition)
                            .ToList();
                        foreach (
                            MachineAction aMachineAction in
                                aSetSpindleRotationSpeedResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }
                        aResult.Errors.AddRange(aSetSpindleRotationSpeedResult.SelectMany(_C => _C.Errors));
                        // A 1.0 duration pause lets the stop take effect before polygoning is
                        // enabled.
                        IEnumerable<InterpreterResult> aPauseResult = new PauseFunction
                                                                          {
                                                                              Block = Block,
                                                                              Duration = new FunctionParameter<double>(
                                                                              "G04.Duration",
                                                                              1.0,
                                                                              null)
                                                                          }.Interprete(_InterpretationData, _MachineDefinition);
                        foreach (
                            MachineAction aMachineAction in aPauseResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }

                        // Couples tool and material spindle with a 1:1 magnitude; only the
                        // direction comes from the ratio sign. The original Dephasing code element
                        // is passed along, so any reference back to the source points to that
                        // argument even when the default 0.0 is used.
                        IEnumerable<InterpreterResult> aEnablePolygonResult =
                            new EnablePolygoningFunction
                                {
                                    Block = Block,
                                    SpindleRatio =
                                        {
                                            Value = 1
                                        },
                                    ToolRatio =
                                        {
                                            Value = 1*aRatioToolSign
                                        },
                                    Dephasing =
                                        new FunctionParameter<double>(
                                        "POLY_DPHS",
                                        aDephasing,
                                        Dephasing.CodeElement)
                                }.Interprete(
                                    _InterpretationData,
                                    _MachineDefinition);
                        foreach (
                            MachineAction aMachineAction in
                                aEnablePolygonResult.SelectMany(_CI => _CI.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }

                        // Second pause, between enabling polygoning and spinning the material
                        // spindle up.
                        aPauseResult = new PauseFunction
                                           {
                                               Block = Block,
                                               Duration = new FunctionParameter<double>(
                                               "G04.Duration",
                                               1.0,
                                               null)
                                           }.Interprete(_InterpretationData, _MachineDefinition);
                        foreach (
                            MachineAction aMachineAction in aPauseResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }

                        // This step reuses the spindle number from the packed parameter but now
                        // passes the requested material speed, starting the coupled rotation.
                        aSetSpindleRotationSpeed = new SetSpindleRotationSpeedClockWise();
                        if (aMaterialSpindle%100 == 3)
                        {
                            aSetSpindleRotationSpeed = new SetSpindleRotationSpeedClockWise();
                        }
                        aSetSpindleRotationSpeed.Block = Block;
                        aSetSpindleRotationSpeed.Spindle = "S" + (aMaterialSpindle/100);
                        aSetSpindleRotationSpeed.Speed =
                            new FunctionParameter<double>("S", aMaterialSpeed, null);
                        aSetSpindleRotationSpeed.MSpindleNumber = aMaterialSpindle/100;
                        aSetSpindleRotationSpeedResult = aSetSpindleRotationSpeed.Interprete(
                                                             _InterpretationData,
                                                             _MachineDefinition)
                            .ToList();
                        foreach (
                            MachineAction aMachineAction in
                                aSetSpindleRotationSpeedResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }
                        aResult.Errors.AddRange(aSetSpindleRotationSpeedResult.SelectMany(_C => _C.Errors));
                        // Final pause after the spindle start, closing the activation sequence.
                        aPauseResult = new PauseFunction
                                           {
                                               Block = Block,
                                               Duration = new FunctionParameter<double>(
                                               "G04.Duration",
                                               1.0,
                                               null)
                                           }.Interprete(_InterpretationData, _MachineDefinition);
                        foreach (
                            MachineAction aMachineAction in aPauseResult.SelectMany(_C => _C.MachineActions))
                        {
                            aResult.MachineActions.Add(aMachineAction);
                        }
                    }
                        // fehler
                    else if (aMaterialSpindle <= 0 || aMaterialSpeed <= 0.0)
                    {
                        aResult.Errors.Add(
                            new InterpreterException("ISOAnalyzerErrorParameterValueInvalidName")
                                    {
                                        Block =
                                            Block
                                    });
                    }
                }
                else
                {
                    // desactive polygone
                    IEnumerable<InterpreterResult> aDisablePolygonResult =
                        new DisablePolygoningFunction
                            {
                                Block = Block
                            }.Interprete(_InterpretationData, _MachineDefinition);

                    foreach (
                        MachineAction aMachineAction in
                            aDisablePolygonResult.SelectMany(_CI => _CI.MachineActions))
                    {
                        aResult.MachineActions.Add(aMachineAction);
                    }
                }
            }
            else
            {
                // Missing activation value leaves the result without machine actions and records
                // only this warning.
                aResult.Errors.Add(
                    new InterpreterException("ISOAnalyzerWarningModeActivationMissingName")
                        {
                            Block = Block
                        });
            }
            // Taken after all nested functions ran, so it reflects whatever state they changed on
            // the shared data.
            aResult.EndState = (InterpretationData) _InterpretationData.Clone();
            // Returns exactly one result, with the nested functions' outcomes merged into it.
            return new List<InterpreterResult> {aResult};
        }

        /// <summary>
        /// Returns a fresh instance bound to the given code element; its parameters are the empty
        /// ones from the constructor and are filled in separately.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new ThreadMillingMode
                       {
                           CodeElement =
                               _FunctionCodeElement
                       };
        }
    }
}
