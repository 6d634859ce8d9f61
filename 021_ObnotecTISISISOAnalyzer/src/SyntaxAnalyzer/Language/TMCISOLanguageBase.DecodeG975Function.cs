/*
 * Fills the execution parameters of a G975 helical milling cycle from the address letters parsed
 * on its block. Each recognised letter's value is read with GetFunctionParameter and stored under
 * that same letter. The first syntax element behind the letter is then marked as processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class TMCISOLanguageBase:
		ISOFanucTypeC
	{

		#region Decodificación de funciones

		/// <summary>
		/// Tratamiento específico para la decodificación de la función G975 de PP EXTERNAL HELICOIDAL-MILLING CYCLE
		/// </summary>
		/// <param name="_Function">Función a decodificar</param>
		/// <param name="_SyntaxCodeElements">Elementos asociados</param>
		/// <param name="_ProgramContext">Contexto del programa</param>
		public void DecodeG975Function( IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext )
		{
			// A direct cast, so a function of any other type throws InvalidCastException rather
			// than being skipped.
			G975_PP_ExternalHelicoidalMillingCycle mill_cycle = ( G975_PP_ExternalHelicoidalMillingCycle )_Function;
			// Keys not listed below fall through untouched, and their elements stay unprocessed.
			foreach( var element in _SyntaxCodeElements )
			{
				if( element.Key == "W" )
				{
					// W, P and X are read as integers, while Z, I, J, Q and K are read as doubles.
					// The first element's Count is passed through to GetFunctionParameter. The
					// indexer assignment adds the key or overwrites a value already stored under
					// it.
					mill_cycle.ExecutionParameters[ "W" ] = this.GetFunctionParameter<int>( element.Value, element.Value.First().Count );
					// Only the first element in the list is flagged, even when several elements
					// share this letter.
					element.Value.First().Processed = true;
				}
				else if( element.Key == "P" )
				{
					mill_cycle.ExecutionParameters[ "P" ] = this.GetFunctionParameter<int>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
				else if( element.Key == "Z" )
				{
					mill_cycle.ExecutionParameters[ "Z" ] = this.GetFunctionParameter<double>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
				else if( element.Key == "X" )
				{
					mill_cycle.ExecutionParameters[ "X" ] = this.GetFunctionParameter<int>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
				else if( element.Key == "I" )
				{
					mill_cycle.ExecutionParameters[ "I" ] = this.GetFunctionParameter<double>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
				else if( element.Key == "J" )
				{
					mill_cycle.ExecutionParameters[ "J" ] = this.GetFunctionParameter<double>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
				else if( element.Key == "Q" )
				{
					mill_cycle.ExecutionParameters[ "Q" ] = this.GetFunctionParameter<double>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
				else if( element.Key == "K" )
				{
					// K is the last recognised letter.
					mill_cycle.ExecutionParameters[ "K" ] = this.GetFunctionParameter<double>( element.Value, element.Value.First().Count );
					element.Value.First().Processed = true;
				}
			}
		}

		#endregion
	}
}
