/*
 * Turns a coolant switching code into one InterpreterResult, but only when UnAndOperator, called
 * on the interpretation data with embedded arguments, returns an expected embedded value. If the
 * test fails, the result comes back with no action and no error. If it passes, a channel group is
 * looked up by a key built from TimeRelation. A found group sets the shared AdditionalFlag to
 * CoolantEnable, binds the matching channel, adds a generic M-code action block and advances
 * AdditionalOptionProcessAction. A missing group records an exception instead.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
	/// <summary>
	/// G function to enable or disable coolant
	/// </summary>
    public partial class CoolantEnableDisable : ThreeMCodeFunctionBase
    {
		/// <summary>
		/// This is the backing field for CoolantEnable.
		/// </summary>
		private bool mycoolantEnable;

		/// <summary>
		/// Consttructor
		/// </summary>
        public CoolantEnableDisable()
        {
            // The default is true when the embedded integer is nonzero and false when it is zero.
            this.CoolantEnable = (EmbeddedDataReader.ReadInt32(89088) != 0);
        }

		/// <summary>
		/// If enabled, this instance enables (or not) the coolant by this flag
		/// </summary>
		public bool CoolantEnable
		{
			get
			{
				return mycoolantEnable;
			}
			set
			{
				mycoolantEnable = value;
			}
		}

		/// <summary>
		/// Interpretation of the function
		/// </summary>
		/// <param name="_InterpretationData"></param>
		/// <returns></returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult _InterpreterResult = new InterpreterResult();
            _InterpreterResult.SetParameters(this);
            _InterpreterResult.CopyFromParameters(_InterpretationData);
            
            // The int cast truncates the value from UnAndOperator before the comparison, so 1.9
            // compares as 1.
            if ((int)_InterpretationData.UnAndOperator(EmbeddedDataReader.ReadInt32(89056), EmbeddedDataReader.ReadDouble(89060), EmbeddedDataReader.ReadInt32(89068) != 0, EmbeddedDataReader.ReadInt32(89072) != 0) == EmbeddedDataReader.ReadInt32(89076))
            {
                // The key is TimeRelation times an embedded factor. For example, a TimeRelation of
                // 2 with a factor F gives the key 2F.
                long _Key = this.TimeRelation * EmbeddedDataReader.ReadInt32(89080);
                if (_InterpretationData.MCodeStructureListByAdditionalOptions.ContainsKey(_Key))
                {
                    // The flag is set only when the group exists and before the channel match, so
                    // it stays set even if no channel matches.
                    _InterpretationData.AdditionalFlag = this.CoolantEnable;
                    // This takes the first channel whose MCode equals the current code. If none
                    // matches it is null, and the action gets a null channel.
                    MCodeChannel _MCodeChannel = _InterpretationData.MCodeStructureListByAdditionalOptions[_Key].FirstOrDefault(_Channel => _Channel.MCode == _InterpretationData.MCode);
                    if (_MCodeChannel != null)
                    {
                        _MCodeChannel.MarkAsUsed(this);
                    }
                    GenericMCodeAction generalMCodeAction = new GenericMCodeAction();
                    
                    generalMCodeAction.CodeElement = this.GetCodeElement();
                    generalMCodeAction.SetMaster(this);
                    generalMCodeAction.Spindle = _InterpretationData.SelectedSpindle;
                    generalMCodeAction.SetMCodeChannel(_MCodeChannel);
                    ActionBlock _AtionBlock = generalMCodeAction.GeneralMCodeBegin();

                    _InterpretationData.AdditionalOptionProcessAction += EmbeddedDataReader.ReadInt32(89084);
                    _InterpreterResult.GetActionBlocks().Add(_AtionBlock);
                }
                else
                {
                    // A missing group leaves AdditionalFlag and the counter untouched and records
                    // an exception named after this function.
                    List<InterpreterException> _Exceptions = _InterpreterResult.GetExceptions();
                    InterpreterException _Exception = new InterpreterException(Obnotec.ISIS.ISOAnalyzer.References.Resources.ISOAnalyzerInterpreterFunction_InterpreteThreeMCodes_Force_Parameters, null);
                    _Exception.Name = this.GetName();
                    _Exceptions.Add(_Exception);
                }
            }

            // This runs in every outcome, including when the UnAndOperator test fails.
            _InterpreterResult.UpdateParameters(_InterpretationData);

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
            // The new instance takes the embedded default for CoolantEnable. It does not copy the
            // value set on this instance.
            CoolantEnableDisable _Function = new CoolantEnableDisable();
            _Function.SetCodeElement(_FunctionCodeElement);
            return (_Function);
        }
    }
}
