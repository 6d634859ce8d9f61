/*
 * Extends a machine language with a two-channel setup by appending entries to the tables its base
 * class builds: G functions for each channel, decoders keyed by function type, and M auxiliary
 * functions for the channels. It also maps a three-element M70 code sequence onto a function, and
 * copies G926 parameters into a working-plane function. Each table override calls its base method
 * first and then adds entries with Dictionary.Add, so a key the base already holds throws
 * ArgumentException instead of being replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Resources;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
	public partial class TMCISOLanguageAsiaMachine2Channel : TMCISOLanguageAsiaMachine
	{


        public TMCISOLanguageAsiaMachine2Channel(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }



        /// <summary>
        /// Builds the extra G entries in two dictionaries, one per channel, then copies them into
        /// the base result. The base result must already hold entries for both channel indices, or
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
		{
			Dictionary<int, Dictionary<string, IInterpretableFunction>> _Functions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

			Dictionary<string, IInterpretableFunction> _FC1Functions = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> _FC2Functions = new Dictionary<string, IInterpretableFunction>();

			// The first channel gets new instances for each keyword, so no object is shared with
			// the second channel's table, including the two separate SubProgramCall objects.
			_FC1Functions.Add(TISISResources.KEYWORD_G568, new AxeXI3Function());
			_FC1Functions.Add(TISISResources.KEYWORD_G700, new LatheHardeningCycleFunction());
			_FC1Functions.Add(TISISResources.KEYWORD_G701, new LatheReboundCycleFunction());
			_FC1Functions.Add(TISISResources.KEYWORD_G702, new ProgramLoopFunction());
			_FC1Functions.Add(TISISResources.KEYWORD_G701ACCELERATION, new LoopAccelerationFunction());
			_FC1Functions.Add(TISISResources.KEYWORD_G980, new Functions.MacroB.Jumps.JumpFunction());
			_FC1Functions.Add(TISISResources.KEYWORD_G981, new Functions.SubProgramCall.SubProgramCall());

			// The second channel gets factory-created functions for mostly the same keywords. It
			// has no G568 or G701 entry, and it alone has G981ROUND.
			_FC2Functions.Add(TISISResources.KEYWORD_G700, InstanceHolder21.Create());
			_FC2Functions.Add(TISISResources.KEYWORD_G702, InstanceHolder1029.Create());
			_FC2Functions.Add(TISISResources.KEYWORD_G701ACCELERATION, InstanceHolder0262.Create());
			_FC2Functions.Add(TISISResources.KEYWORD_G980, Holder13.Create());
			_FC2Functions.Add(TISISResources.KEYWORD_G981, new Functions.SubProgramCall.SubProgramCall());
			_FC2Functions.Add(TISISResources.KEYWORD_G981ROUND, SelfHolder0132.Create());

			// This key comes from a string resource looked up by index rather than a keyword
			// constant. It joins the first-channel table last, so a clash with an earlier key
			// throws here.
			_FC1Functions.Add(StringResources.ReadString(8649), GearFunctionFactory.Create());

			foreach (KeyValuePair<string, IInterpretableFunction> _Function in _FC1Functions)
				_Functions[(int)CoupledChannels.FirstChannel].Add(_Function.Key, _Function.Value);
			foreach (KeyValuePair<string, IInterpretableFunction> _Function in _FC2Functions)
				_Functions[(int)CoupledChannels.SecondChannel].Add(_Function.Key, _Function.Value);

			return (_Functions);
		}




		/// <summary>
		/// Registers two more decoders, each keyed by the function type it handles. A type already
		/// in the base map makes Add throw.
		/// </summary>
		protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
		{
			Dictionary<Type, ISOLanguageBase.FunctionDecoder> RetValue = base.GetLanguageSpecificFunctionDecoders();

			RetValue.Add(typeof(ProgramInitialisationCounterSpindleChannel), new ISOLanguageBase.FunctionDecoder(DecodeG900C2Function));
			RetValue.Add(typeof(InputOutputStateReading), new ISOLanguageBase.FunctionDecoder(DecodeG990Function));

			return (RetValue);
		}



		/// <summary>
		/// Adds a common set of M functions to every channel index the loop visits.
		/// </summary>
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
		{
			Dictionary<int, IDictionary<string, IInterpretableFunction>> _Functions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

			Dictionary<string, IInterpretableFunction> _C0Functions = new Dictionary<string, IInterpretableFunction>();

			// Each entry is created once here, so every channel that receives this set refers to
			// the same function objects.
			_C0Functions.Add(TISISResources.KEYWORD_M19, new PositionnedSpindleStopFunction());
			_C0Functions.Add(TISISResources.KEYWORD_M06, new TChangeFunction());

			_C0Functions.Add(TISISResources.KEYWORD_M30, new ProgramEndWithMemoryResetFunction());
            _C0Functions.Add(TISISResources.KEYWORD_M66, new CachingPointFunction());
            _C0Functions.Add(TISISResources.KEYWORD_M11, new PinspotOpenFunction());
			_C0Functions.Add(TISISResources.KEYWORD_M12, new PinspotCloseFunction());
			_C0Functions.Add(TISISResources.KEYWORD_M16, new BarreBloqueeExecuteFunction());
			_C0Functions.Add(TISISResources.KEYWORD_M17, new BarreBloqueeLiberationFunction());
			_C0Functions.Add(TISISResources.KEYWORD_M20, new ChuckForwardFunction());
			_C0Functions.Add(TISISResources.KEYWORD_M21, new ChuckBackwardFunction());

			// The loop starts at the SecondChannel value and steps by that same value. If that
			// value were 2 and _NbChannel were 5, channels 2 and 4 would be visited.
			for (int _FCNumber = (int)CoupledChannels.SecondChannel; _FCNumber <= _NbChannel; _FCNumber += (int)CoupledChannels.SecondChannel)
			{
				// A channel missing from the base result gets the _C0Functions dictionary itself,
				// so all such channels share one table. An existing channel gets the entries
				// copied in, and a duplicate key throws.
				if (_Functions.ContainsKey(_FCNumber) == false)
					_Functions.Add(_FCNumber, _C0Functions);
				else
					foreach (KeyValuePair<string, IInterpretableFunction> _Function in _C0Functions)
						_Functions[_FCNumber].Add(_Function.Key, _Function.Value);
			}

			return (_Functions);
		}


		/// <summary>
		/// Turns an M70 sequence into a function. It reads the status, axis and type values from
		/// fixed positions in _MCodes, checks their ranges, and then picks a case by status. It
		/// returns null on a wrong element count, a value that does not parse, or a combination
		/// with no case.
		/// </summary>
		protected override IInterpretableFunction M70xTreatment(List<CodeElement> _MCodes, int _Channel)
		{
			IInterpretableFunction _Function = null;

			// The count must match the expected M70 length exactly. Otherwise the indexed reads
			// below could fall outside the list.
			if (_MCodes.Count() == MTwoDigitsNumbers.m70)
			{
				int _Command;
				int _MTypeCommand;
				int _MAuxCommand;

                // Each value is turned into text and parsed as an int. Text that is not a whole
                // number, such as a decimal value, makes TryParse fail, and the whole treatment
                // returns null.
                if (!int.TryParse(_MCodes[EnumM7x90Codes.m70status].CodeElementValue.ToString(), out _Command))
                    return null;
                if (!int.TryParse(_MCodes[EnumM7x90Codes.m70m].CodeElementValue.ToString(), out _MAuxCommand))
                    return null;
                if (!int.TryParse(_MCodes[EnumM7x90Codes.m70type].CodeElementValue.ToString(), out _MTypeCommand))
                    return null;
            
				// The status must lie in m0..m3 and the axis in AxisOne..AxisThree. Values outside
				// either range skip the switch and leave the result null.
				if (_Command >= (int)MOneDigitNumbers.m0 && _Command <= (int)MOneDigitNumbers.m3 && _MAuxCommand >= MAxisCommand.AxisOne && _MAuxCommand <= MAxisCommand.AxisThree)
				{
					// Only a type of 0 or Condition selects a function. Within each case,
					// Condition and 0 pick the two functions paired with an axis.
					if (_MTypeCommand == 0 || _MTypeCommand == MM7xStatusCommand.Condition)
					{
						switch (_Command)
						{
							// Status m0 recognises AxisOne only. AxisTwo or AxisThree fall through
							// and return null.
							case (int)MOneDigitNumbers.m0:
								if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == MM7xStatusCommand.Condition)
									_Function = new ActivateSwitchingAxesCVariant();
								else if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == 0)
									_Function = new SwitchingAxesFunction();
								break;
							// Status m1 is the only case that uses all three axes. For example,
							// status m1, AxisTwo and type 0 select CachingPointFunction.
							case (int)MOneDigitNumbers.m1:
								if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == MM7xStatusCommand.Condition)
									_Function = new PositionnedSpindleStopFunction();
								else if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == 0)
									_Function = new TChangeFunction();
								else if (_MAuxCommand == MAxisCommand.AxisTwo && _MTypeCommand == MM7xStatusCommand.Condition)
									_Function = new ProgramEndWithMemoryResetFunction();
								else if (_MAuxCommand == MAxisCommand.AxisTwo && _MTypeCommand == 0)
									_Function = new CachingPointFunction();
								else if (_MAuxCommand == MAxisCommand.AxisThree && _MTypeCommand == MM7xStatusCommand.Condition)
									_Function = new PinspotOpenFunction();
								else if (_MAuxCommand == MAxisCommand.AxisThree && _MTypeCommand == 0)
									_Function = new PinspotCloseFunction();
								break;
							// Status m2 pairs AxisOne with EngageSwitchingAxesC for Condition and
							// with AxisSwitchFunction for 0.
							case (int)MOneDigitNumbers.m2:
								if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == MM7xStatusCommand.Condition)
									_Function = new EngageSwitchingAxesC();
								else if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == 0)
									_Function = new AxisSwitchFunction();
								break;
							// Status m3 yields the BarreBloquee execute or liberation function,
							// and only for AxisOne.
							case (int)MOneDigitNumbers.m3:
								if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == MM7xStatusCommand.Condition)
									_Function = new BarreBloqueeExecuteFunction();
								else if (_MAuxCommand == MAxisCommand.AxisOne && _MTypeCommand == 0)
									_Function = new BarreBloqueeLiberationFunction();
								break;

							default:
								break;
						}
					}
				}
			}

			return (_Function);
		}

        /// <summary>
        /// Copies G926 keyword values into a BAxisWorkingPlaneFunction. The cast throws
        /// InvalidCastException if _Function is any other type. Keywords not tested below are
        /// ignored.
        /// </summary>
        public void DecodeG926Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            BAxisWorkingPlaneFunction _CurrentFunction = (BAxisWorkingPlaneFunction)_Function;

            // Each branch reads only the first element for its keyword. First() throws if that
            // keyword's list is empty.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _KeyWord in _SyntaxCodeElements)
            {
                // X sets its value without touching any Specified field, unlike the other
                // keywords.
                if (_KeyWord.Key == TISISResources.KEYWORD_X)
                    _CurrentFunction.WObliquePlaneXDefinition = GetFunctionParameter<double>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                else if (_KeyWord.Key == TISISResources.KEYWORD_Y)
                {
                    _CurrentFunction.WObliquePlaneYDefinition = GetFunctionParameter<double>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    // Setting Y_Program marks the value as given by the program. Every Specified
                    // field below uses the same marker, whatever its name.
                    _CurrentFunction.WObliquePlaneYDefinitionSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
                else if (_KeyWord.Key == TISISResources.KEYWORD_G902)
                {
                    // G902 is read as an int and stored as the output plane, not as a plane
                    // coordinate.
                    _CurrentFunction.OutputPlane = GetFunctionParameter<int>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    _CurrentFunction.OutputPlaneSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
                else if (_KeyWord.Key == TISISResources.KEYWORD_K48)
                {
                    _CurrentFunction.WObliquePlanePXDefinition = GetFunctionParameter<double>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    _CurrentFunction.WObliquePlanePXDefinitionSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
                else if (_KeyWord.Key == TISISResources.KEYWORD_G900)
                {
                    // G900, G901 and G903 are converted to int. K48 and K855 are converted to
                    // double.
                    _CurrentFunction.WObliquePlaneWYDefinition = GetFunctionParameter<int>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    _CurrentFunction.WObliquePlaneWYDefinitionSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
                else if (_KeyWord.Key == TISISResources.KEYWORD_G901)
                {
                    _CurrentFunction.WObliquePlaneZPolarInclinationDefDefinition = GetFunctionParameter<int>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    _CurrentFunction.WObliquePlaneZPolarInclinationDefDefinitionSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
                else if (_KeyWord.Key == TISISResources.KEYWORD_K855)
                {
                    _CurrentFunction.WObliquePlaneYIndependentDefinition = GetFunctionParameter<double>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    _CurrentFunction.WObliquePlaneYIndependentDefinitionSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
                else if (_KeyWord.Key == TISISResources.KEYWORD_G903)
                {
                    _CurrentFunction.WObliquePlaneYPolarInclinationDefDefinition = GetFunctionParameter<int>(_KeyWord.Key, _KeyWord.Value.First().CodeElementValue);
                    _CurrentFunction.WObliquePlaneYPolarInclinationDefDefinitionSpecified = WAxisWorkingPlaneYDefinition.Y_Program;
                }
            }
        }
    }
}
