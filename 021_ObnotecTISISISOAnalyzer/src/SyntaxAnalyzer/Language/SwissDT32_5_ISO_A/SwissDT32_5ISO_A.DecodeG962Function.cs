/*
 * Fills a hexalobe milling cycle function with the parameter words found in a G962 block. The
 * method casts the incoming function to HexaLobeMillingCycle and walks every entry of the syntax
 * element dictionary. It tests the first element of each entry against a fixed set of memory
 * addresses. On a match, it converts the element's value through GetFunctionParameter, as int or
 * double depending on the address, stores it under that same address in the cycle, and colors the
 * element BlueViolet. Entries that match no address add nothing to the cycle.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
   public partial class SwissDT32_5ISO_A : ISOFanucTypeA
   {
      #region Public Methods

      #region IISOLanguageDecoder Methods
      /// <summary>
      /// Preconditions: _Function must really be a HexaLobeMillingCycle, and every list in
      /// _SyntaxCodeElements must hold at least one element, because First() throws
      /// InvalidOperationException on an empty list. Only the first element of each list is read,
      /// and the dictionary keys are not consulted.
      /// </summary>
      public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         // A direct cast rather than as, so a function of any other type fails here with
         // InvalidCastException before any parameter is written.
         HexaLobeMillingCycle lHexaLobeMillingCycleFunction = ((HexaLobeMillingCycle)(_Function));
         //assign values
         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lItem in _SyntaxCodeElements)
         {
            // The else-if chain stops at the first address that matches, so one entry fills at
            // most one parameter. If two entries carry the same address, the one enumerated later
            // overwrites the earlier value.
            if (lItem.Value.First().IsMemoryAddress(Memory.CUTTING_TOOL_ENGAGE_ANGLE))
            {
               // The value is passed as text from Value.ToString() together with the element
               // itself, and GetFunctionParameter<int> turns it into the integer stored in the
               // cycle.
               lHexaLobeMillingCycleFunction[Memory.CUTTING_TOOL_ENGAGE_ANGLE] = GetFunctionParameter<int>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               // Only recognized elements get this color; elements whose address matches nothing
               // keep their current background.
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.A_SPLINE_Z_TOLERANCE_IN_SMOOTHING))
            {
               // The Z smoothing tolerance is requested as int.
               lHexaLobeMillingCycleFunction[Memory.A_SPLINE_Z_TOLERANCE_IN_SMOOTHING] = GetFunctionParameter<int>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.A_SPLINE_C_TOLERANCE_IN_SMOOTHING))
            {
               // The C smoothing tolerance is requested as double, so each tolerance keeps its own
               // type.
               lHexaLobeMillingCycleFunction[Memory.A_SPLINE_C_TOLERANCE_IN_SMOOTHING] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.A_SPLINE_SMOOTHING_PARAMETER))
            {
               lHexaLobeMillingCycleFunction[Memory.A_SPLINE_SMOOTHING_PARAMETER] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.SPLINE_FEED))
            {
               lHexaLobeMillingCycleFunction[Memory.SPLINE_FEED] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.NUMBER_OF_ARC_CUTTING_EDGES))
            {
               lHexaLobeMillingCycleFunction[Memory.NUMBER_OF_ARC_CUTTING_EDGES] = GetFunctionParameter<int>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.TIME_TO_START_COUNTING_SPINDLE_REVS))
            {
               // Stored as double, so a fractional time value is kept rather than converted to an
               // integer.
               lHexaLobeMillingCycleFunction[Memory.TIME_TO_START_COUNTING_SPINDLE_REVS] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.NB_EXTRA_REVOLUTIONS))
            {
               // The extra revolution count is requested as double.
               lHexaLobeMillingCycleFunction[Memory.NB_EXTRA_REVOLUTIONS] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.SMOOTHING))
            {
               // Smoothing is read as int, unlike the spline smoothing parameter at the earlier
               // branch, which is read as double.
               lHexaLobeMillingCycleFunction[Memory.SMOOTHING] = GetFunctionParameter<int>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.DIAMETER_OF_CUTTING_TOOL))
            {
               lHexaLobeMillingCycleFunction[Memory.DIAMETER_OF_CUTTING_TOOL] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.APPROACH_ANGLE))
            {
               // The approach angle is stored as int, in the same way as the engage angle in the
               // first branch.
               lHexaLobeMillingCycleFunction[Memory.APPROACH_ANGLE] = GetFunctionParameter<int>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.REQUIRED_FINAL_SPINDLE_POSITION))
            {
               lHexaLobeMillingCycleFunction[Memory.REQUIRED_FINAL_SPINDLE_POSITION] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.FEED_FOR_LINEAR_CONTROLLED_AXIS))
            {
               lHexaLobeMillingCycleFunction[Memory.FEED_FOR_LINEAR_CONTROLLED_AXIS] = GetFunctionParameter<double>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
            else if (lItem.Value.First().IsMemoryAddress(Memory.AXIS_SELECT))
            {
               // Axis selection is the last address tested, so an element matching it still
               // reaches this branch only after every earlier address test has failed.
               lHexaLobeMillingCycleFunction[Memory.AXIS_SELECT] = GetFunctionParameter<int>(lItem.Value.First(), lItem.Value.First().Value.ToString());
               lItem.Value.First().BackgroundColor = "BlueViolet";
            }
         }

      }

      #endregion IISOLanguageDecoder Methods

      #endregion Public Methods
   }
}
