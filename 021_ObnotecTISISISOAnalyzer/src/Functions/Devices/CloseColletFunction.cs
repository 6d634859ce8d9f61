/*
 * Turns one collet-closing code into a single InterpreterResult that holds either a generic M-code
 * action block or an error entry. The result is seeded from this function and from the shared
 * interpretation data, filled, then written back with UpdateParameters. When the channel
 * dictionary has more groups than an embedded threshold, the action is tied to a channel looked up
 * by a key built from TimeRelation. Otherwise the action is built with no channel. Both action
 * paths add an embedded increment to the shared AdditionalOptionProcessAction counter.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Singletons;

using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
	/// <summary>
	/// Close colllet function
	/// </summary>
    [Function(HelpIdent = "M010", Name = "ISOAnalyzerCloseColletFunctionFunctionName")]
    public partial class CloseColletFunction : ThreeMCodeFunctionBase
    {
		/// <summary>
		/// Constructor
		/// </summary>
        public CloseColletFunction()
        {
        }

		/// <summary>
		/// Interpretation of the function
		/// </summary>
		/// <param name="_InterpretationData"></param>
		/// <returns></returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The result is seeded first from this function and then from the interpretation data,
            // so every branch below works on a result that already carries both.
            InterpreterResult _InterpreterResult = new InterpreterResult();
            _InterpreterResult.SetParameters(this);
            _InterpreterResult.CopyFromParameters(_InterpretationData);

            // This compares the number of keys in the channel dictionary with a threshold read
            // from embedded data. At or below the threshold, the else branch builds the action
            // without any channel lookup.
            if (_InterpretationData.MCodeStructureListByAdditionalOptions.Count > EmbeddedDataReader.ReadInt32(89040))
            {
                MCodeChannel _MCodeChannel = null;
                // The key is TimeRelation scaled by an embedded factor. For example, a
                // TimeRelation of 3 with a factor F gives the key 3F.
                long _Key = this.TimeRelation * EmbeddedDataReader.ReadInt32(89044);
                if (_InterpretationData.MCodeStructureListByAdditionalOptions.ContainsKey(_Key))
                {
                    // This takes the first channel in the key's group whose MCode equals the code
                    // being interpreted. If none matches it is null, and the action is then given
                    // a null channel.
                    _MCodeChannel = _InterpretationData.MCodeStructureListByAdditionalOptions[_Key].FirstOrDefault(_Channel => _Channel.MCode == _InterpretationData.MCode);

                    if (_MCodeChannel != null)
                    {
                        _MCodeChannel.MarkAsUsed(this);
                    }
                    // The action takes this code element, this function as master and the
                    // currently selected spindle. GeneralMCodeBegin then yields the block that is
                    // added to the result.
                    GenericMCodeAction generalMCodeAction = new GenericMCodeAction();

                    generalMCodeAction.CodeElement = this.GetCodeElement();
                    generalMCodeAction.SetMaster(this);
                    generalMCodeAction.Spindle = _InterpretationData.SelectedSpindle;
                    generalMCodeAction.SetMCodeChannel(_MCodeChannel);
                    ActionBlock _AtionBlock = generalMCodeAction.GeneralMCodeBegin();

                    // The shared counter advances by an increment read at a different offset from
                    // the one in the no-channel branch.
                    _InterpretationData.AdditionalOptionProcessAction += EmbeddedDataReader.ReadInt32(89048);

                    _InterpreterResult.GetActionBlocks().Add(_AtionBlock);
                }
                else
                {
                    // A missing key group produces no action block and leaves the counter
                    // unchanged. Only an exception named after this function is recorded.
                    List<InterpreterException> _Exceptions = _InterpreterResult.GetExceptions();
                    InterpreterException _Exception = new InterpreterException(Obnotec.ISIS.ISOAnalyzer.References.Resources.ISOAnalyzerInterpreterFunction_InterpreteThreeMCodes_Force_Parameters, null);
                    _Exception.Name = this.GetName();
                    _Exceptions.Add(_Exception);
                }
            }
            else
            {
                GenericMCodeAction generalMCodeAction = new GenericMCodeAction();

                generalMCodeAction.CodeElement = this.GetCodeElement();
                generalMCodeAction.SetMaster(this);
                generalMCodeAction.Spindle = _InterpretationData.SelectedSpindle;
                // A null channel is passed explicitly because this branch does no dictionary
                // lookup.
                generalMCodeAction.SetMCodeChannel(null);
                ActionBlock _AtionBlock = generalMCodeAction.GeneralMCodeBegin();

                _InterpretationData.AdditionalOptionProcessAction += EmbeddedDataReader.ReadInt32(89052);

                _InterpreterResult.GetActionBlocks().Add(_AtionBlock);
            }

            // This runs after every branch, so the interpretation data is updated whether an
            // action or an error was recorded.
            _InterpreterResult.UpdateParameters(_InterpretationData);
            
            // The list always holds exactly one result.
            List<InterpreterResult> _InterpreterResults = new List<InterpreterResult>();
            _InterpreterResults.Add(_InterpreterResult);
            return _InterpreterResults;
        }

		/// <summary>
		/// Create an instance of this function
		/// </summary>
		/// <param name="_FunctionCodeElement">Code element that originates this function</param>
		/// <returns>The interpretable instance</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each call returns a new function bound to the given element and leaves the prototype
            // untouched.
            CloseColletFunction _CloseColletFunction = new CloseColletFunction();
            _CloseColletFunction.SetCodeElement(_FunctionCodeElement);
            return (_CloseColletFunction);
        }
    }
}
