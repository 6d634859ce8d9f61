/*
 * Turns generator results into one text simulation table. SetPositionToTable groups axis and
 * spindle positions by block number and then by accumulated time. GenerateSimulationTables writes
 * one or more numbered editor programs per block, starting a new one whenever the main spindle's
 * sign changes or it stops with a negative sign. Each editor opens with a TOOL channel of start
 * positions from IncludeTOOLChannel and continues with timed entries from
 * AddNoMoveElmentsOnPosition. The output is the header, then the block-to-editor table, then every
 * editor's text, then a closing blank line.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

using App.Holders;

using TISIS.Generator.Data;
using AxisPosition = TISIS.Generator.Data.AxisPosition;

using Obnotec.DNCLib.Part.Data;

using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer;

using ISOTextEditor;

using Obnotec.TISIS.Database;

namespace TISIS.Generator
{
    /// <summary>
    /// Classe per la simulació dels punts del part
    /// </summary>
    public class SimulationGenerator
    {
        /// <summary>
        ///  Constructor de la classe
        /// </summary>
        public SimulationGenerator()
        {
        }

        /// <summary>
        /// Mètode per generar els taules dels posicionaments
        /// </summary>
        /// <param name="_Program"></param>
        /// <param name="_GeneratorResult"></param>
        /// <param name="_ProgramEditors"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_Machine"></param>
        /// <returns></returns>
        public StringBuilder GenerateSimulationTables(Program _Program, GeneratorResult _GeneratorResult, ObservableCollection<ProgramEditor> _ProgramEditors, ISOAnalyzerOutput _IsoAnalyzerOutputs, MachineBase _Machine)
        {
            StringBuilder sReturn = new StringBuilder();
            // Shape is block number, then accumulated time, then element, then the position paired
            // with its master flag.
            Dictionary<int, Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>> dicAllPositionsBlocks = SetPositionToTable(_GeneratorResult);

            // The header goes into sReturn first, while each editor's text is built in its own
            // builder and appended after the table that lists them.
            SimulationStart(sReturn, _Program);

            // Starting editor number. A split adds 2 and each finished block adds 4, so if a block
            // starting at N splits once, it uses N and N+2, and the next block starts at N+6.
            int iPositionEditor = 2772;

            // Block number to the editor numbers it uses, in creation order, for
            // ProgramEditorInterpreterDictionary.
            Dictionary<int, List<int>> dicAxisProgramBlocks = new Dictionary<int, List<int>>();
            // Editor number to its text. Editor numbers only grow, so Add never meets a duplicate
            // key.
            Dictionary<int, StringBuilder> dicProgramEditorSb = new Dictionary<int, StringBuilder>();

            // Blocks are handled in ascending block number, so editor numbers rise with block
            // number.
            foreach (var positionBlock in dicAllPositionsBlocks.OrderBy(x => x.Key))
            {
                if (!dicAxisProgramBlocks.Keys.Contains(positionBlock.Key))
                { 
                    dicAxisProgramBlocks.Add(positionBlock.Key, new List<int> ());
                }

                StringBuilder sbCarrega = new StringBuilder();

                dicProgramEditorSb.Add(iPositionEditor, sbCarrega);

                SimulationAddProgram(dicProgramEditorSb[iPositionEditor], iPositionEditor);                

                // Only a Main spindle whose BlockNumber equals this block enables the spindle
                // splitting below. Without one, the block produces a single editor.
                Spindle spindleCarrega = _Machine.Spindles.FirstOrDefault(c => c.SpindleType == Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumSpindleType.Main && c.BlockNumber == positionBlock.Key);

                if(spindleCarrega != null)
                {
                    dicProgramEditorSb[iPositionEditor].AppendLine(";M" + spindleCarrega.Id + ";");
                }

                // The first editor is registered before any split, so the block's list always
                // starts with it.
                dicAxisProgramBlocks[positionBlock.Key].Add(iPositionEditor);

                // Passing null means the TOOL channel holds only the analyzer's register values
                // for this block, with no overrides.
                IncludeTOOLChannel(dicProgramEditorSb[iPositionEditor], _IsoAnalyzerOutputs, positionBlock.Key, null);

                // A value of 1 marks the first segment. AddNoMoveElmentsOnPosition then writes the
                // absolute time instead of a gap.
                double dLastTime = 1;

                // Expected spindle sign. It starts as positive, so an initial negative sign counts
                // as a change.
                bool blnOrientacioObjectiu = true;

                // Times collected since the last split, waiting to be flushed into the current
                // editor.
                Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>> dicPositionsOld = new Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>();

                // Last known position of each element at the end of the previous segment, used as
                // start values for the next editor's TOOL channel.
                Dictionary<MachineElementBase, Tuple<PositionBase, bool>> dicElementsPosicionarPrincipals = new Dictionary<MachineElementBase, Tuple<PositionBase, bool>>();

                // Times are read in ascending order, so segments and their entries stay
                // chronological.
                foreach (var dicTimes in positionBlock.Value.OrderBy(x => x.Key))
                {
                    foreach (var xPosition in dicTimes.Value)
                    {
                        // The cast to Spindle below relies on SpindlePosition values being stored
                        // only under spindle keys, as SetPositionToTable does.
                        if (spindleCarrega != null && xPosition.Value.Item1 is SpindlePosition)
                        {
                            SpindlePosition posSpindle = (SpindlePosition)xPosition.Value.Item1;

                            if (((Spindle)xPosition.Key).SpindleType == EnumSpindleType.Main)
                            {
                                // A split is triggered by a change of sign, or by a negative sign
                                // with a value of 0. The target sign is updated even when nothing
                                // is pending.
                                if (blnOrientacioObjectiu != posSpindle.Signe || ((!posSpindle.Signe) && posSpindle.Value == 0))
                                {
                                    blnOrientacioObjectiu = ((SpindlePosition)xPosition.Value.Item1).Signe;

                                    // With nothing pending (the very first time), only the target
                                    // sign changes and no new editor is opened.
                                    if (dicPositionsOld.Count > 0)
                                    {
                                        // Pending times are written into the editor being closed.
                                        // The returned last positions seed the next editor.
                                        dicElementsPosicionarPrincipals = AddNoMoveElmentsOnPosition(dicProgramEditorSb[iPositionEditor], dicPositionsOld, dLastTime);

                                        // The last pending entry's time becomes the base for gap
                                        // times in the next segment.
                                        var lastElement = dicPositionsOld.Last();
                                        dLastTime = lastElement.Key;

                                        dicPositionsOld.Clear();

                                        // Closes the current editor before its number is advanced.
                                        SimulationEditorChange(dicProgramEditorSb[iPositionEditor]);

                                        // Steps by 2 within the same block.
                                        iPositionEditor += 2;

                                        dicProgramEditorSb.Add(iPositionEditor, new StringBuilder());

                                        dicAxisProgramBlocks[positionBlock.Key].Add(iPositionEditor);

                                        SimulationAddProgram(dicProgramEditorSb[iPositionEditor], iPositionEditor);

                                        // A new editor that starts in the negative direction with
                                        // a nonzero value gets the spindle marker again, like the
                                        // first editor of the block.
                                        if (!blnOrientacioObjectiu)
                                        {
                                            if (posSpindle.Value != 0)
                                            {
                                                dicProgramEditorSb[iPositionEditor].AppendLine(";M" + spindleCarrega.Id + ";");
                                            }
                                        }

                                        // Axis values from the previous segment override the
                                        // register values, so the new editor starts where the old
                                        // one stopped.
                                        IncludeTOOLChannel(dicProgramEditorSb[iPositionEditor], _IsoAnalyzerOutputs, positionBlock.Key, dicElementsPosicionarPrincipals);
                                    }
                                }
                            }
                        }
                    }

                    // The time is queued after the split check, so the time that caused a split
                    // becomes the first entry of the new editor.
                    dicPositionsOld.Add(dicTimes.Key, dicTimes.Value);
                }

                // Flushes what is left into the last editor of the block. The returned positions
                // are not used further.
                Dictionary<MachineElementBase, Tuple<PositionBase, bool>> dicPositionsEnd = AddNoMoveElmentsOnPosition(dicProgramEditorSb[iPositionEditor], dicPositionsOld, dLastTime);

                SimulationEditorChange(dicProgramEditorSb[iPositionEditor]);

                // Steps by 4 between blocks, leaving a gap after the last editor of each block.
                iPositionEditor += 4;
            }

            // The table goes before the editors' text in the output.
            ProgramEditorInterpreterDictionary(sReturn, dicAxisProgramBlocks);

            // Appends each editor's text one after another in the dictionary's enumeration order.
            foreach (var sbEditor in dicProgramEditorSb)
            {
                var sb = sReturn.Append(sbEditor.Value);
            }

            SimulationEnd(sReturn, _Program);

            return sReturn;
        }

        private void ProgramEditorInterpreterDictionary(StringBuilder _sReturn, Dictionary<int, List<int>> _dicProgramaCarregaDescarregaAssociació)
        {
            StringBuilder sb = _sReturn.AppendLine("#AXIS");          

            foreach (var associacio in _dicProgramaCarregaDescarregaAssociació)
            {                
                StringBuilder sbLine = _sReturn.AppendLine("#AXIS");

                int iAxis = associacio.Key;

                StringBuilder sbAxis = _sReturn.AppendLine("@AXIS" + iAxis);

                List<int> associaciosProgramesEnsindre = associacio.Value;

                string strBlocks = "";

                // Joins the editor numbers with a trailing underscore each. TrimEnd then removes
                // only the final underscores.
                foreach (var valor in associaciosProgramesEnsindre)
                {
                    strBlocks += valor + "_";
                }

                StringBuilder sbCarregaDescarrega = _sReturn.AppendLine("_" + strBlocks.TrimEnd(new char[] { '_' }));

                sb = _sReturn.AppendLine("@#");
            }

            StringBuilder sbEnd = _sReturn.AppendLine("#");
        }

        /// <summary>
        /// Mètode per afegir el inici de la generació de la SIMULATION
        /// </summary>
        /// <param name="_sReturn"></param>
        /// <param name="_Program"></param>
        private void SimulationStart(StringBuilder _sReturn, Program _Program)
        {
            // The Program argument does not affect the header.
            StringBuilder sbAutomaticVariables = _sReturn.AppendLine(";############ AUTOMATIC VARIABLES ############");

            StringBuilder sbSimulationTable = _sReturn.AppendLine(";------------------ SIMULATION TABLE ------------------");

            _sReturn.AppendLine();
        }

        /// <summary>
        /// Mètode per afegir un canal al programa actual
        /// </summary>
        /// <param name="_sReturn"></param>
        /// <param name="_iPosition"></param>
        private void SimulationAddProgram(StringBuilder _sReturn, int _iPosition)
        {
            // Each editor's section opens with its own number used as the program name.
            StringBuilder sbSimulationTable = _sReturn.AppendLine(";-- program " + _iPosition + ".prg");

            StringBuilder sbAssignar = _sReturn.AppendLine(";assignar subprograma");

            _sReturn.AppendLine(";desde " + _iPosition);
        }
        
        /// <summary>
        /// Mètode per afegir el canal d'eines
        /// </summary>
        /// <param name="_sReturn"></param>
        /// <param name="_IsoAnalyzerOutputs"></param>
        /// <param name="_iWorkSpindle"></param>
        /// <param name="_dicPositions"></param>
        private void IncludeTOOLChannel(StringBuilder _sReturn, ISOAnalyzerOutput _IsoAnalyzerOutputs, int _iWorkSpindle, Dictionary<MachineElementBase, Tuple<PositionBase, bool>> _dicPositions = null)
        {
            // Axis to start value, filled from the analyzer registers and then optionally
            // overridden.
            Dictionary<Axis, double> dicCinematics = new Dictionary<Axis, double>();
            
            // For each channel only the first interpreter result is read. An axis seen in an
            // earlier channel keeps its value.
            foreach (var resultado in _IsoAnalyzerOutputs.ChannelResults)
            {
                InterpreterResult intResult = resultado.InterpreterResults.FirstOrDefault();
                                 
                if (intResult != null)
                {
                    foreach (var axis in intResult.InterpretationData.InterpCartesians)
                    {
                        var listRegister = axis.Value.Registers;

                        foreach (var r in listRegister)
                        {
                            // Keeps only registers whose axis belongs to the requested block.
                            if (r.Key.BlockNumber == _iWorkSpindle && !dicCinematics.ContainsKey(r.Key))
                            {
                                dicCinematics.Add(r.Key, r.Value.Properties.Value);
                            }
                        }
                    }                    
                }

                // The overrides are applied inside the channel loop. With no channel results
                // nothing is added, and only the prefix and terminator are written.
                if (_dicPositions != null)
                {
                    foreach (var position in _dicPositions.Where(c => c.Key is Axis))
                    {
                        Axis axisPosition = (Axis)position.Key;

                        if (dicCinematics.ContainsKey(axisPosition))
                        {
                            // Override values need the position to be an AxisPosition, so only
                            // Axis keys are read here.
                            dicCinematics[axisPosition] = ((AxisPosition)position.Value.Item1).Value;
                        }
                        else
                        {
                            dicCinematics.Add(axisPosition, ((AxisPosition)position.Value.Item1).Value);
                        }
                    }
                }
            }

            // For example, axes 1=5 and 2=0 give ;sO:TOOL;_TOOL_ANALYZER_|:1_TOOL_:5|:2_TOOL_:0;
            // with values formatted in the current culture.
            StringBuilder sbAnalyzerOutPuts = _sReturn.Append(";sO:TOOL;_TOOL_ANALYZER_");

            foreach (var cinem in dicCinematics)
            {
                StringBuilder sbCinematic = _sReturn.AppendFormat("|:{0}_TOOL_:{1}", cinem.Key.Id, cinem.Value);
            }

            StringBuilder sbEnd = _sReturn.Append(";\r\n");
        }

        /// <summary>
        /// Mètode per establir la posició dels eixos que no es mouen en un funció
        /// Per exemple, en el cas d'un Z i un L, si el Z es mou i el L no, a la funció corresponent a aquestes posicions, s'ha d'establir la posició de L amb el valor que tenia anteriorment pq no es quedi a 0
        /// </summary>
        /// <param name="_sReturn"></param>
        /// <param name="_dicPositionsOld"></param>
        /// <param name="_dLastTime"></param>
        private Dictionary<MachineElementBase, Tuple<PositionBase, bool>> AddNoMoveElmentsOnPosition(StringBuilder _sReturn, Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>> _dicPositionsOld, double _dLastTime)
        {
            // Time of the last entry actually written. Gaps are measured from it.
            double dLastPosition = _dLastTime;

            Dictionary<MachineElementBase, Tuple<PositionBase, bool>> dicElementsPosicionarPrincipals = new Dictionary<MachineElementBase, Tuple<PositionBase, bool>>();

            foreach (var positionOld in _dicPositionsOld.OrderBy(o => o.Key))
            {
                string strSimulationFunctionDetail = "";

                double dValue;

                // After the first segment, a time gap is written only if the rounded gap is over
                // 0.01 and no element at this time is a master. The written value subtracts a
                // fixed offset and is rounded to one decimal.
                if (dLastPosition != 1)
                {
                    if (Math.Round(positionOld.Key - dLastPosition, EmbeddedResourceReader.ReadInt32(2840)) > 0.01)
                    {
                        if (!positionOld.Value.Any(c => c.Value.Item2))
                        {
                            dValue = Math.Round(positionOld.Key - dLastPosition - EmbeddedResourceReader.ReadDouble(2852), 1);

                            strSimulationFunctionDetail = strSimulationFunctionDetail + ";sT:" + dValue + ",";
                        }
                    }
                }

                // In the first segment the absolute time is written. dLastPosition then moves on,
                // so only the first written entry gets it, unless that time is itself 1.
                if (dLastPosition == 1)
                {
                    dValue = positionOld.Key;

                    strSimulationFunctionDetail = strSimulationFunctionDetail + ";sT:" + dValue + ",";
                }

                strSimulationFunctionDetail += ";sO:TOOL;_TOOL_ANALYZER_";

                bool intoValues = false;

                // Axes are written by Id and positive-sign spindles by Name. Negative-sign
                // spindles are left out but still recorded below.
                foreach (var positionAxis in positionOld.Value)
                {
                    if (positionAxis.Value.Item1 is AxisPosition)
                    {
                        strSimulationFunctionDetail += string.Format("|:{0}_TOOL_:{1}", positionAxis.Key.Id, ((AxisPosition)positionAxis.Value.Item1).Value);

                        intoValues = true;
                    }
                    else if (positionAxis.Value.Item1 is SpindlePosition)
                    {
                        if (((SpindlePosition)positionAxis.Value.Item1).Signe)
                        {
                            strSimulationFunctionDetail += string.Format("|:{0}_TOOL_:{1}", ((Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle)positionAxis.Key).Name, ((SpindlePosition)positionAxis.Value.Item1).Value);

                            intoValues = true;
                        }
                    }

                    // Later times overwrite earlier ones, so each element ends up with its latest
                    // position in this segment.
                    if (!dicElementsPosicionarPrincipals.ContainsKey(positionAxis.Key))
                    {
                        dicElementsPosicionarPrincipals.Add(positionAxis.Key, positionAxis.Value);
                    }
                    else
                    {
                        dicElementsPosicionarPrincipals[positionAxis.Key] = positionAxis.Value;
                    }
                }

                // Entries without a master show only the accumulated time, measured from the last
                // written time. Entries with a master also give the interval dT(MIN).
                if (!positionOld.Value.Any(c => c.Value.Item2))
                {
                    dValue = Math.Round(dLastPosition, EmbeddedResourceReader.ReadInt32(2884));

                    // The closing parenthesis is added to the value, so the text reads
                    // (SDR1-value).
                    strSimulationFunctionDetail += string.Format(",|T_acumulat_(R29)|:(SDR1-{0}", dValue + ")");
                }
                else
                {
                    object oInterval = Math.Round(positionOld.Key - dLastPosition, EmbeddedResourceReader.ReadInt32(2888));

                    dValue = Math.Round(dLastPosition, EmbeddedResourceReader.ReadInt32(2892));

                    strSimulationFunctionDetail += string.Format(",dT(MIN):{0},|T_acumulat_(R29)|:(SDR1-{1}", oInterval, dValue + ")");
                }

                // A time whose elements yield no written value is dropped, and the next gap is
                // measured from the last written time. Entries are appended with no line break
                // between them.
                if (intoValues)
                {
                    StringBuilder sbSimulationTable = _sReturn.Append(strSimulationFunctionDetail);

                    dLastPosition = positionOld.Key;
                }
            }

            return dicElementsPosicionarPrincipals;
        }

        /// <summary>
        /// Mètode per crear el Dictionari amb les posicions dels eixos i els Spindles
        /// </summary>
        /// <param name="_GeneratorResult"></param>
        /// <returns></returns>
        private Dictionary<int, Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>> SetPositionToTable(GeneratorResult _GeneratorResult)
        {
            // Axes are added before spindles, so a spindle never meets an axis key of its own at
            // the same time.
            Dictionary<int, Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>> dicReturn = new Dictionary<int, Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>>();

            foreach (var positionAxis in _GeneratorResult.AxisPositions)
            {
                // Every axis creates its block entry, even with Profile.NoMotion, so a block may
                // have no times at all.
                if (!dicReturn.Keys.Contains(positionAxis.Key.BlockNumber))
                {
                    dicReturn.Add(positionAxis.Key.BlockNumber, new Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>());
                }

                if (positionAxis.Key.Profile != Profile.NoMotion)
                {
                    foreach (var posReg in positionAxis.Value)
                    {
                        if (!dicReturn[positionAxis.Key.BlockNumber].ContainsKey(posReg.AccumulatedTimeCam))
                        {
                            dicReturn[positionAxis.Key.BlockNumber].Add(posReg.AccumulatedTimeCam, new Dictionary<MachineElementBase, Tuple<PositionBase, bool>>());
                        }

                        // Item2 is true only when IsMaster equals true. Dictionary.Add throws if
                        // the same axis appears twice at one time.
                        dicReturn[positionAxis.Key.BlockNumber][posReg.AccumulatedTimeCam].Add(positionAxis.Key, new Tuple<PositionBase, bool>(posReg, posReg.IsMaster == true));
                    }
                }
            }

            // Spindle entries are never masters. A repeated spindle at the same time keeps its
            // first position.
            foreach (var positionSpindle in _GeneratorResult.SpindlePositions)
            {
                if (!dicReturn.Keys.Contains(positionSpindle.Key.BlockNumber))
                {
                    dicReturn.Add(positionSpindle.Key.BlockNumber, new Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>());
                }

                foreach (var posReg in positionSpindle.Value)
                {
                    if (!dicReturn[positionSpindle.Key.BlockNumber].ContainsKey(posReg.AccumulatedTimeCam))
                    {
                        dicReturn[positionSpindle.Key.BlockNumber].Add(posReg.AccumulatedTimeCam, new Dictionary<MachineElementBase, Tuple<PositionBase, bool>>());
                    }

                    if (!dicReturn[positionSpindle.Key.BlockNumber][posReg.AccumulatedTimeCam].ContainsKey(positionSpindle.Key))
                    {
                        dicReturn[positionSpindle.Key.BlockNumber][posReg.AccumulatedTimeCam].Add(positionSpindle.Key, new Tuple<PositionBase, bool>(posReg, false));
                    }
                }
            }

            return dicReturn;
        }

        /// <summary>
        /// Ends the output with a blank line. The Program argument is not used.
        /// </summary>
        private void SimulationEnd(StringBuilder _sReturn, Program _Program)
        {
            StringBuilder sbSimulationTable = _sReturn.AppendLine();
        }

        /// <summary>
        /// Marks the end of an editor section. The caller writes this before opening the next
        /// editor or finishing the block.
        /// </summary>
        private void SimulationEditorChange(StringBuilder _sReturn)
        {
            StringBuilder sbSimulationTable = _sReturn.AppendLine(";+++");
        }
    }
}
