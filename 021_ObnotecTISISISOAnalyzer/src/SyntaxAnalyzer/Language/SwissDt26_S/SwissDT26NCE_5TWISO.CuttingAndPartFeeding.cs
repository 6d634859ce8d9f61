/*
 * Decodes the parameters of three cutting and part-feeding functions for this Swiss-type lathe
 * language. Each decoder casts the incoming function to its concrete type and copies the shared
 * FANUC_Api._69 flag into its decimal conversion setting. It then walks the parsed code elements,
 * which are grouped by key, and compares each key with resource program values. For each
 * recognised key it reads the first element into a field and marks that element processed. Any
 * field that IsValidNumber then rejects falls back to a number parsed from the same resource value
 * that identified its key.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Resources;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
		/// <summary>
		/// Fills an InitialCutting with integer X, Y and Z axis values and an integer bar feed
		/// advance.
		/// </summary>
		private void DecodeInitialCutting(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so a function of any other type throws InvalidCastException before
            // any field is touched.
            var _CuttingPosition = (InitialCutting)_Function;

            _CuttingPosition.UseLanguageSpecificDecimalConversion = FANUC_Api._69;

            // The else-if chain lets each key fill at most one field. Only the first element of a
            // key's list is read and flagged, so later elements under the same key keep their
            // IsProcessed state. Keys matching none of the four resources are left unprocessed for
            // other handlers.
            foreach (var _Line in _SyntaxCodeElements)
            {
                if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(4852)))
                {
                    // The int read is cast to int before it is stored in the integer field.
                    _CuttingPosition.X = (int)GetFunctionParameter<int>(_Line.Key, _Line.Value.First());  //R4852	tiEjeXTornero:[]				[]
                    _Line.Value.First().IsProcessed = true;
                }
                else if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(4855)))
                {
                    _CuttingPosition.Y = (int)GetFunctionParameter<int>(_Line.Key, _Line.Value.First()); //R4855	tiEjeYTornero:[]				[]
                    _Line.Value.First().IsProcessed = true;
                }
                else if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(2876)))
                {
                    _CuttingPosition.Z = (int)GetFunctionParameter<int>(_Line.Key, _Line.Value.First()); //R2876	tiEjeZTornero:[]					[]
                    _Line.Value.First().IsProcessed = true;
                }
                else if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(9000)))
                {
                    // Unlike the three axes, this key has no code comment naming a program field.
                    // It feeds the bar feed advance.
                    _CuttingPosition.BARFEED_ADVANCE = (int)GetFunctionParameter<int>(_Line.Key, _Line.Value.First());
                    _Line.Value.First().IsProcessed = true;
                }
			}

			// A value missing from the program, or one that IsValidNumber rejects, is replaced by
			// the resource default. That default is applied only if it is an integer
			// string.
			if (!IsValidNumber(_CuttingPosition.X) && int.TryParse(ResourceHelper.ProgramValue(4852), out var _DefaultX))
                _CuttingPosition.X = _DefaultX;

            if (!IsValidNumber(_CuttingPosition.Y) && int.TryParse(ResourceHelper.ProgramValue(4855), out var _DefaultY))
                _CuttingPosition.Y = _DefaultY;

            if (!IsValidNumber(_CuttingPosition.Z) && int.TryParse(ResourceHelper.ProgramValue(2876), out var _DefaultZ))
                _CuttingPosition.Z = _DefaultZ;

            if (!IsValidNumber(_CuttingPosition.BARFEED_ADVANCE) && int.TryParse(ResourceHelper.ProgramValue(9000), out var _DefaultAdvance))
                _CuttingPosition.BARFEED_ADVANCE = _DefaultAdvance;
        }

		/// <summary>
		/// The G911 variant fills a PositionCutting and reads only X, as a double. The initial
		/// cutting stores X as an integer.
		/// </summary>
		protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			var _CuttingPosition = (PositionCutting)_Function;

			_CuttingPosition.UseLanguageSpecificDecimalConversion = FANUC_Api._69;

			foreach (var _Line in _SyntaxCodeElements)
			{
				if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(4852)))
				{
					// No cast is needed here because the double read goes straight into the field.
					_CuttingPosition.X = GetFunctionParameter<double>(_Line.Key, _Line.Value.First());  //R4852	tiEjeXTornero:[]				[]
					_Line.Value.First().IsProcessed = true;
				}
			}

			// The default is parsed as a double, so a decimal resource string such as "12.5" is
			// accepted here. The integer fallbacks in DecodeInitialCutting would reject it.
			if (!IsValidNumber(_CuttingPosition.X) && double.TryParse(ResourceHelper.ProgramValue(4852), out var _DefaultX))
				_CuttingPosition.X = _DefaultX;
		}

		/// <summary>
		/// Fills a PartFeeding with X and Y as doubles, Z as an integer, and L42 as a double.
		/// </summary>
		private void DecodePartFeeding(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _PartFeeding = (PartFeeding)_Function;

            _PartFeeding.UseLanguageSpecificDecimalConversion = FANUC_Api._69;

            foreach (var _Line in _SyntaxCodeElements)
            {
                if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(4852)))
                {
                    _PartFeeding.X = GetFunctionParameter<double>(_Line.Key, _Line.Value.First());  //R4852	tiEjeXTornero:[]				[]
                    _Line.Value.First().IsProcessed = true;
                }
                else if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(4855)))
                {
                    _PartFeeding.Y = GetFunctionParameter<double>(_Line.Key, _Line.Value.First()); //R4855	tiEjeYTornero:[]				[]
                    _Line.Value.First().IsProcessed = true;
                }
                else if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(2876)))
                {
					// Z is read as an integer, as in DecodeInitialCutting, even though X, Y and
					// L42 in this method are doubles.
					_PartFeeding.Z = (int)GetFunctionParameter<int>(_Line.Key, _Line.Value.First()); //R2876	tiEjeZTornero:[]					[]
                    _Line.Value.First().IsProcessed = true;
                }
                else if (_Line.Key.IsEquals(ResourceHelper.ProgramValue(3165)))
                {
                    // L42 takes its value from key 3165. Its code comment names a distance between
                    // drills.
                    _PartFeeding.L42 = GetFunctionParameter<double>(_Line.Key, _Line.Value.First()); //R3165	tcDistEntreBrocas:R				[]
                    _Line.Value.First().IsProcessed = true;
                }
			}

			if (!IsValidNumber(_PartFeeding.X) && double.TryParse(ResourceHelper.ProgramValue(4852), out var _DefaultX))
                _PartFeeding.X = _DefaultX;

            if (!IsValidNumber(_PartFeeding.Y) && double.TryParse(ResourceHelper.ProgramValue(4855), out var _DefaultY))
                _PartFeeding.Y = _DefaultY;

            // The Z default is parsed as an int to match the int read above. A decimal default
            // string is not applied here.
            if (!IsValidNumber(_PartFeeding.Z) && int.TryParse(ResourceHelper.ProgramValue(2876), out var _DefaultZ))
                _PartFeeding.Z = _DefaultZ;

            // L42 follows the same fallback as X and Y: it is used only when the field is not a
            // valid number and the resource value parses as a double.
            if (!IsValidNumber(_PartFeeding.L42) && double.TryParse(ResourceHelper.ProgramValue(3165), out var _DefaultL42))
                _PartFeeding.L42 = _DefaultL42;
        }
    }
}
