/*
 * Fills a chip breaker cycle from the address words parsed out of a G965 block, then fills any
 * parameter still left unset from configuration defaults. The loop reads the first element under
 * each known letter (D, F, I, P, R, U, Q), stores it in the matching field and flags that element
 * as programmed. The default pass runs only after the loop, so values written in the block take
 * precedence and configuration is consulted only for fields that are still NaN.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Compute chips breaker function X = R098.701 (PC.DBCx)
        /// </summary>
        /// <param name="_ProgramContext"></param>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        public void DecodeG965Function(IInterpretableFunction _Function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // A direct cast throws InvalidCastException if the function passed in is of another
            // type, so this decoder must only be paired with chip breaker functions.
            ChipsBreakerFunction cf = (ChipsBreakerFunction)_Function;

            // Each key is an address letter. Letters other than the seven handled below are
            // skipped and their elements stay unflagged. Only the first element under a letter is
            // read, and an empty list would make First() throw.
            foreach (KeyValuePair<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> kpe in _SyntaxCodeElements)
            {
                if (kpe.Key == "D")
                {
                    cf.Pullback_distance = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    // Flagging the element records that this decoder consumed that word of the
                    // block.
                    kpe.Value.First().IsProgrammed = true;
                }
                else if (kpe.Key == "F")
                {
                    cf.Feed_rate = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    kpe.Value.First().IsProgrammed = true;
                }
                else if (kpe.Key == "I")
                {
                    cf.Pullback_number = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    kpe.Value.First().IsProgrammed = true;
                }
                else if (kpe.Key == "P")
                {
                    cf.Pause_time = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    kpe.Value.First().IsProgrammed = true;
                }
                else if (kpe.Key == "R")
                {
                    cf.Pullback_multiplier = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    kpe.Value.First().IsProgrammed = true;
                }
                else if (kpe.Key == "U")
                {
                    cf.Unbreakable_chip_stop_distance = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    kpe.Value.First().IsProgrammed = true;
                }
                else if (kpe.Key == "Q")
                {
                    // Q maps to the unbreakable chip count, while U above maps to its stop
                    // distance.
                    cf.Unbreakable_chip_number = GetFunctionParameter<double>(kpe.Key, kpe.Value.First());
                    kpe.Value.First().IsProgrammed = true;
                }
            }

            // Pullback distance
            if (Double.IsNaN((double)cf.Pullback_distance))
            {
                // NaN marks a parameter the loop did not set. For example, for a block carrying
                // only D and F, the fields for I, P, R, U and Q all come from configuration,
                // looked up by the same letter.
                cf.Pullback_distance = ConfigParameters.GetParameterValue("D");
            }
            // Feed rate
            if (Double.IsNaN((double)cf.Feed_rate))
            {
                cf.Feed_rate = ConfigParameters.GetParameterValue("F");
            }
            // Pullback number
            if (Double.IsNaN((double)cf.Pullback_number))
            {
                cf.Pullback_number = ConfigParameters.GetParameterValue("I");
            }
            // Pause time
            if (Double.IsNaN((double)cf.Pause_time))
            {
                cf.Pause_time = ConfigParameters.GetParameterValue("P");
            }
            // Pullback multiplier
            if (Double.IsNaN((double)cf.Pullback_multiplier))
            {
                cf.Pullback_multiplier = ConfigParameters.GetParameterValue("R");
            }
            // Unbreakable chip stop distance
            if (Double.IsNaN((double)cf.Unbreakable_chip_stop_distance))
            {
                cf.Unbreakable_chip_stop_distance = ConfigParameters.GetParameterValue("U");
            }
            // Unbreakable chip number
            if (Double.IsNaN((double)cf.Unbreakable_chip_number))
            {
                // This is the last fallback. The defaults are independent of each other, so their
                // order among themselves does not matter.
                cf.Unbreakable_chip_number = ConfigParameters.GetParameterValue("Q");
            }
        }
    }
}
