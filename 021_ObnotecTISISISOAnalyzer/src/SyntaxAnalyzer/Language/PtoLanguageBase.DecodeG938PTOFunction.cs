/*
 * Fills a G938_TwisterPlus function object from the parsed elements of its program block. The
 * method walks each entry of the element dictionary and compares the entry's first element against
 * a fixed set of parameter characters from UserParameters.IsoLanguage. On a match it converts the
 * value and copies it into the matching property. Each element it consumes is flagged as
 * identified by the interpreter, and entries that match no character keep their flag unchanged.
 * One character takes a whole list of integers instead of a single value.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {

        #region Decoding

        /// <summary>
        /// Expects _Function to be a G938_TwisterPlus, because any other type makes the cast below
        /// throw InvalidCastException. Every list in _SyntaxCodeElements must hold at least one
        /// element, since First() throws on an empty list. Properties whose character never appears
        /// keep whatever value the object already had.
        /// </summary>
        public void DecodeG938PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            #region Parameters

            /// Retrieving informations for the syntax analysis
            G938_TwisterPlus InterpretableFunction = (G938_TwisterPlus)_Function;

            #endregion

            /// Determining the function parameters
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SyntaxAnalyserCodeElementLine in _SyntaxCodeElements)
            {
                // Determining the function parameters
                if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar893))
                {
                    // Because of the else-if chain, the first matching character wins. If two
                    // entries start with the same character, the one enumerated later overwrites
                    // the earlier value, because each branch assigns rather than accumulates. Only
                    // the first element of the list is read and flagged here, and any further
                    // elements in the same list stay unflagged.
                    InterpretableFunction.CallTypeOfTransformation = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar885))
                {
                    // Index and point-number parameters are requested as int, while positions,
                    // lengths and most angles are requested as double. The generic argument has to
                    // match the type of the property being assigned.
                    InterpretableFunction.CallIndexNumber = GetFunctionParameter<int>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar877))
                {
                    // The three start-position branches fill X, Y and Z separately. A block that
                    // gives only some of them leaves the others at their prior values.
                    InterpretableFunction.CallXStartPosition = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar878))
                {
                    InterpretableFunction.CallYStartPosition = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar882))
                {
                    InterpretableFunction.CallZStartPosition = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar886))
                {
                    InterpretableFunction.CallFirstPointNumber = GetFunctionParameter<int>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar897))
                {
                    // The first-point coordinates use their own characters, separate from the
                    // start-position characters above. Both sets can appear in one block and fill
                    // different properties.
                    InterpretableFunction.FirstPointXPositionBoss = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar898))
                {
                    InterpretableFunction.FirstPointYPositionBoss = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar902))
                {
                    InterpretableFunction.FirstPointZPositionBoss = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar906))
                {
                    InterpretableFunction.AngleBetweenFeatures = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar896))
                {
                    // FeatureNumberRepeat is read as int, unlike the angle and radius values
                    // around it, so a repeat count goes through the integer conversion.
                    InterpretableFunction.FeatureNumberRepeat = GetFunctionParameter<int>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar934))
                {
                    InterpretableFunction.ChamferWidth = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar938))
                {
                    InterpretableFunction.ManufacturingPenetration = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar940))
                {
                    InterpretableFunction.BossDiameterAllowance = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar942))
                {
                    InterpretableFunction.BossLengthAllowance = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar908))
                {
                    InterpretableFunction.RadiusBetweenFeatures = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar917))
                {
                    // Special case
                    InterpretableFunction.IdentifiersBossCoordinateNumberTwister = GetFunctionParameters<int>(SyntaxAnalyserCodeElementLine.Value);
                    // Unlike the other branches, this one passes the whole element list to
                    // GetFunctionParameters<int> and then flags every element of the list, since
                    // they all belong to this one parameter. For example, an entry with three
                    // elements ends with all three flagged, not just the first.
                    foreach (var item in SyntaxAnalyserCodeElementLine.Value)
                        item.IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar921))
                {
                    // Back to the single-value pattern: only the first element of this entry is
                    // read and flagged, even though the neighbouring branch above consumes a full
                    // list.
                    InterpretableFunction.BossCoordinateNumber2Twister = GetFunctionParameter<int>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar924))
                {
                    InterpretableFunction.MaximumFeatureDepthTwister = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar925))
                {
                    InterpretableFunction.TipRadiusBossTwister = GetFunctionParameter<double>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar928))
                {
                    // BossAngleTwister is requested as int, whereas AngleBetweenFeatures above is
                    // requested as double. The two angles therefore go through different
                    // conversions.
                    InterpretableFunction.BossAngleTwister = GetFunctionParameter<int>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
                else if (SyntaxAnalyserCodeElementLine.Value.First().IsFunctionParameterCharacter(UserParameters.IsoLanguage.GlobalVar933))
                {
                    // This is the last branch of the chain. An entry whose first element matches
                    // none of the characters falls through with no assignment, and its
                    // IsIdentifiedByTheInterpreter flag is left as it was.
                    InterpretableFunction.BossTypeTwister = GetFunctionParameter<int>(SyntaxAnalyserCodeElementLine.Value.First());
                    SyntaxAnalyserCodeElementLine.Value.First().IsIdentifiedByTheInterpreter = true;
                }
            }
        }
        #endregion
    }
}
