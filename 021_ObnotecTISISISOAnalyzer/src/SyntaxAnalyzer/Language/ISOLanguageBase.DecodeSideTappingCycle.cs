/*
 * Fills a side-tapping cycle from the parameter letters parsed for one block. The generic function
 * is cast to SideTappingCycle, so any other type throws InvalidCastException. The letters I, J, K,
 * M, W and E each set one value plus a flag saying whether it was programmed, and other letters
 * are ignored. Afterwards NodeAssembler gets a second say on each flag.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Language abstract class from which all languages should inherit
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {

        #region Function Decoder

        /// <summary>
        /// Decode and parse the side tapping cycle
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        /// <param name="_ProgramContext"></param>
        public virtual void DecodeSideTappingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Cast the function
            SideTappingCycle function = (SideTappingCycle)_Function;

            // Loop into parameter
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                var key = item.Key;
                // Matching is on the exact string, so the comparison is case-sensitive and a
                // lowercase "i" falls through untouched.
                switch (key)
                {
                    case "I":
                        // Only the first element of each list is read, so repeated occurrences of
                        // a letter are ignored; an empty list makes First throw
                        // InvalidOperationException.
                        function.AngularAccelerationDistance = GetFunctionParameter<double>(key, item.Value.First().Value);
                        // The flag becomes true only when ProgrammedValue equals ConstPM.TRUE;
                        // otherwise the loop explicitly writes false.
                        function.AngularAccelerationDistanceProgrammed = item.Value.First().ProgrammedValue == ConstPM.TRUE;
                        break;

                    case "J":
                        function.LinearAccelerationDistance = GetFunctionParameter<double>(key, item.Value.First().Value);
                        function.LinearAccelerationDistanceProgrammed = item.Value.First().ProgrammedValue == ConstPM.TRUE;
                        break;

                    case "K":
                        function.RetractDistance = GetFunctionParameter<double>(key, item.Value.First().Value);
                        function.RetractDistanceProgrammed = item.Value.First().ProgrammedValue == ConstPM.TRUE;
                        break;

                    case "M":
                        function.AngularDeaccelerationDistance = GetFunctionParameter<double>(key, item.Value.First().Value);
                        function.AngularDeaccelerationDistanceProgrammed = item.Value.First().ProgrammedValue == ConstPM.TRUE;
                        break;

                    case "W":
                        // W and E are converted as int, while I, J, K and M are converted as
                        // double.
                        function.RetractWhentDeactivated = GetFunctionParameter<int>(key, item.Value.First().Value);
                        function.RetractWhentDeactivatedProgrammed = item.Value.First().ProgrammedValue == ConstPM.TRUE;
                        break;

                    case "E":
                        function.NumberOfTap = GetFunctionParameter<int>(key, item.Value.First().Value);
                        function.NumberOfTapProgrammed = item.Value.First().ProgrammedValue == ConstPM.TRUE;
                        break;
                }
            }

            // Check that all value are programmed
            if (!NodeAssembler.IsCycleParameterProgrammed(NodeAssembler.FANUC_I_SIDETAPPING_ACCELERATION_DISTANCE_ANGULAR_PARAMETER_CODE, function))
                function.AngularAccelerationDistanceProgrammed = false;

            // These checks follow the loop, so they can only clear a flag the loop set, never
            // raise one. If IsCycleParameterProgrammed returns false, the flag ends false even
            // when the letter was present. A letter absent from the dictionary leaves its flag at
            // whatever the object already held, unless one of these checks clears it.
            if (!NodeAssembler.IsCycleParameterProgrammed(NodeAssembler.FANUC_J_SIDETAPPING_ACCELERATION_DISTANCE_LINEAR_PARAMETER_CODE, function))
                function.LinearAccelerationDistanceProgrammed = false;

            if (!NodeAssembler.IsCycleParameterProgrammed(NodeAssembler.FANUC_M_SIDETAPPING_DEACCELERATION_DISTANCE_ANGULAR_PARAMETER_CODE, function))
                function.AngularDeaccelerationDistanceProgrammed = false;

            if (!NodeAssembler.IsCycleParameterProgrammed(NodeAssembler.FANUC_K_SIDETAPPING_RETRACT_DISTANCE_PARAMETER_CODE, function))
                function.RetractDistanceProgrammed = false;

            if (!NodeAssembler.IsCycleParameterProgrammed(NodeAssembler.FANUC_W_SIDETAPPING_RETRACT_DEACTIVATION_PARAMETER_CODE, function))
                function.RetractWhentDeactivatedProgrammed = false;

            // The tap count is the last parameter checked, and no flag is modified after this
            // point.
            if (!NodeAssembler.IsCycleParameterProgrammed(NodeAssembler.FANUC_E_SIDETAPPING_TAP_COUNT_PARAMETER_CODE, function))
                function.NumberOfTapProgrammed = false;
        }


        #endregion
    }
}
