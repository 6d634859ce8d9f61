/*
 * Picks the tool-indexing kind for the Swiss DECO G903 cycle from the step in FunctionCount and
 * from the current and new fixation points, which here are small numbers up to about 20. It also
 * checks that the new fixation point is allowed for the current one. As side effects,
 * TypeOfIndexing enables the N3 axis-move flags and sets the arrow-direction field, and it never
 * resets them. Within step 3 the rules are independent if statements, so the last one that matches
 * decides the result. Any result still at pass-through is reported to the GUI before it is
 * returned. CheckCorrectNewToolNumber only writes GUI messages and returns nothing.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Special G-Code Function of Integrated Design for Swiss DECO series.
    /// </summary>
    [FunctionAttribute(HelpIdent = "G903", Name = "ISOAnalyzerG903_ToolIndexing")]
    public class G903_SwissDECO_ToolIndexing : G903_BASE_ToolIndexing
    {
        #region PUBLIC_METHODS

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            IInterpretableFunction _Result = new G903_SwissDECO_ToolIndexing();
            // Binds the code element to the new object, so each parsed G903 gets its own instance.
            _Result.AssingCodeElement(_FunctionCodeElement);

            return _Result;
        }

        /// <summary>
        /// Detect what type of indexing must be done
        /// </summary>
        /// <returns></returns>
        public override int TypeOfIndexing()
        {
            int nTypeOfIndexing = IndexingPassThrough;
            // Packs tool and corrector into one number, which is the form the station lookups
            // below take. For example, tool 12 with corrector 3 gives 1203.
            int _ToolAndCorrectionIndex = NewToolNumber * 100 + NewCorrectorToolNumber;

            bool MachineIsPickUp = !(G903_BASE_Validation.CheckStationIsAssigned((uint)_ToolAndCorrectionIndex, SwissDECO.E_Station.PickUp) ||
                                     G903_BASE_Validation.CheckStationIsAssigned((uint)_ToolAndCorrectionIndex, SwissDECO.E_Station.PickUpMUP));

            // Only steps 2, 3 and 4 are handled. Step 1 and any other count fall through to
            // pass-through and to the message at the end.
            if (FunctionCount == G901_2066.IndexingG901_2066_STEP_2)
            {
                nTypeOfIndexing = IndexingPickupFromTurret;
            }
            else if (FunctionCount == G901_2066.IndexingG901_2066_STEP_3)
            {
                //**************************************
                //STEP 3 Indexing                      *
                //**************************************
                if (m_FixationPointCurrentTool == 2 && m_FixationPointNewTool == 1)
                {
                    // Current 2 to new 1 is the only pair that gives 2110 in step 3, and no later
                    // rule matches it, so it stands.
                    nTypeOfIndexing = IndexingPickupToTurret2110;
                }

                // Current 3 to new 2 or 3 is decided by axis distances. When the X difference
                // divided by C1_2 exceeds the Y difference, the result is 2130 with the N3 Y move
                // enabled. Otherwise it is 2131 with the N3 X move enabled, so a tie goes to 2131.
                if (m_FixationPointCurrentTool == 3 && (m_FixationPointNewTool > 1 && m_FixationPointNewTool < 4))
                {
                    if (m_XDiferanceBetweenCurrentAndNewTool / C1_2 > m_YDiferanceBetweenCurrentAndNewTool)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2130;
                        m_MoveOnAxisN3InY = IndexingOnAxisEnabled;
                    }
                    else
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2131;
                        m_MoveOnAxisN3InX = IndexingOnAxisEnabled;
                    }
                }

                if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 11)
                {
                    // Together the two tests on the new point mean 1 to 3. For new 1 the choice
                    // made here is later replaced by 2100, but the N3 flag it enabled stays set.
                    // For example, 7 to 2 keeps its 2130 or 2131.
                    if ((m_FixationPointNewTool == 1) || (m_FixationPointNewTool > 1 && m_FixationPointNewTool < 4))
                    {
                        if (m_XDiferanceBetweenCurrentAndNewTool / C1_2 > m_YDiferanceBetweenCurrentAndNewTool)
                        {
                            nTypeOfIndexing = IndexingPickupToTurret2130;
                            m_MoveOnAxisN3InY = IndexingOnAxisEnabled;
                        }
                        else
                        {
                            nTypeOfIndexing = IndexingPickupToTurret2131;
                            m_MoveOnAxisN3InX = IndexingOnAxisEnabled;
                        }
                    }
                }

                // Current 4 to 10 with new 4 or 5 gets 2120 here. The next rule replaces it with
                // 2130 or 2131, and the rule for new 4 to 10 sets 2120 again, so the end result is
                // 2120 with an N3 flag enabled along the way.
                if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 11 && m_FixationPointNewTool > 3 && m_FixationPointNewTool < 6)
                {
                    nTypeOfIndexing = IndexingPickupToTurret2120;
                }

                // Matches current 4 or 5 with new 3, or any new point from 4 to 10 whatever the
                // current point. Only for new 3 does the axis choice made here stand as final.
                if ((m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 6 && m_FixationPointNewTool == 3) ||
                    (m_FixationPointNewTool > 3 && m_FixationPointNewTool < 11))
                {
                    if (m_XDiferanceBetweenCurrentAndNewTool / C1_2 > m_YDiferanceBetweenCurrentAndNewTool)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2130;
                        m_MoveOnAxisN3InY = IndexingOnAxisEnabled;
                    }
                    else
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2131;
                        m_MoveOnAxisN3InX = IndexingOnAxisEnabled;
                    }
                }

                // Repeats the same axis choice for current 4 or 5 with new 4 to 10. The rule that
                // follows replaces its result.
                if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 6 && m_FixationPointNewTool > 3 && m_FixationPointNewTool < 11)
                {
                    if (m_XDiferanceBetweenCurrentAndNewTool / C1_2 > m_YDiferanceBetweenCurrentAndNewTool)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2130;
                        m_MoveOnAxisN3InY = IndexingOnAxisEnabled;
                    }
                    else
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2131;
                        m_MoveOnAxisN3InX = IndexingOnAxisEnabled;
                    }
                }

                // Because this runs late in step 3, every new point from 4 to 10 ends as 2120. For
                // example, current 5 to new 8 passes through 2130 or 2131 twice before landing
                // here, and the N3 flags enabled on the way are not cleared.
                if (m_FixationPointNewTool > 3 && m_FixationPointNewTool < 11)
                {
                    nTypeOfIndexing = IndexingPickupToTurret2120;
                }

                // This is the last rule of step 3. Current 4 to 10 to new 1 gives 2100, replacing
                // the axis choice made for that pair above.
                if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 11 && m_FixationPointNewTool == 1)
                {
                    nTypeOfIndexing = IndexingPickupToTurret2100;
                }
            }
            else if (FunctionCount == G901_2066.IndexingG901_2066_STEP_4)
            {
                //**************************************
                //STEP 4 Indexing                      *
                //**************************************
                if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 11)
                {
                    // Within current 4 to 10 this is an else-if chain, so the first test that
                    // holds wins. Pairs exactly five apart give 2110, for example 4 to 9 or 8 to
                    // 3, and anything not caught falls to the axis-distance choice.
                    if (m_FixationPointNewTool == m_FixationPointCurrentTool + 5)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2110;
                    }
                    else if (m_FixationPointNewTool == m_FixationPointCurrentTool - 5)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2110;
                    }
                    else if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 6 && m_FixationPointNewTool > 3 && m_FixationPointNewTool < 6)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2110;
                    }
                    else if (m_FixationPointCurrentTool > 3 && m_FixationPointCurrentTool < 6 && m_FixationPointNewTool > 6 && m_FixationPointNewTool < 10)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2110;
                    }
                    else if (m_XDiferanceBetweenCurrentAndNewTool / C1_2 > m_YDiferanceBetweenCurrentAndNewTool)
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2130;
                        m_MoveOnAxisN3InY = IndexingOnAxisEnabled;
                    }
                    else
                    {
                        nTypeOfIndexing = IndexingPickupToTurret2131;
                        m_MoveOnAxisN3InX = IndexingOnAxisEnabled;
                    }
                }

                // This runs after the block above and overrides it whenever both points are above
                // 3. So 4 to 9 first gets 2110 and then ends as 2120, and current points 11 and up
                // are covered too. The arrow axis is set to not inversed only for these pairs.
                // Only pairs with a new point of 3 or lower keep the earlier choice, and current
                // points of 3 or lower get no step-4 rule at all.
                if (m_FixationPointCurrentTool > 3 && m_FixationPointNewTool > 3)
                {
                    nTypeOfIndexing = IndexingPickupToTurret2120;
                    m_DirectionArrowAxisInversed = ArrowAxisNotInversed;
                }
            }

            // Any combination that no rule matched, including every step 1, is reported using a
            // message key written as a literal string, and pass-through is still returned.
            if (nTypeOfIndexing == IndexingPassThrough)
            {
                WriteToGUIMessageBox("ISOAnalyzerG903_INVALID_TOOL_INDEXING", null);
            }
            return nTypeOfIndexing;
        }


        public override void CheckCorrectNewToolNumber()
        {
            // Three ranges of the current point are checked: 1 up to 3, 3 up to 6, and 11 up to
            // 13. In each, a new point outside 11 to 20 raises the invalid-indexing message. Its
            // one parameter is the invalid-index text filled with the new tool and corrector
            // numbers. Current points below 1, from 6 up to 11, and 13 or more are not checked.
            if (m_FixationPointCurrentTool >= 1)
            {
                if (m_FixationPointCurrentTool < 3)
                {
                    if ((m_FixationPointNewTool < 11) || (m_FixationPointNewTool > 20))
                    {
                        List<object> _CustomParameters = new List<object>();
                        _CustomParameters.Add(string.Format(GuiMessages.Instance[GuiMessages.ISOAnalyzerG903_INVALID_TOOL_INDEX], NewToolNumber, NewCorrectorToolNumber));
                        WriteToGUIMessageBox(GuiMessages.ISOAnalyzerG903_INVALID_TOOL_INDEXING, _CustomParameters);
                    }
                }
            }

            if (m_FixationPointCurrentTool >= 3 && m_FixationPointCurrentTool < 6)
            {
                // For example, current 4 to new 8 fails because 8 < 11, and current 4 to new 21
                // fails because 21 > 20.
                if ((m_FixationPointNewTool < 11) || (m_FixationPointNewTool > 20))
                {
                    List<object> _CustomParameters = new List<object>();
                    _CustomParameters.Add(string.Format(GuiMessages.Instance[GuiMessages.ISOAnalyzerG903_INVALID_TOOL_INDEX], NewToolNumber, NewCorrectorToolNumber));
                    WriteToGUIMessageBox(GuiMessages.ISOAnalyzerG903_INVALID_TOOL_INDEXING, _CustomParameters);
                }
            }

            if (m_FixationPointCurrentTool >= 11 && m_FixationPointCurrentTool < 13)
            {
                // For example, current 12 to new 15 passes, while current 12 to new 5 raises the
                // message.
                if ((m_FixationPointNewTool < 11) || (m_FixationPointNewTool > 20))
                {
                    List<object> _CustomParameters = new List<object>();
                    _CustomParameters.Add(string.Format(GuiMessages.Instance[GuiMessages.ISOAnalyzerG903_INVALID_TOOL_INDEX], NewToolNumber, NewCorrectorToolNumber));
                    WriteToGUIMessageBox(GuiMessages.ISOAnalyzerG903_INVALID_TOOL_INDEXING, _CustomParameters);
                }
            }
        }
        #endregion

        #region PRIVATE_METHODS
        public G903_SwissDECO_ToolIndexing()
        {
        }
        #endregion
    }
}
