/*
 * Refines three parsed cutting and part-feeding functions by copying parameter letters from the
 * block's syntax elements into the concrete function objects. Each decoder casts the generic
 * function to its concrete type and records the station code it stands for. It then walks every
 * key of the code element dictionary and compares the upper-cased key against the code pack letter
 * constants. A matched letter's first element is converted with GetFunctionParameter and linked to
 * the function's station code element through UsedBy. After the scan, any parameter still null is
 * filled from ISOFanucCodePack.iDefaultValues, so the scan must come before the fallbacks.
 */
using Singletons;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
   /// <summary>
   /// SwissDT32_5 extended functions with Fanuc type A code
   /// </summary>
   public partial class SwissDT32_5ISO_A : ISOFanucTypeA
   {
      /// <summary>
      /// Analyzes G911 function syntax
      /// </summary>
      /// <param name="_Function">Language function to refine</param>
      /// <param name="_SyntaxCodeElements">Code elements to assign to function parameters</param>
      /// <param name="_ProgramContext">Program context where functions have to run</param>
      protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         // The cast throws InvalidCastException if the caller passes a function of another type;
         // _ProgramContext is not read by this decoder.
         PositionCutting _PositionCutting = (PositionCutting)_Function;
         // The G911 station code is recorded as used before any parameter is read, so it is listed
         // even when the block carries no letters.
         _PositionCutting.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation().iProgrammingStationCodes.G911);

         using (var _Codes = _SyntaxCodeElements.GetEnumerator())
         {
            while (_Codes.MoveNext())
            {
               KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CodeElement = _Codes.Current;
               // Only the C letter is read for this function; any other key in the dictionary is
               // skipped and gets no UsedBy link.
               if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._C))
               {
                  // Only the first element of the list is converted and linked, and C is read as a
                  // double here, whereas initial cutting reads C as an int.
                  _PositionCutting.SetDefaultC(this.GetFunctionParameter<double>(_CodeElement.Value, _CodeElement.Value.First()));
                  // Adding the function's station code element to UsedBy marks this source element
                  // as consumed by the function.
                  _CodeElement.Value.First().UsedBy.Add(_PositionCutting.ProgrammingStationCodeElement);
               }
            }
         }

         // A null value means no C letter was found in the scan, for example a bare G911 block,
         // which then takes iDefaultValues[_C].
         if (_PositionCutting.GetDefaultC() == null)
         {
            _PositionCutting.SetDefaultC(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._C]);
         }
      }
      /// <summary>
      /// Analyzes G921 function syntax
      /// </summary>
      /// <param name="_Function">Language function to refine</param>
      /// <param name="_SyntaxCodeElements">Code elements to assign to function parameters</param>
      /// <param name="_ProgramContext">Program context where functions have to run</param>
      private void DecodeInitialCutting(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         // As in the G911 decoder, the cast fails with InvalidCastException for a function of
         // another type.
         InitialCutting _InitialCutting = (InitialCutting)_Function;
         // G921 is recorded as used regardless of which letters follow.
         _InitialCutting.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation().iProgrammingStationCodes.G921);

         using (var _Codes = _SyntaxCodeElements.GetEnumerator())
         {
            while (_Codes.MoveNext())
            {
               KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CodeElement = _Codes.Current;
               // Each key can match at most one branch of the else-if chain, and all four letters
               // are converted to int for this function.
               if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._C))
               {
                  _InitialCutting.SetDefaultC(this.GetFunctionParameter<int>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_InitialCutting.ProgrammingStationCodeElement);
               }
               else if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._D))
               {
                  _InitialCutting.SetDefaultD(this.GetFunctionParameter<int>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_InitialCutting.ProgrammingStationCodeElement);
               }
               else if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._E))
               {
                  _InitialCutting.SetDefaultE(this.GetFunctionParameter<int>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_InitialCutting.ProgrammingStationCodeElement);
               }
               else if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._K))
               {
                  _InitialCutting.SetDefaultK(this.GetFunctionParameter<int>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_InitialCutting.ProgrammingStationCodeElement);
               }
            }
         }

         // Each letter falls back independently. A block carrying only C and K keeps those two
         // values and takes D and E from iDefaultValues.
         if (_InitialCutting.GetDefaultC() == null)
         {
            _InitialCutting.SetDefaultC(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._C]);
         }
         if (_InitialCutting.GetDefaultD() == null)
         {
            _InitialCutting.SetDefaultD(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._D]);
         }
         if (_InitialCutting.GetDefaultE() == null)
         {
            _InitialCutting.SetDefaultE(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._E]);
         }
         if (_InitialCutting.GetDefaultK() == null)
         {
            _InitialCutting.SetDefaultK(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._K]);
         }
      }
      /// <summary>
      /// Analyzes G951 function syntax
      /// </summary>
      /// <param name="_Function">Language function to refine</param>
      /// <param name="_SyntaxCodeElements">Code elements to assign to function parameters</param>
      /// <param name="_ProgramContext">Program context where functions have to run</param>
      private void DecodePartFeeding(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         // The variable named _Pitch holds the PartFeeding function being refined.
         PartFeeding _Pitch = (PartFeeding)_Function;
         // G951 is recorded as used before the letters are scanned.
         _Pitch.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation().iProgrammingStationCodes.G951);

         using (var _Codes = _SyntaxCodeElements.GetEnumerator())
         {
            while (_Codes.MoveNext())
            {
               KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CodeElement = _Codes.Current;
               // Unlike initial cutting, C, D and K are converted to double here and only E to
               // int.
               if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._C))
               {
                  // Only the first element of the C list is converted and linked.
                  _Pitch.SetDefaultC(this.GetFunctionParameter<double>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_Pitch.ProgrammingStationCodeElement);
               }
               else if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._D))
               {
                  _Pitch.SetDefaultD(this.GetFunctionParameter<double>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_Pitch.ProgrammingStationCodeElement);
               }
               else if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._E))
               {
                  _Pitch.SetDefaultE(this.GetFunctionParameter<int>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_Pitch.ProgrammingStationCodeElement);
               }
               else if (_CodeElement.Key.ToUpper().Equals(ISOFanucCodePack._K))
               {
                  _Pitch.SetDefaultK(this.GetFunctionParameter<double>(_CodeElement.Value, _CodeElement.Value.First()));
                  _CodeElement.Value.First().UsedBy.Add(_Pitch.ProgrammingStationCodeElement);
               }
            }
         }

         // These checks run after the scan so that only letters absent from the block fall back to
         // defaults. A block with C and E takes D and K from iDefaultValues.
         if (_Pitch.GetDefaultC() == null)
         {
            _Pitch.SetDefaultC(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._C]);
         }
         if (_Pitch.GetDefaultD() == null)
         {
            _Pitch.SetDefaultD(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._D]);
         }
         if (_Pitch.GetDefaultE() == null)
         {
            _Pitch.SetDefaultE(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._E]);
         }
         if (_Pitch.GetDefaultK() == null)
         {
            // After this last fallback, none of the four parameters is left null unless the
            // default table itself supplies null for K.
            _Pitch.SetDefaultK(ISOFanucCodePack.iDefaultValues[ISOFanucCodePack._K]);
         }
      }
   }
}
