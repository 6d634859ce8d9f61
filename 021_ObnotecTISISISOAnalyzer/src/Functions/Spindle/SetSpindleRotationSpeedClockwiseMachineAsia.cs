/*
 * A clockwise spindle function that first checks the spindle number and then hands off to the
 * clockwise speed handling. Interprete finds the state of the channel being interpreted. It
 * compares either the explicit spindle-number parameter or the channel's selected spindle against
 * FunctionSpindleNumber. On a mismatch it returns one result carrying a CannotSelectSpindle error
 * and stops. Otherwise it may switch the channel's selected spindle, then returns whatever the
 * base interpretation produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    public partial class SetSpindleRotationSpeedClockwiseMachineAsia : SetSpindleRotationSpeedClockWise
    {
        public SetSpindleRotationSpeedClockwiseMachineAsia():base()
        {
            // The parameter object always exists. Whether the program line gave a value is tested
            // with IsFunctionParameterSet, not by checking for null.
            this.SpindleNumber = new FunctionParameter<int>(Properties.Resources.M304Caption);
        }        

        [FunctionParameterAttribute(
            Description = "ISOAnalyzerSetSpindleRotationSpeedSpindleNumberDescription", 
            Name = "ISOAnalyzerSetSpindleRotationSpeedSpindleNumber", 
            UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None)]
        public FunctionParameter<int> SpindleNumber { get; set; }

        public override IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Channels is searched by key for the channel currently being interpreted. Its Value
            // is the channel state that the checks read and SelectSpindle may change.
            var FirstChannel = _InterpretationData.Channels.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.ChannelNumber);
            InterpretationDataChannel InterpretationDataChannel = FirstChannel.Value;
            var Results = new List<InterpreterResult>();

            if (!this.IsFunctionParameterSet(this.SpindleNumber))
            {
                // With no explicit spindle number, the spindle already selected on the channel
                // must match FunctionSpindleNumber. This branch never changes the selection.
                if (this.FunctionSpindleNumber != InterpretationDataChannel.SelectedSpindle)
                {
                    var InterpreterResult = new InterpreterResult();
                    Results.Add(InterpreterResult);
                    InterpreterResult.Function = this;
                    InterpreterResult.SetLine(_InterpretationData.Data.Line);
                    var Values = new List<object>();
                    Values.Add(InterpretationDataChannel.SelectedSpindle);
                    // The second error value is FunctionSpindleNumber scaled and offset. For
                    // example, FunctionSpindleNumber 2 gives 2 * 1000000 + 3 = 2000003.
                    Values.Add(this.FunctionSpindleNumber * 1000000 + 3);
                    var LValues = Values;
                    var TList = InterpreterResult.Exceptions;
                    // The error values are ordered as the spindle in effect (here the channel's
                    // selected one) followed by the scaled function number.
                    var Exception = new InterpreterException(Exceptions.InterpreterError.CannotSelectSpindle, LValues.ToArray());                    
                    InterpreterException.AddLayoutDetailLine(Exception, this.LayoutDetailLine);
                    TList.Add(Exception);
                    InterpreterResult.SetFunctionService(_InterpretationData.Data.LayoutDetailLine);
                    // Returning early skips base interpretation, so no spindle speed is processed
                    // for a line that fails the check.
                    return Results;
                }
            }
            else
            {
                // An explicit spindle number must equal FunctionSpindleNumber. For example,
                // parameter 1 against function number 2 produces the error with values 1 and
                // 2000003.
                if (this.SpindleNumber.Value != this.FunctionSpindleNumber)
                {
                    var InterpreterResult = new InterpreterResult();
                    Results.Add(InterpreterResult);
                    InterpreterResult.Function = this;
                    InterpreterResult.SetLine(_InterpretationData.Data.Line);
                    var Values = new List<object>();
                    Values.Add(this.SpindleNumber.Value);
                    Values.Add(this.FunctionSpindleNumber * 1000000 + 3);
                    var LValues = Values;
                    var TList = InterpreterResult.Exceptions;
                    var Exception = new InterpreterException(Exceptions.InterpreterError.CannotSelectSpindle, LValues.ToArray());
                    InterpreterException.AddLayoutDetailLine(Exception, this.LayoutDetailLine);
                    TList.Add(Exception);
                    InterpreterResult.SetFunctionService(_InterpretationData.Data.LayoutDetailLine);
                    return Results;
                }
                // The channel's selection changes only after the check passes and before base
                // interpretation runs, so the base works with the newly selected spindle.
                InterpretationDataChannel.SelectSpindle(this.SpindleNumber.Value);
            }

            // The still-empty list created earlier is replaced wholesale by the base results.
            Results = base.Interprete(_InterpretationData).ToList();
            
            return Results;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetSpindleRotationSpeedClockwiseMachineAsia Function = new SetSpindleRotationSpeedClockwiseMachineAsia();
            Function.SetFunctionService(_FunctionCodeElement);
            return Function;
        }
    }
}
