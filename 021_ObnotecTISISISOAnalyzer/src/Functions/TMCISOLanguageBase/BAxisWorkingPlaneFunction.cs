/*
 * Interprets the G926 control function, which either activates a B-axis working plane for a tool
 * or resets it, depending on a mode value. The constructor creates the parameters, and
 * CreateInstance binds a fresh copy to one code element. Interprete branches on the mode. On
 * activation it checks parameters, looks up the tool, saves copies of tool-holder axis registers
 * in the shared StoredAxisRegisters, and computes X, Y and Z. It then runs a tool set, records the
 * positions, and runs an origin shift and a pause. On reset it writes those saved registers back
 * into their channels, clears the store and the channel's plane state, and runs a pause.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Singletons;
using System.Collections.Generic;
using System.Linq;
using FunctionParameter = Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Implementierung der G926.
    /// </summary>
    [Function(HelpIdent = "G926", Name = "ISOAnalyzerBAxisFunctionSettingsName", Description = "ISOAnalyzerBAxisFunctionSettingsDescription")]
    public partial class BAxisWorkingPlaneFunction : SimpleFunction
    {

        /// <summary>
        /// Direction factor applied to the Z position.
        /// </summary>
        public int InverseFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Ruft den Wert des Parameters für den Deaktivierungsmodus ab bzw. legt diesen fest.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisWorkingFunctionDeactivationModeName", Description = "ISOAnalyzerBAxisWorkingFunctionDeactivationModeDescription", LineOrder = 1, IsOptional = true)]
        public FunctionParameter<int> ActiveMode { get; set; }

        /// <summary>
        /// Rotary axis X position
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsXPositionName", LineOrder = 2, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> XPosition { get; set; }

        /// <summary>
        /// Rotary axis Y position
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsYPositionName", LineOrder = 3, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> YPosition { get; set; }

        /// <summary>
        /// Rotary axis Z position
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsZPositionName", LineOrder = 4, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> ZPosition { get; set; }

        /// <summary>
        /// Rotation angle of the axis
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsAngleName", LineOrder = 5, UnitType = EnumUnitType.Angle)]
        public FunctionParameter<double> Angle { get; set; }

        /// <summary>
        /// Working side of the tool.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsWorkingSizeName", Description = "ISOAnalyzerBAxisFunctionSettingsWorkingSizeDescription", LineOrder = 6, IsOptional = true)]
        public FunctionParameter<int> WorkingSide { get; set; }

        /// <summary>
        /// The tool number for the correction tool.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsToolNumberName", IsToolNumber = true, LineOrder = 7)]
        public FunctionParameter<int> ToolNumber { get; set; }

        /// <summary>
        /// Manual geometry number
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerBAxisFunctionSettingsGeometryNumberName", IsGeometryNumber = true, LineOrder = 8, IsOptional = true)]
        public FunctionParameter<int> ToolCorrector { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BAxisWorkingPlaneFunction"/> class.
        /// </summary>
        public BAxisWorkingPlaneFunction()
        {
            // Each parameter gets a display name from StringResources. IsFunctionParameterDefined
            // later tells whether the code element actually supplied it.
            ActiveMode = new FunctionParameter<int>(StringResources.GetMessage(4852));
            XPosition = new FunctionParameter<double>(StringResources.GetMessage(2879));
            YPosition = new FunctionParameter<double>(StringResources.GetMessage(2873));
            ZPosition = new FunctionParameter<double>(StringResources.GetMessage(3165));
            Angle = new FunctionParameter<double>(StringResources.GetMessage(4855));
            WorkingSide = new FunctionParameter<int>(StringResources.GetMessage(9000));
            ToolNumber = new FunctionParameter<int>(StringResources.GetMessage(1480));
            ToolCorrector = new FunctionParameter<int>(StringResources.GetMessage(9003));
            // The starting factor comes from embedded data and can be replaced through the setter.
            // It sets the sign with which the Z term enters both Z formulas in Interprete.
            InverseFactor = EmbeddedDataReader.GetInt(89816);
        }

        /// <summary>
        /// Führt eine konkrete Interpretation aus, die von jeder
        /// Steuerungsfunktion individuell implementiert wird.
        /// Diese erste Parameter der Methode gibt an, welche Daten interpretiert
        /// werden sollen. Diese Daten sind nachher in dem zweiten Parameter hinterlegt.
        /// </summary>
        /// <param name="_InterpretationData">Daten, für die die Interpretation ausgeführt werden soll.</param>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Looks up the channel this call runs in by matching ChannelIndex against the
            // program's channel pairs.
            InterpretationDataChannel tblChannel = _InterpretationData.OwnerProgram.FirstOrDefault(p => p.Key == _InterpretationData.ChannelIndex).Value;

            // One result collects the errors and action blocks from every branch, and the method
            // returns it as its only element.
            InterpreterResult interpreterResult = new InterpreterResult();
            interpreterResult.SetFunctionResult(this);
            interpreterResult.AddInterpretedElement(FunctionCodeElement);

            // The mode parameter is evaluated only when it is supplied; otherwise an embedded
            // default is used. Zero selects the reset branch, and any other value selects
            // activation.
            if ((IsFunctionParameterDefined(ActiveMode) ? GetFunctionParameterValue(ActiveMode, _InterpretationData, interpreterResult) : EmbeddedDataReader.GetInt(89588)) == 0)
            {
                // Each saved register is written back into the channel that owns its axis, undoing
                // the snapshot taken during activation.
                foreach (AxisRegister currentRegister in _InterpretationData.StoredAxisRegisters)
                {
                    InterpretationDataChannel tblOwner = _InterpretationData.OwnerProgram.FirstOrDefault(p => p.Key == currentRegister.Axis.ChannelIndex).Value;
                    // A channel index with no matching entry yields a default pair with a null
                    // Value, and that register is skipped.
                    if (tblOwner != null)
                    {
                        AxisRegister tblAxisRegister = tblOwner.AssignedAxis.FirstOrDefault(p => p.Key == currentRegister.Axis).Value;
                        // Only axes that are still assigned in the owning channel are replaced; a
                        // saved register for an unassigned axis is dropped.
                        if (tblAxisRegister != null)
                        {
                            // Removing the entry first lets Add insert the saved register under a
                            // key that was already present.
                            tblOwner.AssignedAxis.Remove(tblAxisRegister.Axis);
                            tblOwner.AssignedAxis.Add(currentRegister.Axis, currentRegister);
                        }
                    }
                }
                // Clearing the store means a second reset has nothing left to restore.
                _InterpretationData.StoredAxisRegisters.Clear();
                if (tblChannel.BAxisWorkingPlane != null)
                {
                    // The plane object receives its new active flag before the channel drops its
                    // reference to it.
                    tblChannel.BAxisWorkingPlane.SetActive(EmbeddedDataReader.GetInt(89592) != 0);
                    tblChannel.BAxisWorkingPlane = null;
                }
                tblChannel.WorkingPlaneActive = EmbeddedDataReader.GetInt(89596) != 0;
                // The reset branch ends with a dwell whose time is read from embedded data.
                PauseFunctionIsoC pauseCommand = new PauseFunctionIsoC();
                pauseCommand.OwnerProgram = FunctionCodeElement.Root.OwnerProgram;
                pauseCommand.DwellTime.Add(EmbeddedDataReader.GetDouble(89600));
                IEnumerable<InterpreterResult> pauseResults = pauseCommand.Interprete(_InterpretationData);
            }
            else
            {
                // Both numbers start at the deactivation value, so a missing parameter leaves a
                // recognisable sentinel rather than zero.
                int tblToolNumber = Defaults.DeActivationValue;
                int tblToolCorrectorNumber = Defaults.DeActivationValue;

                // A missing tool number is recorded as an error and interpretation continues. The
                // sentinel then stops the tool lookup at the check on tblToolNumber.
                if (IsFunctionParameterDefined(ToolNumber))
                    tblToolNumber = GetFunctionParameterValue(ToolNumber, _InterpretationData, interpreterResult);
                else
                    interpreterResult.Errors.Add(new InterpreterException("InterpreterError0009", null) { OwnerProgram = FunctionCodeElement.Root.OwnerProgram });
                if (IsFunctionParameterDefined(ToolCorrector))
                    tblToolCorrectorNumber = GetFunctionParameterValue(ToolCorrector, _InterpretationData, interpreterResult);

                // An unspecified side stays at the sentinel. Unless that equals the manual
                // constant, it then takes the tool-side formula below.
                int tblWorkingSide = Defaults.DeActivationValue;
                if (IsFunctionParameterDefined(WorkingSide))
                {
                    tblWorkingSide = GetFunctionParameterValue(WorkingSide, _InterpretationData, interpreterResult);
                    // Any supplied value other than the manual or tool constant is coerced to the
                    // tool side. For example, an out-of-range 7 becomes BAxisWorkingSideTool.
                    if (tblWorkingSide != Defaults.BAxisWorkingSideManual && tblWorkingSide != Defaults.BAxisWorkingSideTool)
                        tblWorkingSide = Defaults.BAxisWorkingSideTool;
                }

                // These four checks only test that X, Y, Z and the angle are present. Each missing
                // one adds the same error code, and execution does not stop.
                if (!IsFunctionParameterDefined(XPosition))
                    interpreterResult.Errors.Add(new InterpreterException("InterpreterError0009", null) { OwnerProgram = FunctionCodeElement.Root.OwnerProgram });
                if (!IsFunctionParameterDefined(YPosition))
                    interpreterResult.Errors.Add(new InterpreterException("InterpreterError0009", null) { OwnerProgram = FunctionCodeElement.Root.OwnerProgram });
                if (!IsFunctionParameterDefined(ZPosition))
                    interpreterResult.Errors.Add(new InterpreterException("InterpreterError0009", null) { OwnerProgram = FunctionCodeElement.Root.OwnerProgram });
                if (!IsFunctionParameterDefined(Angle))
                    interpreterResult.Errors.Add(new InterpreterException("InterpreterError0009", null) { OwnerProgram = FunctionCodeElement.Root.OwnerProgram });

                // Tool entries are keyed by tool number times PreCalcMaxToolCorrectors plus the
                // corrector number. If the multiplier were 100, tool 5 with corrector 3 would use
                // key 503. Without a corrector, the sentinel is added instead.
                IDictionary<int, ToolInformation> tblToolData = _InterpretationData.OwnerMachine.GetToolData();

                // When the key is absent, the error code depends on whether the active tool's
                // number times DMaxNumber is itself a key. It reports InterpreterError1120 if that
                // key is absent and InterpreterError4389 if it is present.
                if (IsFunctionParameterDefined(ToolNumber) && !tblToolData.ContainsKey(tblToolNumber * Defaults.PreCalcMaxToolCorrectors + tblToolCorrectorNumber))
                    interpreterResult.Errors.Add(new InterpreterException(!tblToolData.ContainsKey(tblChannel.ActiveTool.Number * Defaults.DMaxNumber) ? "InterpreterError1120" : "InterpreterError4389", null) { CodeElement = ToolNumber.CodeElement });

                ToolInformation tblTool = null;
                // Only a tool number above the sentinel, with an existing key, produces positions
                // and actions. Otherwise the result carries only the function and any errors.
                if (tblToolNumber > Defaults.DeActivationValue)
                {
                    if (tblToolData.ContainsKey(tblToolNumber * Defaults.PreCalcMaxToolCorrectors + tblToolCorrectorNumber))
                    {
                        double tblXPosition, tblYPosition, tblZPosition;
                        foreach (var currentAxis in tblChannel.ToolHolder)
                        {
                            // X and two further directions, whose codes come from embedded data,
                            // are the axes whose registers get saved.
                            if (currentAxis.Key == EnumAxisDirection.X || (int)currentAxis.Key == EmbeddedDataReader.GetInt(89648) || (int)currentAxis.Key == EmbeddedDataReader.GetInt(89652))
                            {
                                // A Clone of each register found is stored rather than the live
                                // instance. The reset branch later writes these saved registers
                                // back.
                                AxisRegister tblAxisRegister = _InterpretationData.GetAxisRegister(currentAxis.Value.Item1, currentAxis.Value.Item2.AxisNr);
                                if (tblAxisRegister != null)
                                    _InterpretationData.StoredAxisRegisters.Add((AxisRegister)tblAxisRegister.Clone());
                            }
                        }
                        tblTool = tblToolData[tblToolNumber * Defaults.PreCalcMaxToolCorrectors + tblToolCorrectorNumber];
                        // Embedded defaults stand in for X and Y until a matching tool-holder axis
                        // supplies an offset. The Z default feeds into the Z formulas below.
                        tblXPosition = EmbeddedDataReader.GetDouble(89660);
                        tblYPosition = EmbeddedDataReader.GetDouble(89668);
                        tblZPosition = EmbeddedDataReader.GetDouble(89676);
                        if (tblWorkingSide == Defaults.BAxisWorkingSideManual)
                        {
                            foreach (var currentAxis in tblChannel.ToolHolder)
                            {
                                // Tool offsets are indexed by the holder axis's AxisNr, so the
                                // tool must define an offset for that axis number.
                                if (currentAxis.Key == EnumAxisDirection.X)
                                    tblXPosition = tblTool.AxisOffsets[currentAxis.Value.Item2.AxisNr].Offset;
                                else if ((int)currentAxis.Key == EmbeddedDataReader.GetInt(89688))
                                    tblYPosition = tblTool.AxisOffsets[currentAxis.Value.Item2.AxisNr].Offset;
                            }
                            // Manual side: Z is the current axis value minus the sum of an
                            // embedded constant and the Z default, scaled by InverseFactor. For
                            // example, an axis value of 200 and a sum of 50 give 150 with a factor
                            // of 1, or 250 with -1.
                            tblZPosition = _InterpretationData.GetAxisValue(EmbeddedDataReader.GetInt(89692), EmbeddedDataReader.GetDouble(89696), EmbeddedDataReader.GetInt(89704) != 0, EmbeddedDataReader.GetInt(89708) != 0) - (EmbeddedDataReader.GetDouble(89712) + tblZPosition) * InverseFactor;
                        }
                        else
                        {
                            // The tool side starts from an embedded offset. A tool-holder X axis
                            // replaces it with that axis's current assigned position, which is
                            // then added to Y.
                            double tblAxisOffset = EmbeddedDataReader.GetDouble(89720);
                            foreach (var currentAxis in tblChannel.ToolHolder)
                            {
                                if (currentAxis.Key == EnumAxisDirection.X)
                                {
                                    tblAxisOffset = tblChannel.AssignedAxis[currentAxis.Value.Item2].Position.Value;
                                    tblXPosition = tblTool.AxisOffsets[currentAxis.Value.Item2.AxisNr].Offset;
                                }
                                else if ((int)currentAxis.Key == EmbeddedDataReader.GetInt(89728))
                                    tblYPosition = tblTool.AxisOffsets[currentAxis.Value.Item2.AxisNr].Offset;
                            }
                            tblYPosition += tblAxisOffset;
                            // Tool side: the scaled term is added instead of subtracted. For
                            // example, 200 and 50 give 250 with a factor of 1, or 150 with -1.
                            tblZPosition = _InterpretationData.GetAxisValue(EmbeddedDataReader.GetInt(89732), EmbeddedDataReader.GetDouble(89736), EmbeddedDataReader.GetInt(89744) != 0, EmbeddedDataReader.GetInt(89748) != 0) + (EmbeddedDataReader.GetDouble(89752) + tblZPosition) * InverseFactor;
                        }

                        // The nested tool set gets its tool and corrector numbers from embedded
                        // data, not from this function's parameters.
                        ToolSetFunction tblToolSet = new ToolSetFunction();
                        tblToolSet.OwnerProgram = FunctionCodeElement.Root.OwnerProgram;
                        tblToolSet.ToolNumberParameter = new FunctionParameter(StringResources.GetMessage(1480), EmbeddedDataReader.GetInt(89760), null);
                        tblToolSet.GeometryCorrectorParameter = new FunctionParameter(StringResources.GetMessage(9000), EmbeddedDataReader.GetInt(89764), null);

                        // Only the nested result's action blocks are copied into this result, in
                        // the order they are produced.
                        foreach (var currentBlock in tblToolSet.Interprete(_InterpretationData).SelectMany(p => p.InterpretedActionBlocks))
                        {
                            interpreterResult.InterpretedActionBlocks.Add(currentBlock);
                        }

                        // The three positions are recorded in the order X, Z, Y. The axis
                        // identifiers and the trailing flags come from embedded data.
                        _InterpretationData.AddAxisPosition(new AxisPosition(EmbeddedDataReader.GetInt(89768), EmbeddedDataReader.GetInt(89772), tblXPosition), EmbeddedDataReader.GetInt(89776) != 0);
                        _InterpretationData.AddAxisPosition(new AxisPosition(EmbeddedDataReader.GetInt(89780), EmbeddedDataReader.GetInt(89784), tblZPosition), EmbeddedDataReader.GetInt(89788) != 0);
                        _InterpretationData.AddAxisPosition(new AxisPosition(EmbeddedDataReader.GetInt(89792), EmbeddedDataReader.GetInt(89796), tblYPosition), EmbeddedDataReader.GetInt(89800) != 0);

                        // The origin shift runs after the three AddAxisPosition calls on the same
                        // interpretation data.
                        OriginShiftingG59 tblOriginShiftingG59 = new OriginShiftingG59();
                        tblOriginShiftingG59.OwnerProgram = FunctionCodeElement.Root.OwnerProgram;
                        IEnumerable<InterpreterResult> tblResultG59 = tblOriginShiftingG59.Interprete(_InterpretationData);

                        PauseFunctionIsoC pauseCommand = new PauseFunctionIsoC();
                        pauseCommand.OwnerProgram = FunctionCodeElement.Root.OwnerProgram;
                        pauseCommand.DwellTime.Add(EmbeddedDataReader.GetDouble(89804));

                        IEnumerable<InterpreterResult> pauseResults = pauseCommand.Interprete(_InterpretationData);
                        // The channel's working-plane flag is set only here, after the tool set,
                        // positions, shift and pause have run.
                        tblChannel.WorkingPlaneActive = EmbeddedDataReader.GetInt(89812) != 0;
                    }

                }
            }

            // The function is set on the result again after both branches, so that errors and
            // blocks added along the way are followed by this call.
            interpreterResult.SetFunctionResult(this);
            IList<InterpreterResult> result = new List<InterpreterResult>();
            result.Add(interpreterResult);
            return result;
        }

        /// <summary>
        /// Erzeugt eine Kopie einer Steuerungsfunktion, die genauso hinterlegt
        /// ist, wie als Metadatum im Programmdurchlauf.
        /// </summary>
        /// <param name="_FunctionCodeElement">Code zu der neuen Funktion.</param>
        /// <returns>Klon für den Programmdurchlaufcode.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The new instance gets freshly built parameters from the constructor.
            // InitializeInstance then ties them to the given code element, so instances share no
            // parameter values.
            BAxisWorkingPlaneFunction newFunction = new BAxisWorkingPlaneFunction();
            InitializeInstance(newFunction, _FunctionCodeElement);
            return newFunction;
        }
    }
}
