/*
 * Adds an optional B length parameter, kept in m_YBPosition, to the G905 turret tool-indexing
 * cycle and decides which axis values each indexing move receives. ControlAndInitializeParameters
 * runs the inherited checks first. It then raises ISOErrorsMovTYOperationX when B, A, A+Y and A+Z
 * are all given, and reads B. MoveIndexingG0 and MoveIndexingG1 repeat that all-four check with
 * the values attached. Otherwise they pick the first matching combination of present keys and pass
 * only those positions to the inherited short-version move. m_YBPosition is set only in
 * ControlAndInitializeParameters, so that call must come before either move method, or B is passed
 * as its initial 0.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(
     LineOrder = 3,
     KeyName = "B",
     IsOptional = true,
     ParameterType = typeof(double),
     UnitType = EnumUnitType.Length,
     ParameterName = @"PositionB",
     Name = @"ISOAnalyzerG905_ToolIndexingOnTurretPositionBName",
     Description = @"ISOAnalyzerG905_ToolIndexingOnTurretPositionBDescription",
      Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_B_PTO.png")]
    public partial class G905_TB_ToolIndexingOnTurret : G905_ToolIndexingOnTurret
    {
        /// <summary>
        /// Value of the B key, read in ControlAndInitializeParameters and passed only by move
        /// branches whose condition includes B; it goes in the fifth position slot of the
        /// short-version moves.
        /// </summary>
        private double m_YBPosition = 0;

        public G905_TB_ToolIndexingOnTurret()
            : base()
        {

        }

        /// <summary>
        /// Factory used per parsed code element: each element gets its own fresh instance, so
        /// per-block state such as m_YBPosition is never shared between two G905 blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G905_TB_ToolIndexingOnTurret result = new G905_TB_ToolIndexingOnTurret();
            // SetData must run before the instance is returned so that the element's data is
            // attached when later interpretation steps run on it.
            result.SetData(_FunctionCodeElement);
            return result;
        }

        protected override void InterpreteFunction()
        {
            // Adds nothing of its own; interpretation follows the inherited flow, which in turn
            // calls the overridden parameter and move methods of this class.
            base.InterpreteFunction();
        }

        protected override void ControlAndInitializeParameters()
        {
            // The inherited checks run first, so inherited fields such as m_XPosition,
            // m_YPosition, m_ZPosition and m_Feedrate are prepared before the B-specific checks
            // below.
            base.ControlAndInitializeParameters();

            // The sum starts from ISOErrorsiToolNotFound as a fixed base, and only the comparison
            // below reads it; no error code is raised from the base value by itself.
            int numErrors = ISOErrors.ISOErrorsiToolNotFound;

            // Each present key adds one code: B adds the PositionA code, A adds PositionB, A+Y
            // adds PositionC and A+Z adds PositionD. A missing key adds nothing.
            if (IsParameterReadAndChecked(Constants.TisisPointB))
            {
                numErrors = numErrors + ISOErrors.ISOErrorsMovTPositionANotFound;
            }
            if (IsParameterReadAndChecked(Constants.TisisPointA))
            {
                numErrors = numErrors + ISOErrors.ISOErrorsMovTPositionBNotFound;
            }
            if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
            {
                numErrors = numErrors + ISOErrors.ISOErrorsMovTPositionCNotFound;
            }
            if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
            {
                numErrors = numErrors + ISOErrors.ISOErrorsMovTPositionDNotFound;
            }

            // The sum reaches the full total only when every key is found, so this raises
            // ISOErrorsMovTYOperationX only when all four of B, A, A+Y and A+Z are present.
            if (numErrors == ISOErrors.ISOErrorsiToolNotFound + ISOErrors.ISOErrorsMovTPositionANotFound + ISOErrors.ISOErrorsMovTPositionBNotFound
                             + ISOErrors.ISOErrorsMovTPositionCNotFound + ISOErrors.ISOErrorsMovTPositionDNotFound)
            {
                this.RaiseError(ISOErrors.ISOErrorsMovTYOperationX, null);
            }

            // Reads B into m_YBPosition, passing the presence flags of the optional A, alternative
            // start, optional D and optional feedrate keys, a null, and the N905_xMIN_fCF and
            // N905_xMAX_fCF values along to TryGetParameterValue.
            TryGetParameterValue<double>(Constants.TisisPointB, out m_YBPosition, IsParameterReadAndChecked(Constants.TisisOptionalPointA), IsParameterReadAndChecked(Constants.TisisPointAlternativeStart),
                                                                                  IsParameterReadAndChecked(Constants.TisisOptionalPointD), IsParameterReadAndChecked(Constants.TisisOptionalFeedrate), null, N905_xMIN_fCF, N905_xMAX_fCF);
        }

        /// <summary>
        /// Rapid indexing move. It either reports the all-four combination with its values, or
        /// forwards exactly one subset of X, Y, Z and B to MoveIndexingG0_ShortVersion, with null
        /// for every unused slot.
        /// </summary>
        protected override void MoveIndexingG0()
        {
            // Same four-key condition as the sum check in ControlAndInitializeParameters, here
            // tested directly so that the report can include the values.
            if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA)
                && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
            {
                List<object> extendedOption = new List<object>();
                // A single string is built from key names, each followed directly by its value,
                // then the operation-type constant, with no separator. For B=12.5 it begins with
                // TisisPointB then "12.5"; double.ToString uses the current culture, so the
                // decimal separator may be a comma.
                extendedOption.Add(string.Concat(new string[] {
                                                    Constants.TisisPointB, m_YBPosition.ToString(),
                                                    Constants.TisisPointA, m_XPosition.ToString(),
                                                    Constants.TisisPointA + SubindexAxisY, m_YPosition.ToString(),
                                                    Constants.TisisPointA + SubindexAxisZ, m_ZPosition.ToString(),
                                                    Constants.TisisIndexingOperationType }));

                // The same error code as in ControlAndInitializeParameters, this time with the key
                // and value string as its extended option; no move call is made on this path.
                this.RaiseError(ISOErrors.ISOErrorsMovTYOperationX, extendedOption);
            }
            else
            {
                // Branches are tried in a fixed priority: the pairs A+Y, A+Z, Y+Z, B+A, B+Y, B+Z,
                // then single A, Y, Z, B, then none. With three keys, the first matching pair
                // wins. For example, A, A+Y and A+Z give X and Y only, and B, A and A+Y also give
                // X and Y, so B is dropped.
                if (IsParameterReadAndChecked(Constants.TisisPointA) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
                {
                    // The same presence-flag calls as the branch condition are passed, so both
                    // flags are true here.
                    SetXYCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA),
                                             IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));

                    // Slots one to three carry X, Y and Z and slot five carries B. The trailing
                    // arguments are the T indexing position, the new tool number, the corrector
                    // number and the rotary axis, the same in every branch.
                    MoveIndexingG0_ShortVersion(m_XPosition, m_YPosition, null, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG0_ShortVersion(m_XPosition, null, m_ZPosition, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetYZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    MoveIndexingG0_ShortVersion(null, m_YPosition, m_ZPosition, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA))
                {
                    // This and the later B branches call SetXZCIndexingParameterA with the A flag.
                    // From the B+Y branch onward A is known to be absent, since an earlier branch
                    // would have matched, so the flag passed there is false.
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    // Here X goes in slot one and B in slot five; Y and Z stay null.
                    MoveIndexingG0_ShortVersion(m_XPosition, null, null, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
                {
                    // Reached only when A+Y did not match while A+Y is present, so A is absent and
                    // the flag passed is false.
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG0_ShortVersion(null, m_YPosition, null, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG0_ShortVersion(null, null, m_ZPosition, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA))
                {
                    // Single-A branch: A+Y would have matched earlier, so the Y flag passed here
                    // is false.
                    SetXYCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA),
                                             IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    MoveIndexingG0_ShortVersion(m_XPosition, null, null, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
                {
                    // Reached only when A is absent, so the first flag is false and only the Y
                    // flag is true.
                    SetXYCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA),
                                             IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    MoveIndexingG0_ShortVersion(null, m_YPosition, null, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    // A is absent here, so the flag passed is false; the move gets Z alone.
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG0_ShortVersion(null, null, m_ZPosition, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB))
                {
                    // Only B is present, so the A flag is false and the move gets B in slot five
                    // alone.
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG0_ShortVersion(null, null, null, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else
                {
                    // No position key at all: no Set helper is called and every position slot is
                    // null, so only the T position, tool, corrector and rotary axis arguments
                    // carry values.
                    MoveIndexingG0_ShortVersion(null, null, null, null, null, null, null, null, null, null,
                      GetPositionTForIndexing(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);

                }
            }
        }

        /// <summary>
        /// Feed indexing move, with the same branch order, helper calls and slot layout as
        /// MoveIndexingG0. The only difference is that m_Feedrate is passed right after the T
        /// indexing position to MoveIndexingG1_ShortVersion.
        /// </summary>
        protected override void MoveIndexingG1()
        {
            // With all four keys present, the values are reported the same way as in the rapid
            // move and no feed move is issued.
            if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA)
                && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
            {
                List<object> extendedOption = new List<object>();
                extendedOption.Add(string.Concat(new string[] {
                                                    Constants.TisisPointB, m_YBPosition.ToString(),
                                                    Constants.TisisPointA, m_XPosition.ToString(),
                                                    Constants.TisisPointA + SubindexAxisY, m_YPosition.ToString(),
                                                    Constants.TisisPointA + SubindexAxisZ, m_ZPosition.ToString(),
                                                    Constants.TisisIndexingOperationType }));

                this.RaiseError(ISOErrors.ISOErrorsMovTYOperationX, extendedOption);
            }
            else
            {
                // The same priority as in MoveIndexingG0, so a block gives the same chosen axes
                // whichever move type the inherited flow calls.
                if (IsParameterReadAndChecked(Constants.TisisPointA) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
                {
                    SetXYCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA),
                                             IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    // m_Feedrate sits between the T position and the tool number, so an argument
                    // added to one short-version call must be placed the same way in the rapid
                    // variant.
                    MoveIndexingG1_ShortVersion(m_XPosition, m_YPosition, null, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG1_ShortVersion(m_XPosition, null, m_ZPosition, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetYZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    MoveIndexingG1_ShortVersion(null, m_YPosition, m_ZPosition, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    // X in slot one and B in slot five, as in the matching rapid branch.
                    MoveIndexingG1_ShortVersion(m_XPosition, null, null, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG1_ShortVersion(null, m_YPosition, null, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB) && IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG1_ShortVersion(null, null, m_ZPosition, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA))
                {
                    SetXYCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA),
                                             IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    MoveIndexingG1_ShortVersion(m_XPosition, null, null, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY))
                {
                    SetXYCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA),
                                             IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisY));
                    MoveIndexingG1_ShortVersion(null, m_YPosition, null, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointA + SubindexAxisZ))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG1_ShortVersion(null, null, m_ZPosition, null, null, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else if (IsParameterReadAndChecked(Constants.TisisPointB))
                {
                    SetXZCIndexingParameterA(IsParameterReadAndChecked(Constants.TisisPointA));
                    MoveIndexingG1_ShortVersion(null, null, null, null, m_YBPosition, null, null, null, null, null,
                                      GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
                else
                {
                    // With no position key, the move still carries the feedrate together with the
                    // T position, tool, corrector and rotary axis.
                    MoveIndexingG1_ShortVersion(null, null, null, null, null, null, null, null, null, null,
                        GetPositionTForIndexing(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
                }
            }
        }
    }
}
