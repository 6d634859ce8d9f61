/*
 * Interprets a maximal spindle speed command by storing the parsed speed in the current channel's
 * constant surface speed data, creating that data entry if the channel lacks one. When the stored
 * surface speed is zero, it adds an exception naming a resolved spindle and replaces the limit
 * with that spindle's configured maximum. The start and end states bracket this work in one
 * result, which is returned as a one-element list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    ///<summary>
    ///M923
    ///</summary>
    [Function(Name = "ISOAnalyzerSetMaximalSpindleSpeedName")]
    public class SetMaximalSpindleSpeed : SimpleFunction
    {
        /// <summary>
        /// Creates a new instance of <see cref="SetMaximalSpindleSpeed"/>
        /// </summary>
        public SetMaximalSpindleSpeed()
        {
            // The parameter is named by the spindle speed unit type, and Interprete reads it only
            // when FunctionIsDefined reports it set.
            this.MaximalSpeed = new FunctionParameter<double>(EnumUnitType.SpindleSpeed.ToString());
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel t_DatageneralChannel;
            List<InterpreterResult> t_ListResultsInterpreted;
            ConstantSurfaceSpeedParameter t_FunctionData;
            InterpreterResult t_InterpreterResult;

            // The current channel number must be present in ActualChannels, because the matching
            // entry's value supplies all the per-channel function data used below.
            var t_ChannelNumber = _InterpretationData.ActualChannels.FirstOrDefault((x) => x.Key == _InterpretationData.ActualChannelNumber);

            t_DatageneralChannel = t_ChannelNumber.Value;

            t_ListResultsInterpreted = new List<InterpreterResult>();

            t_InterpreterResult = new InterpreterResult();

            t_InterpreterResult.AddResult(this);

            // The start state is captured before any change, so the result records the state both
            // before and after this command.
            t_InterpreterResult.SetStartState(_InterpretationData.ActualState);

            //make sure the rotation function information exists
            if (!t_DatageneralChannel.FunctionDataCollection.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
            {
                // Adding a fresh entry guarantees that GetFunctionData below finds one; later
                // commands on the same channel reuse and update the same object.
                t_DatageneralChannel.FunctionDataCollection.Add(typeof(ConstantSurfaceSpeedParameter), new ConstantSurfaceSpeedParameter());
            }

            //get the rotation function information
            t_FunctionData = t_DatageneralChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();

            if (FunctionIsDefined(this.MaximalSpeed))
            {
                t_FunctionData.MaximalSpindleSpeedPerMinute = GetFunctionParameterValue<double>(this.MaximalSpeed, _InterpretationData, t_InterpreterResult);

                // With zero surface speed, the parsed maximum is not kept. For example, a value of
                // 3000 ends as the resolved spindle's MaximalSpindleSpeed, with an exception
                // recorded.
                if (Math.Abs(t_FunctionData.SurfaceSpeed) == 0.0)
                {
                    Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle function = null;
                    List<object> t_ElementCollection;
                    InterpreterException t_InterpreterException;
                    // Spindle lookup order is the named spindle from the function data, then the
                    // channel's active spindle, then the channel's main spindle. An unmatched name
                    // yields a default pair whose null Key falls through to the next choice.
                    if (!string.IsNullOrEmpty(t_FunctionData.SpindleName))
                    {
                        var vSpindle = _InterpretationData.SpindleCollection.FirstOrDefault((assignments) => assignments.Key.Name == t_FunctionData.SpindleName);
                        function = vSpindle.Key;
                    }
                    if (function == null)
                    {
                        if (t_DatageneralChannel.ActualSpindle != null)
                        {
                            function = t_DatageneralChannel.ActualSpindle;
                        }
                    }

                    if (function == null)
                    {
                        function = _InterpretationData.MachineToInterprete.Structure.GetChannel(_InterpretationData.ActualChannelNumber).MainSpindle;
                    }
                    t_ElementCollection = new List<object>();
                    // The spindle name is the single argument passed to the exception.
                    t_ElementCollection.Add(function.Name);

                    t_InterpreterException = new InterpreterException(EnumUnitType.SpindleSpeed.ToString(), t_ElementCollection.ToArray());
                    // This ties the exception to this command's source line.
                    t_InterpreterException.DetectedAtFunction(this.FunctionLine);

                    t_InterpreterResult.Exceptions.Add(t_InterpreterException);
                    // This overwrites the value assigned from the parameter above.
                    t_FunctionData.MaximalSpindleSpeedPerMinute = function.MaximalSpindleSpeed;
                }
            }

            t_InterpreterResult.SetEndState(_InterpretationData.ActualState);

            t_ListResultsInterpreted.Add(t_InterpreterResult);

            return t_ListResultsInterpreted;
        }

        /// <summary>
        /// Creates an instance
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new SetMaximalSpindleSpeed();
            function.InitializeFunction(_FunctionCodeElement);

            return function;
        }

        [FunctionParameter(UnitType = EnumUnitType.SpindleSpeed, Name = "ISOAnalyzerSetMaximalSpindleSpeedMaximalSpeedName")]
        public FunctionParameter<double> MaximalSpeed { get; set; }
    }
}
