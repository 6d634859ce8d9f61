/*
 * Extends the base TMC ISO language with extra function entries and a decoder that fills axis
 * settings. Each registration override first takes the tables built by the base class and then
 * adds entries to them. Any key written through the indexer must therefore already exist in the
 * base result. G main entries go under code 925, while M and G auxiliary entries are added per
 * channel key, stepping by NbChannelOffset up to the channel count. The decoder fills a
 * BAxisFunctionSettings object from parsed parameter elements, then takes every parameter not
 * marked present from the program context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage
{
	/// <summary>
	/// Class that implements the ISO language as used by the Obnotec TMC machines family.
	/// </summary>
	public partial class TMCISOLanguageAsiaMachine : TMCISOLanguageBase
	{
		#region Constructors
		/// <summary>
		/// All setup is done by the base constructor, which receives the channel count and features
		/// unchanged.
		/// </summary>
		public TMCISOLanguageAsiaMachine( int _NbChannel, FeaturesManagementBase _Features ) : base( _NbChannel, _Features )
		{
		}
		#endregion Constructors

		#region Private methods
		
		/// <summary>
		/// Returns the list language specific G main functions.
		/// </summary>
		/// <param name="_NbChannel">Number of channels of the configuration.</param>
		/// <returns>A dictionary of functions with the G id as key and data as value.</returns>
		protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
		{
			// The base result is changed in place and returned, so the entries below are added on
			// top of whatever the base registered.
			Dictionary<int, Dictionary<string, IInterpretableFunction>> aDictionary = base.GetLanguageSpecificGMainFunctions(_NbChannel);

			Dictionary<string, IInterpretableFunction> aNewGAuxFunctions = new Dictionary<string, IInterpretableFunction>();
			// Keys combine the G number with an axis letter, and both go into the existing table
			// for G925.
			aNewGAuxFunctions.Add("925X", new TMCASIA_ISOLanguageBase.XAxisFunctionSettings());
			aNewGAuxFunctions.Add("925Y", new TMCASIA_ISOLanguageBase.YAxisFunctionSettings());

			foreach (KeyValuePair<string, IInterpretableFunction> functionDescription in aNewGAuxFunctions)
			{
				// Indexing with 925 throws KeyNotFoundException if the base table has no G925
				// entry, and Add throws ArgumentException if the base already holds the same key.
				aDictionary[925].Add(functionDescription.Key, functionDescription.Value);
			}

			return aDictionary;
		}

		/// <summary>
		/// Returns the list language specific M auxiliary functions.
		/// </summary>
		/// <param name="_NbChannel">Number of channels of the configuration.</param>
		/// <returns>A dictionary of functions with the channel as key and data as value.</returns>
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions( int _NbChannel, FeaturesManagementBase _Features )
		{
			Dictionary<int, IDictionary<string, IInterpretableFunction>> aDictionary = base.GetLanguageSpecificMAuxFunctions( _NbChannel, _Features );

			Dictionary<string, IInterpretableFunction> aNewMMainFunctions = new Dictionary<string, IInterpretableFunction>();
			// There are ten entries, five value functions and five increment functions; each
			// instance is created once here, and the same objects end up shared by every channel
			// below.
			aNewMMainFunctions.Add( "8796X", new TMCASIA_ISOLanguageBase.XTIValueAuxFunction() );
			aNewMMainFunctions.Add( "8803X", new TMCASIA_ISOLanguageBase.XTIIncrementAuxFunction() );
			aNewMMainFunctions.Add( "8817Y", new TMCASIA_ISOLanguageBase.XTIValueAuxFunction() );
			aNewMMainFunctions.Add( "8824Y", new TMCASIA_ISOLanguageBase.XTIIncrementAuxFunction() );

			aNewMMainFunctions.Add( "8838X", new TMCASIA_ISOLanguageBase.XTIValueAuxFunction() );
			aNewMMainFunctions.Add( "8847X", new TMCASIA_ISOLanguageBase.XTIIncrementAuxFunction() );
			aNewMMainFunctions.Add( "8892Y", new TMCASIA_ISOLanguageBase.XTIValueAuxFunction() );
			aNewMMainFunctions.Add( "8901Y", new TMCASIA_ISOLanguageBase.XTIIncrementAuxFunction() );

			aNewMMainFunctions.Add("11085Y", new TMCASIA_ISOLanguageBase.XTIValueAuxFunction());
			aNewMMainFunctions.Add("11076Y", new TMCASIA_ISOLanguageBase.XTIIncrementAuxFunction());

			// Channel keys run from NbChannelOffset up to _NbChannel in steps of NbChannelOffset;
			// with an offset of 1 and two channels, keys 1 and 2 are filled, and the offset must
			// be positive for the loop to advance.
			for (int i = NbChannelOffset; i <= _NbChannel; i += NbChannelOffset)
			{
				if( !aDictionary.ContainsKey( i ) )
				{
					// A channel missing from the base gets its own copy of the new table, so later
					// additions to one channel do not show up in another, though the function
					// objects inside are the same instances.
					aDictionary.Add( i, new Dictionary<string, IInterpretableFunction>( aNewMMainFunctions ) );
				}
				else
				{
					foreach( KeyValuePair<string, IInterpretableFunction> functionDescription in aNewMMainFunctions )
					{
						// For a channel the base already filled, entries are merged one by one,
						// and a key already present throws ArgumentException.
						aDictionary[i].Add( functionDescription.Key, functionDescription.Value );
					}
				}
			}

			return aDictionary;
		}

		/// <summary>
		/// Returns the list language specific G auxiliary functions.
		/// </summary>
		/// <param name="_NbChannel">Number of channels of the configuration.</param>
		/// <returns>A dictionary of functions with the channel as key and data as value.</returns>
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
		{
			// As with the other overrides, the base tables are extended in place rather than
			// rebuilt.
			Dictionary<int, IDictionary<string, IInterpretableFunction>> aDictionary = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

			Dictionary<string, IInterpretableFunction> aNewGAuxFunctions = new Dictionary<string, IInterpretableFunction>();

			aNewGAuxFunctions.Add("392Z", new TMCASIA_ISOLanguageBase.ZAxisCha3FunctionSettings());
			aNewGAuxFunctions.Add("397Z", new TMCASIA_ISOLanguageBase.ZAxisCha4FunctionSettings());

			// Unlike the M method, this loop does not create missing channel entries, so
			// aDictionary[i] throws KeyNotFoundException if the base has no table for that channel
			// key.
			for (int i = NbChannelOffset; i <= _NbChannel; i += NbChannelOffset)
			{
				foreach (KeyValuePair<string, IInterpretableFunction> functionDescription in aNewGAuxFunctions)
				{
					// The same two function instances are added to every channel's table, and a
					// duplicate key throws ArgumentException.
					aDictionary[i].Add(functionDescription.Key, functionDescription.Value);
				}
			}

			return aDictionary;
		}
		/// <summary>
		/// Returns the function decoders defined specifically for this language.
		/// </summary>
		/// <returns>The list of function decoders. </returns>
		protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
		{
			Dictionary<Type, ISOLanguageBase.FunctionDecoder> guardianTypeDecoders = base.GetLanguageSpecificFunctionDecoders();
			// Registers DecodeG800Function as the decoder looked up by the
			// VariableInitializationPart type; Add throws if the base already mapped that type.
			guardianTypeDecoders.Add(typeof(Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart), new ISOLanguageBase.FunctionDecoder(DecodeG800Function));

			return guardianTypeDecoders;
		}
		#endregion Private methods

		#region G/M Function decoders
		/// <summary>
		/// Called to decode a standard G function with parameters.
		/// </summary>
		protected void DecodeG925Function( IInterpretableFunction _Function,
										   IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
										   ProgramContext _ProgramContext )
		{
			// The cast throws InvalidCastException for any function that is not a
			// BAxisFunctionSettings, so this decoder must only be paired with that type.
			Functions.TMCISOLanguageBase.BAxisFunctionSettings functionSettings = (Functions.TMCISOLanguageBase.BAxisFunctionSettings)_Function;
		
			IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> syntaxCodeElementDescriptions =
				_SyntaxCodeElements.GetEnumerator();
            // Each entry is keyed by parameter name, only the first code element of its list is
            // read, and First throws on an empty list.
            while (syntaxCodeElementDescriptions.MoveNext())
			{
                var syntaxCodeElementDescription = syntaxCodeElementDescriptions.Current;
				// Names are compared case-sensitively, and names not matched by any branch are
				// skipped without error.
				if( syntaxCodeElementDescription.Key == "X" )
				{
					// The value is stored even when the presence flag ends up false, but in that
					// case the fallback after the loop overwrites it.
					functionSettings.XAxisTargetLocation =
						GetFunctionParameter<double>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					// A parameter counts as present only when its element carries a syntax id; if
					// a name is absent from the dictionary, its flag keeps whatever the settings
					// object already held.
					functionSettings.IsXAxisPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "Y" )
				{
					functionSettings.YAxisTargetLocation =
						GetFunctionParameter<double>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsYAxisPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "Z" )
				{
					functionSettings.ZAxisTargetLocation =
						GetFunctionParameter<double>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsZAxisPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "H" )
				{
					functionSettings.HAxisTargetLocation =
						GetFunctionParameter<double>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsHAxisPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "J#" )
				{
					// J#, K#, ZX, SP and PE are read as int, while the four axes and VC are read
					// as double.
					functionSettings.JNumParam =
						GetFunctionParameter<int>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsJNumPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "K#" )
				{
					functionSettings.KNumParam =
						GetFunctionParameter<int>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsKNumPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "VC" )
				{
					// VC is the only non-axis parameter read as a double, matching the modal VC
					// value used as its fallback.
					functionSettings.VCNumParam =
						GetFunctionParameter<double>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsVCPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "ZX" )
				{
					functionSettings.ZXNumParam =
						GetFunctionParameter<int>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsZXPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "SP" )
				{
					functionSettings.SPNumParam =
						GetFunctionParameter<int>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsSPPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
				else if( syntaxCodeElementDescription.Key == "PE" )
				{
					functionSettings.PENumParam =
						GetFunctionParameter<int>( syntaxCodeElementDescription.Key,
													  GetConvertedNumberWithUnit( syntaxCodeElementDescription.Value.First() ) );
					functionSettings.IsPEPresent = syntaxCodeElementDescription.Value.First().SyntaxId.HasValue;
				}
			}

			// These fallbacks must come after the loop because they read the presence flags it
			// sets; for a block giving only X and Z, Y comes from V.Y and H from V.A of the future
			// modal conditions.
			if( !functionSettings.IsXAxisPresent )
				functionSettings.XAxisTargetLocation = _ProgramContext.FutureCNCModalConditions.V.X;
			if( !functionSettings.IsYAxisPresent )
				functionSettings.YAxisTargetLocation = _ProgramContext.FutureCNCModalConditions.V.Y;
			if( !functionSettings.IsZAxisPresent )
				functionSettings.ZAxisTargetLocation = _ProgramContext.FutureCNCModalConditions.V.Z;
			if( !functionSettings.IsHAxisPresent )
				functionSettings.HAxisTargetLocation = _ProgramContext.FutureCNCModalConditions.V.A;
			// J, K and ZX fall back to values held directly on the program context rather than on
			// its modal conditions.
			if( !functionSettings.IsJNumPresent )
				functionSettings.JNumParam = _ProgramContext.JNumParam;
			if( !functionSettings.IsKNumPresent )
				functionSettings.KNumParam = _ProgramContext.KNumParam;
			if( !functionSettings.IsVCPresent )
				functionSettings.VCNumParam = _ProgramContext.FutureCNCModalConditions.VC;
			if( !functionSettings.IsZXPresent )
				functionSettings.ZXNumParam = _ProgramContext.ZXNumParam;
			// SP takes the tabular number and PE takes the PE number from the future modal
			// conditions, so an omitted SP or PE inherits the modal state.
			if( !functionSettings.IsSPPresent )
				functionSettings.SPNumParam = _ProgramContext.FutureCNCModalConditions.TabularNumber;
			if( !functionSettings.IsPEPresent )
				functionSettings.PENumParam = _ProgramContext.FutureCNCModalConditions.PENumber;
		}
		#endregion G/M Function decoders
	}
}
