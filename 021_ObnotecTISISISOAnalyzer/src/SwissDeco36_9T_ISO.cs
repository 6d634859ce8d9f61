/*
 * Adds Swiss-machine specifics on top of a three-channel ISO language: extra program variables,
 * G-code function registrations, and the checkers that fill those functions' parameters from a
 * parsed call. InitProgramVariables, GetLanguageSpecificGMainFunctions and
 * GetLanguageSpecificFunctionDecoders each call the base first and then add entries to what it
 * returns. Because the additions use Add, the keys they insert must not already be there. The
 * decoder table links each function class to a private checker, which casts the function back to
 * that class. A checker turns each recognised parameter list into an int, double or bool and
 * stores it on the function. The two axis-switching checkers then fill in unset keys from
 * GetDoubleValue.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;

using System . IO ;

using System . Windows ;
using System . Windows . Controls ;
using System . Windows . Media . Imaging ;
using System . Windows . Media ;

using System . Xml ;

using Obnotec . ISIS . ISOAnalyzer . Data ;

using Obnotec . TISIS . ISOAnalyzer . Interpreter . Data ;
using Obnotec . TISIS . ISOAnalyzer . Cycles ;
using Obnotec . TISIS . ISOAnalyzer . Functions ;
using Obnotec . TISIS . ISOAnalyzer . Functions . TMCISOLanguageBase . AxisSwitching ;
using Obnotec . TISIS . ISOAnalyzer . Data ;
using Obnotec . TISIS . ISOAnalyzer . Data . Features ;

using Obnotec . TISIS . ISOAnalyzer . SyntaxAnalyzer . Language . TMCChannelLanguage ;
using Obnotec . TISIS . ISOAnalyzer . SyntaxAnalyzer . Data ;

namespace Obnotec . TISIS . ISOAnalyzer . SyntaxAnalyzer . Language . SwissDECO36_9
{
	public partial class SwissDeco36_9T_ISO : TMCISOLanguageSwissMachine3Channel
	{
		/// <summary>
		/// Passes the channel count and feature set straight to the base and adds nothing of its
		/// own. The machine-specific setup is in the override methods below.
		/// </summary>
		public SwissDeco36_9T_ISO ( int _NbChannel , FeaturesManagementBase _Features ) : base ( _NbChannel , _Features )
		{
		}

		/// <summary>
		/// Adds machine-specific program variables after the base set. Each value is built from a
		/// decimal string and registered with EnumUnit.e_Inch. Four values are fixed literals and
		/// four are derived from gain, so _Unit affects only which gain feeds the derived four.
		/// </summary>
		public override void InitProgramVariables ( VariableSettings _Variables , EnumUnit _Unit )
		{
			// Base variables are registered first, and the entries below are added after them.
			base . InitProgramVariables ( _Variables , _Unit ) ;

			// gain is the divisor of 65536 in the four derived values below. 73580 is used unless
			// _Unit is e_Inch, in which case 28965 replaces it.
			double gain = 73580d ;
			if ( _Unit == EnumUnit.e_Inch )
			{
				gain = 28965d ;
			}

			// Channel table parameters
			_Variables . AddVariable ( "HolderClosed" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( "0" ) ) ;
			// These literal entries, like HolderClosed above, are the same for both units. Only
			// the four derived entries further down depend on gain.
			_Variables . AddVariable ( "HolderOpened" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( "9817" ) ) ;
			_Variables . AddVariable ( "MoveMode_StopType1" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( "4096" ) ) ;
			_Variables . AddVariable ( "MoveMode_StopType2" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( "4128" ) ) ;
			_Variables . AddVariable ( "MoveMode_StopType3" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( "4160" ) ) ;
			// Value is multiplier * 65536 / gain, formatted with the invariant culture so the text
			// does not change with the machine's locale. Example with multiplier 1: gain 73580
			// gives 65536 / 73580 ≈ 0.890677, and gain 28965 gives ≈ 2.262593.
			_Variables . AddVariable ( "MoveMode_StopReached_Position" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( System . Convert . ToString ( 1D * 65536D / gain , System . Globalization . CultureInfo.InvariantCulture ) ) ) ;
			// Same formula with multiplier 6. With gain 73580, 6 * 65536 / 73580 ≈ 5.344061; with
			// gain 28965 it is ≈ 13.575557.
			_Variables . AddVariable ( "MoveMode_StopReached_DelayedPosition" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( System . Convert . ToString ( 6D * 65536D / gain , System . Globalization . CultureInfo.InvariantCulture ) ) ) ;
			// Uses the same 1 * 65536 / gain expression as the stop-reached position, so these two
			// entries hold equal strings for either unit.
			_Variables . AddVariable ( "MoveMode_ObstacleReached_Position" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( System . Convert . ToString ( 1D * 65536D / gain , System . Globalization . CultureInfo.InvariantCulture ) ) ) ;
			// Uses the same 6 * 65536 / gain expression as the delayed stop-reached position, so
			// the two delayed entries are always equal.
			_Variables . AddVariable ( "MoveMode_ObstacleReached_DelayedPosition" , EnumUnit.e_Inch , NumericalVariablesSettings.Fractional ( System . Convert . ToString ( 6D * 65536D / gain , System . Globalization . CultureInfo.InvariantCulture ) ) ) ;
		}

		/// <summary>
		/// Extends the base function tables, an int-keyed dictionary of code-to-function maps. The
		/// code writes to the tables at c_G210, c_G810 and c_G900 and to the tables at channel
		/// indices 1 to _NbChannel. The indexer throws KeyNotFoundException if the base has not
		/// created one of those tables. Add throws ArgumentException if a code is already in a
		/// table.
		/// </summary>
		protected override Dictionary < int , Dictionary < string , IInterpretableFunction > > GetLanguageSpecificGMainFunctions ( int _NbChannel )
		{
			// Starting from the base result rather than a new dictionary keeps every base
			// registration. Everything below only adds to it.
			Dictionary < int , Dictionary < string , IInterpretableFunction > > fctByChannel = base . GetLanguageSpecificGMainFunctions ( _NbChannel ) ;

			// Functions for SwissDECO
			Dictionary < string , IInterpretableFunction > channelSpecificFunctions = new Dictionary < string , IInterpretableFunction > ( ) ;
			// Staging dictionaries, each copied into one target by the loops below.
			// channelSpecificFunctions goes to c_G210, this one to c_G810, and
			// commonSubProgramFunctions to c_G900. machineSpecificFunctions goes to every numbered
			// channel table.
			Dictionary < string , IInterpretableFunction > channelSpecificSubProgramFunctions = new Dictionary < string , IInterpretableFunction > ( ) ;
			Dictionary < string , IInterpretableFunction > commonSubProgramFunctions = new Dictionary < string , IInterpretableFunction > ( ) ;
			Dictionary < string , IInterpretableFunction > machineSpecificFunctions = new Dictionary < string , IInterpretableFunction > ( ) ;

			// Only one G908 instance is created. The last loop adds this same object to every
			// channel table, so any state it carries is shared by all channels.
			machineSpecificFunctions . Add ( GCode.c_PP_SwissDECO_CoolantManagement , new G908_PP_SwissDECO_CoolantManagement ( ) ) ;

			// Add axis switching
			channelSpecificFunctions . Add ( GCode.c_SwissMove , new CallAxisForSwitchingSynchronizedChannel1 ( ) ) ;
			// c_SwissMove maps to a different Call class per table: Channel1 in c_G210, Channel2
			// in c_G810 and Channel3 in c_G900.
			channelSpecificSubProgramFunctions . Add ( GCode.c_SwissMove , new CallAxisForSwitchingSynchronizedChannel2 ( ) ) ;
			commonSubProgramFunctions . Add ( GCode.c_SwissMove , new CallAxisForSwitchingSynchronizedChannel3 ( ) ) ;

			// c_AxisMove follows the same per-table pattern with the Free classes. The decoder
			// table below gives the three Call classes one checker and the three Free classes
			// another.
			channelSpecificFunctions . Add ( GCode.c_AxisMove , new FreeAxisForSwitchingSynchronizedChannel1 ( ) ) ;
			channelSpecificSubProgramFunctions . Add ( GCode.c_AxisMove , new FreeAxisForSwitchingSynchronizedChannel2 ( ) ) ;
			commonSubProgramFunctions . Add ( GCode.c_AxisMove , new FreeAxisForSwitchingSynchronizedChannel3 ( ) ) ;

			// c_DefaultBarUnloadingProcessClamped gets its own G923 instance in the c_G210 table.
			// A separate one goes in the c_G900 table (next line). The c_G810 table gets none.
			channelSpecificFunctions . Add ( GCode.c_DefaultBarUnloadingProcessClamped , new G923_PP_SwissDECO_PartManipulatorManagement ( ) ) ;
			commonSubProgramFunctions . Add ( GCode.c_DefaultBarUnloadingProcessClamped , new G923_PP_SwissDECO_PartManipulatorManagement ( ) ) ;

			// Each copy loop writes one staging dictionary into one table. A code already present
			// in that table makes Add throw, which ends the registration with an exception.
			foreach ( KeyValuePair < string , IInterpretableFunction > kvp in channelSpecificFunctions )
			{
				fctByChannel [ c_G210 ] . Add ( kvp . Key , kvp . Value ) ;
			}

			foreach ( KeyValuePair < string , IInterpretableFunction > kvp in channelSpecificSubProgramFunctions )
			{
				fctByChannel [ c_G810 ] . Add ( kvp . Key , kvp . Value ) ;
			}

			foreach ( KeyValuePair < string , IInterpretableFunction > kvp in commonSubProgramFunctions )
			{
				fctByChannel [ c_G900 ] . Add ( kvp . Key , kvp . Value ) ;
			}

			// Channel indices run from 1 to _NbChannel inclusive. With _NbChannel = 3 the G908
			// entry goes into tables 1, 2 and 3; with 0 or less the body never runs.
			for ( int idxChannel = 1 ; idxChannel <= _NbChannel ; idxChannel ++ )
			{
				foreach ( KeyValuePair < string , IInterpretableFunction > kvp in machineSpecificFunctions )
				{
					// Same key and same function object for each channel, so a table that already
					// holds c_PP_SwissDECO_CoolantManagement throws here.
					fctByChannel [ idxChannel ] . Add ( kvp . Key , kvp . Value ) ;
				}
			}
			// Returns the dictionary object the base produced, now holding the added entries.
			return fctByChannel ;
		}

		/// <summary>
		/// Maps each function class registered above to the checker that fills its parameters.
		/// Every checker casts its argument to a fixed type, so the class under each Type key must
		/// be that type or derive from it. Otherwise the cast throws InvalidCastException. Add
		/// throws if the base already registered one of these types.
		/// </summary>
		protected override Dictionary < Type , FunctionDecoder > GetLanguageSpecificFunctionDecoders ( )
		{
			Dictionary < Type , FunctionDecoder > fctDecoder = base . GetLanguageSpecificFunctionDecoders ( ) ;

			// G908 calls are decoded by G908CodeCheckerSyntax, which casts directly to
			// G908_PP_SwissDECO_CoolantManagement.
			fctDecoder . Add ( typeof ( G908_PP_SwissDECO_CoolantManagement ) , G908CodeCheckerSyntax ) ;
			// All three Call classes share one checker, which casts to
			// AxisSwitchingSynchronizedBase and reads the _G210G810 key names.
			fctDecoder . Add ( typeof ( CallAxisForSwitchingSynchronizedChannel1 ) , G210_G810_G910CodeCheckerSyntax ) ;
			fctDecoder . Add ( typeof ( CallAxisForSwitchingSynchronizedChannel2 ) , G210_G810_G910CodeCheckerSyntax ) ;
			fctDecoder . Add ( typeof ( CallAxisForSwitchingSynchronizedChannel3 ) , G210_G810_G910CodeCheckerSyntax ) ;
			// All three Free classes share the other checker, which uses the same cast but the
			// _G212G812 key names. Swapping the two checkers would leave the parameters unread.
			fctDecoder . Add ( typeof ( FreeAxisForSwitchingSynchronizedChannel1 ) , G212_G812_G912CodeCheckerSyntax ) ;
			fctDecoder . Add ( typeof ( FreeAxisForSwitchingSynchronizedChannel2 ) , G212_G812_G912CodeCheckerSyntax ) ;
			fctDecoder . Add ( typeof ( FreeAxisForSwitchingSynchronizedChannel3 ) , G212_G812_G912CodeCheckerSyntax ) ;
			// One entry covers both G923 instances registered above, since they are the same type.
			fctDecoder . Add ( typeof ( G923_PP_SwissDECO_PartManipulatorManagement ) , G923CodeCheckerSyntax ) ;

			// Returns the base decoder dictionary extended with these eight entries.
			return fctDecoder ;
		}

		#region Local checkers
		/// <summary>
		/// Fills a G908 call's parameters. For each recognised name, the parameter list is read as
		/// an int through GetFunctionParameter, together with the LineNumber of its first element.
		/// It is stored as a bool where nonzero is true, so 2 gives true and 0 gives false. Names
		/// matching no branch are skipped without error, and there is no fallback pass. An empty
		/// list for a recognised name makes First() throw InvalidOperationException.
		/// </summary>
		private void G908CodeCheckerSyntax ( IInterpretableFunction _Function ,
		                                     IDictionary < string , List < SyntaxAnalyserCodeElement > > _FunctionParameterDictionary ,
		                                     ProgramContext _ProgramContext )
		{
			// The decoder table routes only G908_PP_SwissDECO_CoolantManagement here. Any other
			// type would make this cast throw.
			G908_PP_SwissDECO_CoolantManagement function = (G908_PP_SwissDECO_CoolantManagement)_Function ;

			// Each key is handled independently, so the dictionary's iteration order does not
			// change the result.
			foreach ( KeyValuePair < string , List < SyntaxAnalyserCodeElement > > kvp in _FunctionParameterDictionary )
			{
				// Every branch in this chain runs the same int-to-bool conversion and differs only
				// in the key compared. A new key can follow the same pattern.
				if ( kvp . Key == ISO_G908_WorkDetection )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G908_Enabled )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G908_ChannelSequence )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G908_CleaningEnabled )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G908_CleaningBeforeLoading )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_HPAC_Enable" )
				{
					// The HPAC and low-pressure keys are matched by string literals, not named
					// constants. String == is an ordinal, case-sensitive comparison, so the
					// parameter names must match these spellings exactly.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_HPAC_LubricantQuantity_IDN" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_HPAC_LubricantQuantity_ValueOn" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_HPAC_LubricantQuantity_ValueOff" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_LowPressureAutomaticControler_Enable" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == _ThreeJawHolder_ZOffset )
				{
					// _ThreeJawHolder_ZOffset goes through the same conversion, so only whether
					// its value is nonzero is kept.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G908_Pass )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G908_ScrewCooling )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
			}
		}

		/// <summary>
		/// Fills parameters for the three Call axis-switching classes in two passes. The first pass
		/// reads whatever the call supplies. ISO_AxisIndex, _G210G810_ModifAspect, the two
		/// interpolator keys and ISO_G51 are stored as int, ISO_G454 as double and the rest as
		/// nonzero-is-true bool. The second pass visits the same twelve keys. Wherever
		/// GetFunctionParameter yields false, it stores a value from GetDoubleValue, so an omitted
		/// parameter still ends with a value.
		/// </summary>
		private void G210_G810_G910CodeCheckerSyntax ( IInterpretableFunction _Function ,
		                                               IDictionary < string , List < SyntaxAnalyserCodeElement > > _FunctionParameterDictionary ,
		                                               ProgramContext _ProgramContext )
		{
			// The function must derive from AxisSwitchingSynchronizedBase. The decoder table
			// routes all three Call classes here.
			AxisSwitchingSynchronizedBase function = (AxisSwitchingSynchronizedBase)_Function ;

			foreach ( KeyValuePair < string , List < SyntaxAnalyserCodeElement > > kvp in _FunctionParameterDictionary )
			{
				// These first keys keep the raw int from the call: an axis index of 2 is stored as
				// 2, not as true.
				if ( kvp . Key == ISO_AxisIndex )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifAspect" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifIDN_Interpolator_InterpolatorSpeedMode" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifIDN_Interpolator_MinimumSpeedProfil" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G51 )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifOperationTime" )
				{
					// This branch and the following int-read branches store a bool instead:
					// nonzero becomes true, 0 becomes false.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G97 )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G98 )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifSpindle_RatedPower" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifSpindle_LoadCrash" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G454 )
				{
					// ISO_G454 is the only key in this loop read with
					// GetFunctionParameter<double>, so it is stored as a double.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                               kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G210G810_ModifIDN_Drive_1002" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
			}

			// The fallback runs after the loop so it only fills what the loop did not. For each
			// key, when GetFunctionParameter on the function gives false, the value from
			// GetDoubleValue(key) is stored in its place.
			if ( ! function . GetFunctionParameter ( ISO_AxisIndex ) )
			{
				// The axis index fallback stores the raw double, with no != 0 conversion.
				function . SetFunctionParameter ( ISO_AxisIndex , GetDoubleValue ( ISO_AxisIndex ) ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifAspect" ) )
			{
				// Stored as a bool through != 0. A GetDoubleValue of 0.0 gives false, and any
				// other value, such as 0.5 or -1, gives true.
				function . SetFunctionParameter ( "_G210G810_ModifAspect" , GetDoubleValue ( "_G210G810_ModifAspect" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifIDN_Interpolator_InterpolatorSpeedMode" ) )
			{
				function . SetFunctionParameter ( "_G210G810_ModifIDN_Interpolator_InterpolatorSpeedMode" ,
				                                  GetDoubleValue ( "_G210G810_ModifIDN_Interpolator_InterpolatorSpeedMode" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifIDN_Interpolator_MinimumSpeedProfil" ) )
			{
				function . SetFunctionParameter ( "_G210G810_ModifIDN_Interpolator_MinimumSpeedProfil" ,
				                                  GetDoubleValue ( "_G210G810_ModifIDN_Interpolator_MinimumSpeedProfil" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G51 ) )
			{
				function . SetFunctionParameter ( ISO_G51 , GetDoubleValue ( ISO_G51 ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifOperationTime" ) )
			{
				// The operation-time fallback stores the raw double from GetDoubleValue, without
				// the != 0 conversion used for its neighbours.
				function . SetFunctionParameter ( "_G210G810_ModifOperationTime" , GetDoubleValue ( "_G210G810_ModifOperationTime" ) ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G97 ) )
			{
				function . SetFunctionParameter ( ISO_G97 , GetDoubleValue ( ISO_G97 ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G98 ) )
			{
				function . SetFunctionParameter ( ISO_G98 , GetDoubleValue ( ISO_G98 ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifSpindle_RatedPower" ) )
			{
				function . SetFunctionParameter ( "_G210G810_ModifSpindle_RatedPower" ,
				                                  GetDoubleValue ( "_G210G810_ModifSpindle_RatedPower" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifSpindle_LoadCrash" ) )
			{
				function . SetFunctionParameter ( "_G210G810_ModifSpindle_LoadCrash" , GetDoubleValue ( "_G210G810_ModifSpindle_LoadCrash" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G454 ) )
			{
				// The ISO_G454 fallback also stores the raw double, matching the double read in
				// the loop.
				function . SetFunctionParameter ( ISO_G454 , GetDoubleValue ( ISO_G454 ) ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G210G810_ModifIDN_Drive_1002" ) )
			{
				function . SetFunctionParameter ( "_G210G810_ModifIDN_Drive_1002" , GetDoubleValue ( "_G210G810_ModifIDN_Drive_1002" ) != 0 ) ;
			}
		}

		/// <summary>
		/// Same two-pass scheme as the G210 checker, for the three Free classes, using the
		/// _G212G812 key names. These spellings differ from the G210 ones: no underscore after
		/// G812, and "SpindleRatedPower" instead of "Spindle_RatedPower". Copying lines between the
		/// two checkers therefore needs the names adjusted. In this fallback only the axis index
		/// and ISO_G454 stay double; every other key, including the operation time, becomes a bool.
		/// </summary>
		private void G212_G812_G912CodeCheckerSyntax ( IInterpretableFunction _Function ,
		                                               IDictionary < string , List < SyntaxAnalyserCodeElement > > _FunctionParameterDictionary ,
		                                               ProgramContext _ProgramContext )
		{
			// Same cast requirement: each Free class must derive from
			// AxisSwitchingSynchronizedBase.
			AxisSwitchingSynchronizedBase function = (AxisSwitchingSynchronizedBase)_Function ;

			// Unrecognised names are skipped. A recognised name with an empty list makes First()
			// throw InvalidOperationException.
			foreach ( KeyValuePair < string , List < SyntaxAnalyserCodeElement > > kvp in _FunctionParameterDictionary )
			{
				if ( kvp . Key == ISO_AxisIndex )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G212G812ModifAspect" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G212G812ModifIDN_Interpolator_InterpolatorSpeedMode" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G212G812ModifIDN_Interpolator_MinimumSpeedProfil" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G51 )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G212G812ModifOperationTime" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G97 )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G98 )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_G212G812ModifSpindleRatedPower" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == "_G212G812ModifSpindleLoadCrash" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G454 )
				{
					// As in the G210 checker, ISO_G454 is the only key this loop reads as a
					// double.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                               kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == "_G212G812ModifIDN_Drive_1002" )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
			}

			// The fallback covers the same twelve keys as the loop above. Each is filled from
			// GetDoubleValue only when GetFunctionParameter on the function reports false.
			if ( ! function . GetFunctionParameter ( ISO_AxisIndex ) )
			{
				function . SetFunctionParameter ( ISO_AxisIndex , GetDoubleValue ( ISO_AxisIndex ) ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifAspect" ) )
			{
				function . SetFunctionParameter ( "_G212G812ModifAspect" , GetDoubleValue ( "_G212G812ModifAspect" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifIDN_Interpolator_InterpolatorSpeedMode" ) )
			{
				function . SetFunctionParameter ( "_G212G812ModifIDN_Interpolator_InterpolatorSpeedMode" ,
				                                  GetDoubleValue ( "_G212G812ModifIDN_Interpolator_InterpolatorSpeedMode" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifIDN_Interpolator_MinimumSpeedProfil" ) )
			{
				function . SetFunctionParameter ( "_G212G812ModifIDN_Interpolator_MinimumSpeedProfil" ,
				                                  GetDoubleValue ( "_G212G812ModifIDN_Interpolator_MinimumSpeedProfil" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G51 ) )
			{
				function . SetFunctionParameter ( ISO_G51 , GetDoubleValue ( ISO_G51 ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifOperationTime" ) )
			{
				// Here the operation-time fallback is converted with != 0 and stored as a bool. A
				// GetDoubleValue of 0.0 gives false.
				function . SetFunctionParameter ( "_G212G812ModifOperationTime" , GetDoubleValue ( "_G212G812ModifOperationTime" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G97 ) )
			{
				function . SetFunctionParameter ( ISO_G97 , GetDoubleValue ( ISO_G97 ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G98 ) )
			{
				function . SetFunctionParameter ( ISO_G98 , GetDoubleValue ( ISO_G98 ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifSpindleRatedPower" ) )
			{
				function . SetFunctionParameter ( "_G212G812ModifSpindleRatedPower" , GetDoubleValue ( "_G212G812ModifSpindleRatedPower" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifSpindleLoadCrash" ) )
			{
				function . SetFunctionParameter ( "_G212G812ModifSpindleLoadCrash" , GetDoubleValue ( "_G212G812ModifSpindleLoadCrash" ) != 0 ) ;
			}
			if ( ! function . GetFunctionParameter ( ISO_G454 ) )
			{
				// The ISO_G454 fallback keeps the raw double, so a value of 12.5 is stored as
				// 12.5.
				function . SetFunctionParameter ( ISO_G454 , GetDoubleValue ( ISO_G454 ) ) ;
			}
			if ( ! function . GetFunctionParameter ( "_G212G812ModifIDN_Drive_1002" ) )
			{
				function . SetFunctionParameter ( "_G212G812ModifIDN_Drive_1002" , GetDoubleValue ( "_G212G812ModifIDN_Drive_1002" ) != 0 ) ;
			}
		}

		/// <summary>
		/// Fills G923 part-manipulator parameters in a single pass with no fallback. Any name
		/// missing from the call leaves the function's existing value for that key untouched. Keys
		/// read with GetFunctionParameter&lt;double&gt; store the number itself. Keys read as int
		/// store a bool where nonzero is true.
		/// </summary>
		private void G923CodeCheckerSyntax ( IInterpretableFunction _Function ,
		                                     IDictionary < string , List < SyntaxAnalyserCodeElement > > _FunctionParameterDictionary ,
		                                     ProgramContext _ProgramContext )
		{
			// Both G923 instances registered above reach this cast, since the decoder table keys
			// them by one shared type.
			G923_PP_SwissDECO_PartManipulatorManagement function = (G923_PP_SwissDECO_PartManipulatorManagement)_Function ;

			// Names matching no branch are ignored. A recognised name with an empty list makes
			// First() throw InvalidOperationException.
			foreach ( KeyValuePair < string , List < SyntaxAnalyserCodeElement > > kvp in _FunctionParameterDictionary )
			{
				// The unloading, clamping, cleaning, cooling, hold and move-mode keys from here
				// down to ObstacleAxisPosition are all reduced to nonzero-is-true bools.
				if ( kvp . Key == ISO_G923_LowLeverUnloadingEnabled )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_PartUnClampingMode )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_CleaningBeforeLoadingEnabled )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_MovePassScrewCooling )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_UnHoldDelay )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_AppendBackExtractionToLoad )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_MoveMode )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleAxisPosition )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleECodeOnChannelAxis )
				{
					// From here the obstacle keys are read as doubles and stored unchanged, so a
					// distance of 3.5 stays 3.5.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleDistance )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleDetectionDelay )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleDetectionTimeOut )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleVectorialSpeed )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_ObstacleVectorialAcceleration )
				{
					// ObstacleVectorialAcceleration is read as an int and stored as a bool, while
					// the speed entry just above keeps a double.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_BarLongueurMax )
				{
					// The bar dimensions down to PieceWidth are all read as doubles and stored
					// without conversion.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_BarOuterDiameter )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_BarInnerDiameter )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_BarSection )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_PieceWidth )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == ISO_G923_CleaningEnabled )
				{
					// The cleaning, suction, slide, jaw-holder, HPAC, pass-cooling and
					// low-pressure keys that follow return to the nonzero-is-true bool form.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_PPYPillarSucking )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_XSlideHomeRelativePosition )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_GetZOffsetFromThreeJawHolder )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_HPAC_Enable )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_HPAC_LubricantQuantity_IDN )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_HPAC_LubricantQuantity_ValueOn )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_HPAC_LubricantQuantity_ValueOff )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_IsOpeningPassCoolingEnabled )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_IsClosePassCoolingEnabled )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == ISO_G923_LowPressureAutomaticControler_Enable )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
				else if ( kvp . Key == _Archimedean_OuterDiameter )
				{
					// The three Archimedean keys are compared against members without the ISO_
					// prefix and stored as doubles.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == _Archimedean_Pitch )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == _Archimedean_Speed )
				{
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <double> ( kvp . Value ,
					                                                                kvp . Value .First( ) . LineNumber ) ) ;
				}
				else if ( kvp . Key == Appendix_SlaveChannel )
				{
					// Appendix_SlaveChannel is the last branch and uses the same int read, stored
					// as a bool where nonzero is true.
					function . SetFunctionParameter ( kvp . Key ,
					                                  GetFunctionParameter <int> ( kvp . Value ,
					                                                              kvp . Value .First( ) . LineNumber ) != 0 ) ;
				}
			}
		}
		#endregion
	}
}
