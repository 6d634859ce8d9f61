/*
 * Computes, for a linear move in the main channel, two start points and two offsets in a plane
 * whose X is the master axis and whose Y is the slave axis, and stores them on the channel's NC
 * data. Start values come from the spindle's axis registers, or from the axis position divided by
 * a unit factor. Each target value comes from a move's computed axis values, looked up first under
 * the "AX" key and then under the "RA" key, divided by a conversion factor and, when relative,
 * added to the start value. The first pair runs from the register start to the NormalLinearMove
 * target. The second pair starts at that target and runs to the LinearMoveFunction target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.Interpolator;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System.Windows;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        /// <summary>
        /// dataToChange supplies the moves, axes and settings, while dataFromInitPos only supplies
        /// the resume flag used for the second pair; results go to four NC fields and nothing is
        /// returned.
        /// </summary>
        private void DrawMoveSegments(InterpretationDataGeneral dataToChange, InterpretationDataGeneral dataFromInitPos, string masterAxisName, string slaveAxisName, 
            string masterAxisAddress, string slaveAxisAddress)
        {
            //Get the interpretationDataChannel
            InterpretationDataChannel dataChannelToChange = dataToChange.Channels.FirstOrDefault
                (x=> x.Value.CNC.MainChannel).Value;

            InterpretationDataChannel dataChannelFromInitPos = dataFromInitPos.Channels.FirstOrDefault
               (x => x.Value.CNC.MainChannel).Value;

            // Both lookups use 'as', so a missing component or one of another type comes back as
            // null; only actualMove is checked below.
            NormalLinearMove actualMove = dataChannelToChange.GetVariableListComponentById(VariableGo.NormalLinearMove) 
                as NormalLinearMove;

            LinearMoveFunction posMove = dataChannelToChange.GetVariableListComponentById
                (VariableGo.LinearMoveFunction) as LinearMoveFunction;

            // The resume flag is each axis's default relative mode; it is replaced from embedded
            // data only when an axis falls back to its "RA" key.
            bool isResume = dataChannelToChange.IsResume;
            bool isRelative = isResume;
            bool isResumeInitialPosition = dataChannelFromInitPos.IsResume;
            bool isRelativeInitialPosition = isResumeInitialPosition;

            Axis masterAxis = dataChannelToChange.MachineControlData.MachineStructure.GetOnlyAxis(masterAxisName);
            Axis slaveAxis = dataChannelToChange.MachineControlData.MachineStructure.GetOnlyAxis(slaveAxisName);

            // The factor depends on whether the axis displacement is Imperial, and it divides the
            // raw computed axis values into the same units as the start values.
            int masterConversionFactor = masterAxis.Displacement()
                == MachineMetricSystem.Imperial ? EmbeddedDataReader.ReadInt32(120908) : EmbeddedDataReader.ReadInt32(120904);

            int slaveConversionFactor = slaveAxis.Displacement()
                == MachineMetricSystem.Imperial ? EmbeddedDataReader.ReadInt32(120916) : EmbeddedDataReader.ReadInt32(120912);

            // unitFactor is replaced when the settings' metric system equals an embedded value; it
            // is applied only to the axis position, never to a register value.
            double unitFactor = EmbeddedDataReader.ReadDouble(120920);

            if ((int)dataToChange.Settings.MetricSystem == EmbeddedDataReader.ReadInt32(120928))
            {
                unitFactor = EmbeddedDataReader.ReadDouble(120932);
            }

            if (actualMove != null)
            {
                double masterStartValue;
                double slaveStartValue;

                // A register value for this spindle and axis takes priority and is used unscaled.
                AxisRegister axisRegister = dataToChange.GetAxisRegister(dataToChange.Spindle, masterAxis.Key);

                if (axisRegister != null)
                {
                    masterStartValue = axisRegister.Parameter.Value;
                }
                else
                {
                    masterStartValue = masterAxis.Position / unitFactor;
                }

                axisRegister = dataToChange.GetAxisRegister(dataToChange.Spindle, slaveAxis.Key);

                if (axisRegister != null)
                {
                    slaveStartValue = axisRegister.Parameter.Value;
                }
                else
                {
                    slaveStartValue = slaveAxis.Position / unitFactor;
                }

                // KeyValuePair is a struct, so a failed FirstOrDefault returns default, with a
                // null key and value; comparing against default detects "not found".
                var auxActualMasterValue = actualMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "AX" + masterAxisName);

                if (auxActualMasterValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    auxActualMasterValue = actualMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "RA" + masterAxisName);
                    // An "RA" hit takes its relative mode from embedded data instead of the resume
                    // flag. If neither key exists, the start value is used unchanged.
                    isRelative = EmbeddedDataReader.ReadInt32(120940) != 0;
                }

                double actualMasterValue;

                // Example: master start 10, found value 500 and factor 100 give 5 when absolute,
                // or 5 + 10 = 15 when relative.
                if (!isRelative)
                {
                    actualMasterValue = auxActualMasterValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) 
                        ? masterStartValue : auxActualMasterValue.Value.Value / masterConversionFactor;
                }
                else
                {
                    actualMasterValue = auxActualMasterValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) 
                        ? masterStartValue : auxActualMasterValue.Value.Value / masterConversionFactor + masterStartValue;
                }

                // This reset stops the master axis's "RA" override from leaking into the slave
                // axis.
                isRelative = isResume;

                var auxActualSlaveValue = actualMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "AX" + slaveAxisName);

                if (auxActualSlaveValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    auxActualSlaveValue = actualMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "RA" + slaveAxisName);
                    isRelative = EmbeddedDataReader.ReadInt32(120944) != 0;
                }

                double actualSlaveValue;

                if (!isRelative)
                {
                    actualSlaveValue = auxActualSlaveValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) 
                        ? slaveStartValue : auxActualSlaveValue.Value.Value / slaveConversionFactor;
                }
                else
                {
                    actualSlaveValue = auxActualSlaveValue.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) 
                        ? slaveStartValue : auxActualSlaveValue.Value.Value / slaveConversionFactor + slaveStartValue;
                }

                // The stored offset is the displacement from the register start to the first
                // move's target, so the start plus the offset equals that target.
                dataChannelToChange.NC.m_PreviousPos = new Point(masterStartValue, slaveStartValue);

                dataChannelToChange.NC.m_PreviousOffset = new Vector((actualMasterValue - masterStartValue), (actualSlaveValue - slaveStartValue));

                #region PreviousPositions

                // The first move's target becomes the start of the second pair.
                double xIni = actualMasterValue;
                double yIni = actualSlaveValue;

                #endregion

                // The second pair uses the LinearMoveFunction's values. Its default relative mode
                // comes from dataFromInitPos, and it falls back to xIni or yIni when no key is
                // found.
                var posXFin = posMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "AX" + masterAxisName);

                if (posXFin.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    posXFin = posMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "RA" + masterAxisName);
                    isRelativeInitialPosition = EmbeddedDataReader.ReadInt32(120948) != 0;
                }

                double xFin;

                if (!isRelativeInitialPosition)
                {
                    xFin = posXFin.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) ? xIni : (posXFin.Value.Value / masterConversionFactor);
                }
                else
                {
                    xFin = posXFin.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) ? xIni : (posXFin.Value.Value / masterConversionFactor + xIni);
                }

                // This reset mirrors the master axis's so that the Y target uses its own relative
                // mode.
                isRelativeInitialPosition = isResumeInitialPosition;

                var posYFin = posMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "AX" + slaveAxisName);

                if (posYFin.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    posYFin = posMove.m_ComputedAxisValues.FirstOrDefault(x => x.Key == "RA" + slaveAxisName);
                    isRelativeInitialPosition = EmbeddedDataReader.ReadInt32(120952) != 0;
                }

                double yFin;

                if (!isRelativeInitialPosition)
                {
                    yFin = posYFin.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) ? yIni : (posYFin.Value.Value / slaveConversionFactor);
                }
                else
                {
                    yFin = posYFin.Equals(default(KeyValuePair<string, FunctionParameter<double>>)) ? yIni : (posYFin.Value.Value / slaveConversionFactor + yIni);
                }

                dataChannelToChange.NC.m_PreviousPosToFuntion = new Point(xIni, yIni);

                // Example: xIni 15, yIni 4 and targets 20 and 4 store the offset (5, 0).
                dataChannelToChange.NC.m_PreviousOffsetToFunction = new Vector((xFin - xIni), (yFin - yIni));
            }
        }
    }
}
