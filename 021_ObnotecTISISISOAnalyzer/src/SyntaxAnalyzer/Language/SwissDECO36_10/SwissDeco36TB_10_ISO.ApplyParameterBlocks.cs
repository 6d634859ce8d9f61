/*
 * Maps parsed parameter blocks onto a G908_PP_SwissDECO_CoolantManagement function.
 * ApplyParameterBlocks walks each dictionary entry and reads the command set of the entry's first
 * element. It then picks the first matching branch of a fixed else-if chain keyed by command
 * codes. The matching branch adds the parameter to the function's Parameters collection under the
 * FunctionHandler member of the same name, with a value from GetFunctionParameter<int>. It then
 * sets the boolean property of that name. Entries whose commands match no branch leave the
 * function untouched.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    public partial class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// Works only by changing the cast function in place and returns nothing. The dictionary
        /// keys are never read; each branch is chosen from the command data of the entry's list
        /// alone.
        /// </summary>
        void ApplyParameterBlocks(IInterpretableFunction fn, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            // A direct cast rather than an 'as' check, so passing any other IInterpretableFunction
            // type throws InvalidCastException before any parameter is applied.
            G908_PP_SwissDECO_CoolantManagement function =
                    (G908_PP_SwissDECO_CoolantManagement)fn;


            // Entries are handled in the dictionary's enumeration order. If two entries land in
            // the same branch, Add runs twice and the later flag assignment overwrites the earlier
            // one.
            foreach (var parameter in parameters)
            {
                // Refers to the same list as parameter.Value; the tests read the list through
                // parameter.Value and the branch bodies read it through this name.
                var tempParameters = parameter.Value;
                // First() throws InvalidOperationException on an empty list, so every entry must
                // hold at least one element. Only the first element's Token.Commands decides the
                // branch, and only the first matching test runs, so moving a test up or down
                // changes the result when one command set holds several of these codes. Each test
                // builds a fresh CommandValueItem just to obtain its Command for comparison.
                if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(4852).Command))) // DK1
                {

#pragma warning disable
                    // The value is read from the first element's Tokens list, a different member
                    // from the Token used in the test, so Tokens must also be non-empty. The
                    // handler key, the code 4852 and the DK1 flag belong together; keep them in
                    // step when editing.
                    function.Parameters.Add(function.FunctionHandler.DK1, new CommandValueItem(4852), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    // The flag records whether the first token carries text. A token whose Text is
                    // "5" gives true, and an empty Text gives false. A null Text also gives true,
                    // because null is not equal to string.Empty.
                    function.DK1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(4855).Command))) // DK2
                {

#pragma warning disable
                    // Same steps as the DK1 branch, with code 4855, the DK2 handler key and the
                    // DK2 flag.
                    function.Parameters.Add(function.FunctionHandler.DK2, new CommandValueItem(4855), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    // Set after Add, so the flag always reflects the same token that was used for
                    // the stored parameter.
                    function.DK2 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(2876).Command))) // OEL
                {

#pragma warning disable
                    // Code 2876 is stored under the OEL handler key; the parameter value is still
                    // parsed as int like every other branch here.
                    function.Parameters.Add(function.FunctionHandler.OEL, new CommandValueItem(2876), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.OEL = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9000).Command))) // RES1_1
                {

#pragma warning disable
                    // The RES1_1 and RES1_2 branches use different codes (9000 and 9003), so they
                    // fill separate handler keys and flags.
                    function.Parameters.Add(function.FunctionHandler.RES1_1, new CommandValueItem(9000), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.RES1_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9089).Command))) // RES2_1
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.RES2_1, new CommandValueItem(9089), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.RES2_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(8338).Command))) // WP20
                {

#pragma warning disable
                    // The WP20 branch (code 8338) is separate from the later WP20_2 branch (code
                    // 8332); a command set containing both codes only reaches this one, because it
                    // is tested first.
                    function.Parameters.Add(function.FunctionHandler.WP20, new CommandValueItem(8338), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.WP20 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9074).Command))) // CW_1
                {

#pragma warning disable
                    // CW_1 with code 9074 is separate from CW1 (9080) and CW1_1 (9092) further
                    // down; only the matching code selects the branch, not the similar name.
                    function.Parameters.Add(function.FunctionHandler.CW_1, new CommandValueItem(9074), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9077).Command))) // CW_2_1
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.CW_2_1, new CommandValueItem(9077), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW_2_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9080).Command))) // CW1
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.CW1, new CommandValueItem(9080), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9086).Command))) // CW2_1
                {

#pragma warning disable
                    // CW2_1 (9086) is tested before CW2 (9095), so when both codes are present
                    // only CW2_1 is applied.
                    function.Parameters.Add(function.FunctionHandler.CW2_1, new CommandValueItem(9086), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW2_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(7801).Command))) // PS
                {

#pragma warning disable
                    // The PS branch follows the same pattern with code 7801.
                    function.Parameters.Add(function.FunctionHandler.PS, new CommandValueItem(7801), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.PS = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9092).Command))) // CW1_1
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.CW1_1, new CommandValueItem(9092), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW1_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9095).Command))) // CW2
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.CW2, new CommandValueItem(9095), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW2 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9614).Command))) // CW3
                {

#pragma warning disable
                    // The CW3 branch uses code 9614, which is out of sequence with the
                    // neighbouring CW codes. The branch is still chosen only by exact membership
                    // in Token.Commands.
                    function.Parameters.Add(function.FunctionHandler.CW3, new CommandValueItem(9614), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW3 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9101).Command))) // CW3_1
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.CW3_1, new CommandValueItem(9101), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.CW3_1 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(9003).Command))) // RES1_2
                {

#pragma warning disable
                    function.Parameters.Add(function.FunctionHandler.RES1_2, new CommandValueItem(9003), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.RES1_2 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(1480).Command))) // RES2_2
                {

#pragma warning disable
                    // RES2_2 uses code 1480 while RES2_1 uses 9089; the two flags are set
                    // independently.
                    function.Parameters.Add(function.FunctionHandler.RES2_2, new CommandValueItem(1480), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.RES2_2 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(8329).Command))) // w2A
                {

#pragma warning disable
                    // The w2A handler key and property keep their lower-case spelling and must
                    // match the members on the function and its handler.
                    function.Parameters.Add(function.FunctionHandler.w2A, new CommandValueItem(8329), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    function.w2A = tempParameters.First().Tokens.First().Text != string.Empty;
                }
                else if (parameter.Value.First().Token.Commands.Contains((new CommandValueItem(8332).Command))) // WP20_2
                {

#pragma warning disable
                    // Last test in the chain. A command set matching none of the codes falls
                    // through here and the entry is ignored, leaving the function's Parameters and
                    // flags as they were.
                    function.Parameters.Add(function.FunctionHandler.WP20_2, new CommandValueItem(8332), GetFunctionParameter<int>(tempParameters, tempParameters.First().Tokens.First().Command));
#pragma warning restore
                    // Written last for this entry; a later dictionary entry reaching the same
                    // branch would overwrite it.
                    function.WP20_2 = tempParameters.First().Tokens.First().Text != string.Empty;
                }
            }
        }
    }
}
