/*
 * Interprets a G903 tool-indexing macro call on the server main channel. It reads the T and D tool
 * identifiers, the F feedrate and optional X, Y and Z targets, then looks up per-axis values for
 * the requested tool and for the tool currently active on the channel. For each axis it stores the
 * absolute difference between the two tools' values in the m_*DiferanceBetweenCurrentAndNewTool
 * fields on this instance. Failed lookups, missing axis values and an unsupported G41G42 mode are
 * reported through AddError under the "G903" key, but interpretation carries on through every
 * later step.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
    {
        /// <summary>
        /// Parsing and all tool lookups finish before ResetVariables runs, and the direction
        /// handling runs only after BeginFunction.
        /// </summary>
        protected override void InterpreteFunction()
        {
            // This channel supplies the channel number used to map each axis letter to its
            // register, and it supplies the active tool value read further down.
            InterpretationDataChannel ch = ChannelsManager.Instance.ResolveServerMainChannel(this);

            // These presence flags are captured before AnalyzeGeometryParameter and
            // AnalyzeFeedrateParameter run.
            var hasPositionX = ParameterExists("X");
            var hasPositionY = ParameterExists("Y");
            var hasPositionZ = ParameterExists("Z");

            // T is analyzed with the true flag and D with false. The results are written by
            // reference into m_NewToolNumber and m_NewCorrectorToolNumber, which drive the
            // new-tool lookups below.
            AnalyzeGeometryParameter("T", ref m_NewToolNumber, "ToolNumber", true, false);
            AnalyzeGeometryParameter("D", ref m_NewCorrectorToolNumber, "CorrectorToolNumber", false, false);

            ToolByNumberRequest.Request(this, m_NewToolNumber, m_NewCorrectorToolNumber);

            // A T equal to NoneToolNumber is reported with the T and D values joined as
            // "T<number>D<number>", and execution continues.
            if (m_NewToolNumber == NoneToolNumber)
            {
                AddError("G903", new List<object> { "T" + m_NewToolNumber + "D" + m_NewCorrectorToolNumber });
            }

            AnalyzeFeedrateParameter("F", ref m_Feedrate, m_FeedrateOverride, m_RapidFeedrateOverride);

            // For each axis given, the axis letter is mapped through the channel's axis index to a
            // register. That register's current position becomes the clearance distance, and the
            // offset to the target is stored. For example, a Y target of 120 with a current
            // position of 80 gives approachSpeedY = 40. X halves the difference, so a target of
            // 100 with a current position of 40 gives 30.
            if (HasParameter("X"))
            {
                if (hasPositionX)
                {
                    m_NewPosX = ParameterValue<double>("X");
                    var parameterName = "X";

                    var axisIndexValue = ChannelsCommandExecutor.Instance.ChannelsInformation[ch.ChannelNumber].GetAxisIndexValue(parameterName);
                    var correspondingNameAxis = Axis.GetCorrespondingNameAxis(parameterName, axisIndexValue);
                    var axisRegister = GetAxisRegister(correspondingNameAxis);

                    clearanceDistanceX = GetAxisPosition(axisRegister);
                    approachSpeedX = (m_NewPosX - clearanceDistanceX) / 2.0;
                    m_MoveOnAxisN3InX = true;
                }
                else
                {
                    // This branch runs only when HasParameter and ParameterExists disagree for the
                    // same letter.
                    AddError("G903", new List<object> { "Missing X" });
                }
            }

            if (HasParameter("Y"))
            {
                if (hasPositionY)
                {
                    m_NewPosY = ParameterValue<double>("Y");
                    var parameterName = "Y";

                    var axisIndexValue = ChannelsCommandExecutor.Instance.ChannelsInformation[ch.ChannelNumber].GetAxisIndexValue(parameterName);
                    var correspondingNameAxis = Axis.GetCorrespondingNameAxis(parameterName, axisIndexValue);
                    var axisRegister = GetAxisRegister(correspondingNameAxis);

                    clearanceDistanceY = GetAxisPosition(axisRegister);
                    approachSpeedY = m_NewPosY - clearanceDistanceY;
                    m_MoveOnAxisN3InY = true;
                }
                else
                {
                    AddError("G903", new List<object> { "Missing Y" });
                }
            }

            if (HasParameter("Z"))
            {
                if (hasPositionZ)
                {
                    m_NewPosZ = ParameterValue<double>("Z");
                    var parameterName = "Z";

                    var axisIndexValue = ChannelsCommandExecutor.Instance.ChannelsInformation[ch.ChannelNumber].GetAxisIndexValue(parameterName);
                    var correspondingNameAxis = Axis.GetCorrespondingNameAxis(parameterName, axisIndexValue);
                    var axisRegister = GetAxisRegister(correspondingNameAxis);

                    clearanceDistanceZ = GetAxisPosition(axisRegister);
                    approachSpeedZ = m_NewPosZ - clearanceDistanceZ;
                    m_MoveOnAxisN3InZ = true;
                }
                else
                {
                    AddError("G903", new List<object> { "Missing Z" });
                }
            }

            // A fixation point equal to NoneFixationPoint is reported with the same T/D text as
            // the tool-number check.
            m_FixationPointNewTool = FixationPointByToolRequest.Request(this, m_NewToolNumber, m_NewCorrectorToolNumber);

            if (m_FixationPointNewTool == NoneFixationPoint)
            {
                AddError("G903", new List<object> { "T" + m_NewToolNumber + "D" + m_NewCorrectorToolNumber });
            }

            // The new tool's values are read at the labels that PositionOnToolRequest returns for
            // FixationPoint, and each value is shifted by that axis's approachSpeed. An axis that
            // was not given adds whatever value its approachSpeed field already holds.
            var toolInformation = ToolByNumberRequest.Request(this, m_NewToolNumber, m_NewCorrectorToolNumber);
            indexingLabel = PositionOnToolRequest.Request(this, "X", FixationPoint);
            currentPosX = GetValueToolRequest.Request(this, toolInformation, indexingLabel);
            fixationPosX = currentPosX + approachSpeedX;

            indexingLabel = PositionOnToolRequest.Request(this, "Y", FixationPoint);
            currentPosY = GetValueToolRequest.Request(this, toolInformation, indexingLabel);
            fixationPosY = currentPosY + approachSpeedY;

            indexingLabel = PositionOnToolRequest.Request(this, "Z", FixationPoint);
            currentPosZ = GetValueToolRequest.Request(this, toolInformation, indexingLabel);
            fixationPosZ = currentPosZ + approachSpeedZ;

            // The channel's active tool value is decoded into a tool number (pendingToolCycles)
            // and a corrector (toolChangeCount). A tool number of zero is reported with no
            // arguments.
            var activeToolValue = ch.GetActivetoolValue();
            pendingToolCycles = GetActiveToolValueCommand.Run(activeToolValue);
            toolChangeCount = GetActiveToolOffset.Run(activeToolValue);

            if (pendingToolCycles == 0)
            {
                AddError("G903", null);
            }

            m_FixationPointCurrentTool = ActiveFixationPointRequest.Request(this);

            if (m_FixationPointCurrentTool == NoneFixationPoint)
            {
                AddError("G903", null);
            }

            // The same three labels are read for the active tool, so each toolOffset is compared
            // with the matching fixationPos. For example, a toolOffsetZ of 50 and a fixationPosZ
            // of 65 give a Z difference of 15 whichever operand is larger.
            toolInformation = ToolByNumberRequest.Request(this, pendingToolCycles, toolChangeCount);
            indexingLabel = PositionOnToolRequest.Request(this, "X", FixationPoint);
            toolOffsetX = GetValueToolRequest.Request(this, toolInformation, indexingLabel);

            indexingLabel = PositionOnToolRequest.Request(this, "Y", FixationPoint);
            toolOffsetY = GetValueToolRequest.Request(this, toolInformation, indexingLabel);

            indexingLabel = PositionOnToolRequest.Request(this, "Z", FixationPoint);
            toolOffsetZ = GetValueToolRequest.Request(this, toolInformation, indexingLabel);

            m_XDiferanceBetweenCurrentAndNewTool = Math.Abs(toolOffsetX - fixationPosX);
            m_YDiferanceBetweenCurrentAndNewTool = Math.Abs(toolOffsetY - fixationPosY);
            m_ZDiferanceBetweenCurrentAndNewTool = Math.Abs(toolOffsetZ - fixationPosZ);

            ResetVariables();

            // G41G42 is read into toolIndexingMode only after ResetVariables has run.
            AnalyzeGeometryParameter("G41G42", ref toolIndexingMode, "ToolIndexingMode", false, false);

            BeginFunction(this);

            // For the Right mode, m_DirectionArrowAxisInversed equal to 1 selects
            // ModifyCoordinatesLeft, and any other value selects ModifyCoordinatesRight. Modes
            // other than Right, Clockwise and CounterClockwise are reported with the mode appended
            // to "G41G42".
            if (toolIndexingMode == DirectionArrow.Right)
            {
                if (m_DirectionArrowAxisInversed == 1)
                {
                    ModifyCoordinatesLeft(this);
                }
                else
                {
                    ModifyCoordinatesRight(this);
                }
            }
            else if (toolIndexingMode == DirectionArrow.Clockwise)
            {
                ClockWise(this);
            }
            else if (toolIndexingMode == DirectionArrow.CounterClockwise)
            {
                CounterClockWise(this);
            }
            else
            {
                AddError("G903", new List<object> { "G41G42" + toolIndexingMode });
            }

            // This call runs in every case, including after an unsupported mode has been reported.
            IdleMachineHelperFixPosition(this);
        }
    }
}
