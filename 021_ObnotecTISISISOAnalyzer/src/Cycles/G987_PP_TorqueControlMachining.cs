/*
 * Implements the G987 torque-controlled machining cycle as a post-processor macro: it reads a
 * target position on one of X, Y, Z or C plus a required torque E and feed F, then writes a block
 * of instructions for one axis. InterpreteFunction is the entry point. It validates the parameters
 * through ReadParameters, may compensate the selected plane, and then calls exactly one per-axis
 * method. Each per-axis method compares the target with a reference to pick the m_Direction value,
 * appends instruction lines only when the interpreter reports a machine feed rate, and always runs
 * a StopTimerFunction whose results are added to this function's output.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using ISIS.ISOAnalyzer.Data;
    using ISIS.ISOAnalyzer.Data.Functions;
    using ISIS.ISOAnalyzer.Data.Movements;
    using ISIS.ISOAnalyzer.Data.Tokens;
    using TISIS.ISOAnalyzer.Interpreter.Data;
    using TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using TISIS.ISOAnalyzer.Functions;
    using TISIS.ISOAnalyzer.Functions.Devices;
    using TISIS.ISOAnalyzer.Macros;
    using Obnotec.TISIS.ISOAnalyzer;

    // The attributes declare the G987 parameters. X, Y, Z and C are optional, while E (torque) and
    // F (maximal feed) are marked non-optional. LineOrder sets their order in the assistant, and
    // the keys match the letters that ReadParameters and the UsePostProcessorParameter checks look
    // up.
    [FunctionAttribute(HelpIdent = "G987", Name = "ISOAnalyzerTorqueControlMachiningName", PostProcessor = true)]
    [MacroParametersAttribute(KeyName = "X", ParameterName = "PositionX", UnitType = EnumUnitType.Length, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G987_X_ISO.png", IsOptional = true, LineOrder = 1, ParameterType = typeof(Double), Name = "ISOAnalyzerPositionXName", Description = "ISOAnalyzerPositionXName")]
    [MacroParametersAttribute(KeyName = "Y", ParameterName = "PositionY", UnitType = EnumUnitType.Length, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G987_Y_ISO.png", IsOptional = true, LineOrder = 2, ParameterType = typeof(Double), Name = "ISOAnalyzerPositionYName", Description = "ISOAnalyzerPositionYName")]
    [MacroParametersAttribute(KeyName = "Z", ParameterName = "PositionZ", UnitType = EnumUnitType.Length, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G987_Z_ISO.png", IsOptional = true, LineOrder = 3, ParameterType = typeof(Double), Name = "ISOAnalyzerPositionZName", Description = "ISOAnalyzerPositionZName")]
    [MacroParametersAttribute(KeyName = "C", ParameterName = "PositionC", UnitType = EnumUnitType.Length, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G987_C_ISO.png", IsOptional = true, LineOrder = 4, ParameterType = typeof(Double), Name = "ISOAnalyzerPositionCName", Description = "ISOAnalyzerPositionCName")]
    [MacroParametersAttribute(KeyName = "E", ParameterName = "Torque", UnitType = EnumUnitType.spindleTorque, IsOptional = false, LineOrder = 7, ParameterType = typeof(Double), Name = "ISOAnalyzerTorqueName", Description = "ISOAnalyzerTorqueName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G987_E_ISO.png")]
    [MacroParametersAttribute(KeyName = "F", ParameterName = "MaximalFeed", UnitType = EnumUnitType.Feed, IsOptional = false, LineOrder = 8, ParameterType = typeof(Double), Description = "ISOAnalyzerMaximalFeedName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G987_F_ISO.png", Name = "ISOAnalyzerMaximalFeedName")]
    public partial class G987_PP_TorqueControlMachining : MacroFunctionBase
    {
        #region Private variables

        // Targets read from the X, Y, Z and C words. They are filled by ReadMacroParameter, and
        // only the target for the axis that gets dispatched is used.
        private double m_PositionX;
        private double m_PositionY;
        private double m_PositionZ;
        private double m_PositionC;
        // Values from the E and F words. Each is written into the per-axis output both on its own
        // line and inside the concatenated torque line.
        private double m_Torque;
        private double m_Feedrate;
        // Counts the axis words that are present. It starts at the field default of zero and is
        // compared with a limit at the end of ReadParameters.
        private int m_NumParameters;
        // Collects the names of the axes present for the too-many-axes error. It starts as null,
        // which C# string concatenation treats as empty.
        private string m_Message;
        // Current machine positions read before the move. They are used only for the direction
        // comparison against the matching target.
        private double m_PositionX1;
        private double m_PositionY1;
        private double m_PositionZ1;
        // Default direction value. It is replaced only when a per-axis method finds the current
        // position greater than the target (or, for C, the target below a constant), so it
        // persists unless that condition holds.
        private double m_Direction = InterpreterRuntime.NumericConstants.GetDouble(145588);
        #endregion

        public G987_PP_TorqueControlMachining() : base()
        {
        }
        // Factory used by the interpreter. Each code element gets a fresh instance, so counters
        // such as m_NumParameters and the default m_Direction start clean for every G987 call.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G987_PP_TorqueControlMachining l_Function = new G987_PP_TorqueControlMachining();
            l_Function.SetFunctionCode(_FunctionCodeElement);
            return l_Function;
        }
        // Runs the cycle in a fixed order: comment, tool check, parameter read, optional plane
        // compensation, then axis dispatch. Parameters must be read before dispatch because the
        // axis methods use the fields filled by ReadParameters.
        protected override void InterpreteFunction()
        {
            this.CreateComment(@"TORQUE CONTROL MACHINING", null);
            this.CheckAdvancedCNCToolRadio();
            this.ReadParameters();
            // Plane compensation is applied only when the channel of the selected spindle reports
            // a tool compensation other than None.
            if (this.GetContext().SelectMachine().CreateChannel(this.GetContext().SelectSpindle()).GetCompensation() != EnumToolCompensation.None)
                this.CompensateSelectedPlane();
            // The axis checks run in priority order X, Y, Z, C, and each returns after handling
            // its axis. If several axes are given and ReadParameters' error handling does not stop
            // execution, only the first present axis in that order produces output.
            if (this.UsePostProcessorParameter("X"))
            {
                this.TorqueControlMachiningAxisX();
                return;
            }
            if (this.UsePostProcessorParameter("Y"))
            {
                this.TorqueControlMachiningAxisY();
                return;
            }
            if (this.UsePostProcessorParameter("Z"))
            {
                this.TorqueControlMachiningAxisZ();
                return;
            }
            // C is the last candidate. If no axis word is present, nothing is generated here;
            // ReadParameters has already reported the missing parameter in that case.
            if (this.UsePostProcessorParameter("C"))
            {
                this.TorqueControlMachiningAxisC();
            }
        }
        // Reads every macro parameter with flags and bounds taken from the runtime numeric
        // constants. It then checks that at least one axis word exists and that the number of axis
        // words does not exceed the limit. The order matters, since the axis-count logic runs
        // after all values have been read.
        private void ReadParameters()
        {
            // Each axis read passes four boolean flags, a null argument and a lower and upper
            // bound, all drawn from the constant table, so validation ranges are configured there
            // rather than here.
            this.ReadMacroParameter(ref m_PositionX, "X",
                InterpreterRuntime.NumericConstants.GetInt(145156) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145160) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145164) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145168) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(145172),
                InterpreterRuntime.NumericConstants.GetDouble(145180));
            this.ReadMacroParameter(ref m_PositionY, "Y",
                InterpreterRuntime.NumericConstants.GetInt(145188) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145192) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145196) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145200) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(145204),
                InterpreterRuntime.NumericConstants.GetDouble(145212));
            this.ReadMacroParameter(ref m_PositionZ, "Z",
                InterpreterRuntime.NumericConstants.GetInt(145220) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145224) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145228) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145232) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(145236),
                InterpreterRuntime.NumericConstants.GetDouble(145244));
            this.ReadMacroParameter(ref m_PositionC, "C",
                InterpreterRuntime.NumericConstants.GetInt(145252) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145256) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145260) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145264) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(145268),
                InterpreterRuntime.NumericConstants.GetDouble(145276));
            // The torque bounds come from integer constants that are widened to nullable doubles
            // before being passed as the minimum and maximum for E.
            double? l_TorqueMinimum = InterpreterRuntime.NumericConstants.GetInt(145292);
            double? l_TorqueMaximum = InterpreterRuntime.NumericConstants.GetInt(145296);
            this.ReadMacroParameter(ref m_Torque, "E",
                InterpreterRuntime.NumericConstants.GetInt(145284) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145288) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145300) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145304) != 0,
                null,
                l_TorqueMinimum,
                l_TorqueMaximum);
            // Only the feed minimum is held in a local; the maximum is passed inline from the
            // constant table.
            double? l_FeedMinimum = InterpreterRuntime.NumericConstants.GetDouble(145316);
            this.ReadMacroParameter(ref m_Feedrate, "F",
                InterpreterRuntime.NumericConstants.GetInt(145308) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145312) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145324) != 0,
                InterpreterRuntime.NumericConstants.GetInt(145328) != 0,
                null,
                l_FeedMinimum,
                InterpreterRuntime.NumericConstants.GetDouble(145332));
            // Raises the missing-parameter error when none of X, Y, Z or C was supplied. The
            // single argument is a string-table message inserted into the exception text.
            if (!this.UsePostProcessorParameter("X") && !this.UsePostProcessorParameter("Y") && !this.UsePostProcessorParameter("Z") && !this.UsePostProcessorParameter("C"))
            {
                List<object> l_MissingParameters = new List<object>();
                l_MissingParameters.Add(InterpreterRuntime.StringTable.GetMessage(36597));
                ISIS.ISOAnalyzer.Common.Exceptions.CNexusException.HandleException(this, InterpreterRuntime.StringTable.GetMessage(13587), l_MissingParameters);
            }
            // X always contributes its bare letter because it is checked first. Each present axis
            // adds its own constant to the counter, so the counter reflects how many axes were
            // given.
            if (this.UsePostProcessorParameter("X"))
            {
                m_Message = "X";
                m_NumParameters += InterpreterRuntime.NumericConstants.GetInt(145340);
            }
            if (this.UsePostProcessorParameter("Y"))
            {
                // Once the counter is above the threshold, a string-table entry is appended
                // instead of the bare letter. For example, with X and Y present, Y's text depends
                // on whether the count after X exceeds this constant.
                if (m_NumParameters > InterpreterRuntime.NumericConstants.GetInt(145344))
                    m_Message = m_Message + InterpreterRuntime.StringTable.GetMessage(36612);
                else
                    m_Message = m_Message + "Y";
                m_NumParameters += InterpreterRuntime.NumericConstants.GetInt(145348);
            }
            if (this.UsePostProcessorParameter("Z"))
            {
                if (m_NumParameters > InterpreterRuntime.NumericConstants.GetInt(145352))
                    m_Message = m_Message + InterpreterRuntime.StringTable.GetMessage(36617);
                else
                    m_Message = m_Message + "Z";
                m_NumParameters += InterpreterRuntime.NumericConstants.GetInt(145356);
            }
            if (this.UsePostProcessorParameter("C"))
            {
                if (m_NumParameters > InterpreterRuntime.NumericConstants.GetInt(145360))
                    m_Message = m_Message + InterpreterRuntime.StringTable.GetMessage(36622);
                else
                    m_Message = m_Message + "C";
                m_NumParameters += InterpreterRuntime.NumericConstants.GetInt(145364);
            }
            // When the counter exceeds the limit, the accumulated axis message is passed as the
            // parameter of an exception with the title key "ISOAnalyzerExceptionTitle".
            if (m_NumParameters > InterpreterRuntime.NumericConstants.GetInt(145368))
            {
                List<object> l_Parameters = new List<object>();
                l_Parameters.Add(m_Message);
                ISIS.ISOAnalyzer.Common.Exceptions.CNexusException.HandleException(this, "ISOAnalyzerExceptionTitle", l_Parameters);
            }
        }

        // Generates the X-axis torque move. It reads the current machine X position to choose the
        // direction, then appends instruction lines only if a machine feed rate is available. The
        // stop-timer results are added in every case.
        private void TorqueControlMachiningAxisX()
        {
            // The axis name is resolved through the axis index before the coordinate register is
            // looked up, so the position read below comes from the machine axis that maps to X.
            String l_AxisName = this.ResolveAxisName("X", this.GetAxisIndex());
            AxisRegister l_AxisCoordinate = this.GetAxisCoordinate(l_AxisName);
            m_PositionX1 = this.GetCurrentMachineAxisPosition(l_AxisCoordinate);
            // The direction is replaced only when the current position is greater than the target.
            // For example, current 50 and target 20 switch m_Direction to the other constant,
            // while current 20 and target 50 keep the field's default.
            if (m_PositionX1 > m_PositionX)
                m_Direction = InterpreterRuntime.NumericConstants.GetDouble(145372);
            // The stop timer is built with the axis instruction name before any text is written.
            // It is executed after the feed-rate block, so it runs even when no instructions are
            // appended.
            StopTimerFunction l_StopTimerFunction = new StopTimerFunction();
            l_StopTimerFunction.AddParameter(this.GetAxisInstructionName());
            if (this.Interpreter.HasMachineFeedRate())
            {
                // A line break is inserted first when this output does not share the current block
                // or a new ISO block was flagged. The flag is cleared so the next writer does not
                // add another break.
                if (!this.m_SameBlock || this.m_NewISOBlock)
                {
                    this.GetBlockInstructions().AppendLine();
                    this.m_NewISOBlock = false;
                }
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36627));
                this.GetBlockInstructions().AppendLine();
                // Numbers are formatted with double.ToString using the invariant culture.
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36640) + m_Feedrate.ToString(CultureInfo.InvariantCulture));
                this.GetBlockInstructions().AppendLine();
                // The direction value chosen above selects between two string-table prefixes for
                // the target line. Both variants end with the same suffix message.
                if (m_Direction == InterpreterRuntime.NumericConstants.GetDouble(145384))
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36651) + m_PositionX.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                else
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36731) + m_PositionX.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                this.GetBlockInstructions().AppendLine();
                // Builds the torque line from seven parts: alternating string-table fragments with
                // the torque, X target and feed values. These are concatenated and appended as a
                // single line.
                StringBuilder l_CurrentBlockGI = this.GetBlockInstructions();
                string[] l_Arguments = new string[7];
                l_Arguments[0] = InterpreterRuntime.StringTable.GetMessage(36800);
                l_Arguments[1] = m_Torque.ToString(CultureInfo.InvariantCulture);
                l_Arguments[2] = InterpreterRuntime.StringTable.GetMessage(36819);
                l_Arguments[3] = m_PositionX.ToString(CultureInfo.InvariantCulture);
                l_Arguments[4] = InterpreterRuntime.StringTable.GetMessage(36824);
                l_Arguments[5] = m_Feedrate.ToString(CultureInfo.InvariantCulture);
                l_Arguments[6] = InterpreterRuntime.StringTable.GetMessage(36831);
                l_CurrentBlockGI.Append(String.Concat(l_Arguments));
                this.GetBlockInstructions().AppendLine();
                // Two fixed lines close the block. The same pair ends the output of every axis
                // method.
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36844));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36889));
                this.GetBlockInstructions().AppendLine();
            }
            // The results are materialized into a list, unless they are already a list, so they
            // are passed to AddResults as one list.
            IEnumerable<InterpreterResult> l_ExecuteResult = l_StopTimerFunction.Execute(this.GetContext());
            IList<InterpreterResult> l_ExecuteResultL = l_ExecuteResult as IList<InterpreterResult> ?? l_ExecuteResult.ToList();
            this.AddResults(l_ExecuteResultL);
        }
        // Same flow as the X method, applied to the Y target and the current machine Y position.
        // Only the string-table entries for the direction lines and the axis fragment differ.
        private void TorqueControlMachiningAxisY()
        {
            String l_AxisName = this.ResolveAxisName("Y", this.GetAxisIndex());
            AxisRegister l_AxisCoordinate = this.GetAxisCoordinate(l_AxisName);
            m_PositionY1 = this.GetCurrentMachineAxisPosition(l_AxisCoordinate);
            // The direction switches when the current Y is above the target Y, using its own
            // constant for the replacement value.
            if (m_PositionY1 > m_PositionY)
                m_Direction = InterpreterRuntime.NumericConstants.GetDouble(145424);
            StopTimerFunction l_StopTimerFunction = new StopTimerFunction();
            l_StopTimerFunction.AddParameter(this.GetAxisInstructionName());
            if (this.Interpreter.HasMachineFeedRate())
            {
                if (!this.m_SameBlock || this.m_NewISOBlock)
                {
                    this.GetBlockInstructions().AppendLine();
                    this.m_NewISOBlock = false;
                }
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36627));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36640) + m_Feedrate.ToString(CultureInfo.InvariantCulture));
                this.GetBlockInstructions().AppendLine();
                // Chooses the Y-specific direction prefix. The torque line below uses the Y axis
                // fragment.
                if (m_Direction == InterpreterRuntime.NumericConstants.GetDouble(145436))
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36898) + m_PositionY.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                else
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36967) + m_PositionY.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                this.GetBlockInstructions().AppendLine();
                StringBuilder l_CurrentBlockGI = this.GetBlockInstructions();
                string[] l_Arguments = new string[7];
                l_Arguments[0] = InterpreterRuntime.StringTable.GetMessage(36800);
                l_Arguments[1] = m_Torque.ToString(CultureInfo.InvariantCulture);
                l_Arguments[2] = InterpreterRuntime.StringTable.GetMessage(37036);
                l_Arguments[3] = m_PositionY.ToString(CultureInfo.InvariantCulture);
                l_Arguments[4] = InterpreterRuntime.StringTable.GetMessage(36824);
                l_Arguments[5] = m_Feedrate.ToString(CultureInfo.InvariantCulture);
                l_Arguments[6] = InterpreterRuntime.StringTable.GetMessage(36831);
                l_CurrentBlockGI.Append(String.Concat(l_Arguments));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36844));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36889));
                this.GetBlockInstructions().AppendLine();
            }
            IEnumerable<InterpreterResult> l_ExecuteResult = l_StopTimerFunction.Execute(this.GetContext());
            IList<InterpreterResult> l_ExecuteResultL = l_ExecuteResult as IList<InterpreterResult> ?? l_ExecuteResult.ToList();
            this.AddResults(l_ExecuteResultL);
        }
        // Same flow for the Z axis. The current machine Z position decides the direction, and
        // Z-specific string-table entries are used for the target and torque lines.
        private void TorqueControlMachiningAxisZ()
        {
            String l_AxisName = this.ResolveAxisName("Z", this.GetAxisIndex());
            AxisRegister l_AxisCoordinate = this.GetAxisCoordinate(l_AxisName);
            m_PositionZ1 = this.GetCurrentMachineAxisPosition(l_AxisCoordinate);
            // For example, current Z 10 and target Z -5 give 10 > -5, so m_Direction takes the
            // replacement constant.
            if (m_PositionZ1 > m_PositionZ)
                m_Direction = InterpreterRuntime.NumericConstants.GetDouble(145476);
            StopTimerFunction l_StopTimerFunction = new StopTimerFunction();
            l_StopTimerFunction.AddParameter(this.GetAxisInstructionName());
            if (this.Interpreter.HasMachineFeedRate())
            {
                if (!this.m_SameBlock || this.m_NewISOBlock)
                {
                    this.GetBlockInstructions().AppendLine();
                    this.m_NewISOBlock = false;
                }
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36627));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36640) + m_Feedrate.ToString(CultureInfo.InvariantCulture));
                this.GetBlockInstructions().AppendLine();
                if (m_Direction == InterpreterRuntime.NumericConstants.GetDouble(145488))
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(37041) + m_PositionZ.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                else
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(37162) + m_PositionZ.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                this.GetBlockInstructions().AppendLine();
                StringBuilder l_CurrentBlockGI = this.GetBlockInstructions();
                string[] l_Arguments = new string[7];
                l_Arguments[0] = InterpreterRuntime.StringTable.GetMessage(36800);
                l_Arguments[1] = m_Torque.ToString(CultureInfo.InvariantCulture);
                l_Arguments[2] = InterpreterRuntime.StringTable.GetMessage(37283);
                l_Arguments[3] = m_PositionZ.ToString(CultureInfo.InvariantCulture);
                l_Arguments[4] = InterpreterRuntime.StringTable.GetMessage(36824);
                l_Arguments[5] = m_Feedrate.ToString(CultureInfo.InvariantCulture);
                l_Arguments[6] = InterpreterRuntime.StringTable.GetMessage(36831);
                l_CurrentBlockGI.Append(String.Concat(l_Arguments));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36844));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36889));
                this.GetBlockInstructions().AppendLine();
            }
            IEnumerable<InterpreterResult> l_ExecuteResult = l_StopTimerFunction.Execute(this.GetContext());
            IList<InterpreterResult> l_ExecuteResultL = l_ExecuteResult as IList<InterpreterResult> ?? l_ExecuteResult.ToList();
            this.AddResults(l_ExecuteResultL);
        }
        // C is handled differently from the linear axes: no axis name is resolved and no current
        // position is read, so the direction depends only on the target value.
        private void TorqueControlMachiningAxisC()
        {
            // The direction switches when the C target is below a constant threshold rather than
            // below the current position.
            if (m_PositionC < InterpreterRuntime.NumericConstants.GetDouble(145528))
                m_Direction = InterpreterRuntime.NumericConstants.GetDouble(145536);
            StopTimerFunction l_StopTimerFunction = new StopTimerFunction();
            l_StopTimerFunction.AddParameter(this.GetAxisInstructionName());
            // The emitted block has the same structure as the linear axes, with C-specific
            // prefixes and fragments.
            if (this.Interpreter.HasMachineFeedRate())
            {
                if (!this.m_SameBlock || this.m_NewISOBlock)
                {
                    this.GetBlockInstructions().AppendLine();
                    this.m_NewISOBlock = false;
                }
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36627));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36640) + m_Feedrate.ToString(CultureInfo.InvariantCulture));
                this.GetBlockInstructions().AppendLine();
                if (m_Direction == InterpreterRuntime.NumericConstants.GetDouble(145548))
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(37288) + m_PositionC.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                else
                    this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(37325) + m_PositionC.ToString(CultureInfo.InvariantCulture) + InterpreterRuntime.StringTable.GetMessage(36720));
                this.GetBlockInstructions().AppendLine();
                StringBuilder l_CurrentBlockGI = this.GetBlockInstructions();
                string[] l_Arguments = new string[7];
                l_Arguments[0] = InterpreterRuntime.StringTable.GetMessage(36800);
                l_Arguments[1] = m_Torque.ToString(CultureInfo.InvariantCulture);
                // This is the C fragment inserted between the torque value and the C target in the
                // concatenated line.
                l_Arguments[2] = InterpreterRuntime.StringTable.GetMessage(37362);
                l_Arguments[3] = m_PositionC.ToString(CultureInfo.InvariantCulture);
                l_Arguments[4] = InterpreterRuntime.StringTable.GetMessage(36824);
                l_Arguments[5] = m_Feedrate.ToString(CultureInfo.InvariantCulture);
                l_Arguments[6] = InterpreterRuntime.StringTable.GetMessage(36831);
                l_CurrentBlockGI.Append(String.Concat(l_Arguments));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36844));
                this.GetBlockInstructions().AppendLine();
                this.GetBlockInstructions().Append(InterpreterRuntime.StringTable.GetMessage(36889));
                this.GetBlockInstructions().AppendLine();
            }
            // As with the linear axes, the stop timer runs and its results are added whether or
            // not instruction text was written.
            IEnumerable<InterpreterResult> l_ExecuteResult = l_StopTimerFunction.Execute(this.GetContext());
            IList<InterpreterResult> l_ExecuteResultL = l_ExecuteResult as IList<InterpreterResult> ?? l_ExecuteResult.ToList();
            this.AddResults(l_ExecuteResultL);
        }

    }
}
