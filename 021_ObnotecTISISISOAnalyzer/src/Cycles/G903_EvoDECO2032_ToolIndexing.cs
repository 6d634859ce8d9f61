/*
 * Chooses which tool-indexing kind the EVODECO 2032 G903 cycle uses, and warns on large jumps
 * between fixation-point groups. CreateInstance makes a fresh object bound to the parsed code
 * element. TypeOfIndexing maps the step in FunctionCount to a kind. In step 4 it also reads the
 * new fixation point and may set the arrow-direction field as a side effect.
 * CheckCorrectNewToolNumber compares the thousands parts of the current and new points.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Special G-Code Function of Integrated Design for EVODECO 2032 series.
    /// </summary>
    [FunctionAttribute(HelpIdent = "G903", Name = "ISOAnalyzerG903_ToolIndexing")]
    public class G903_EvoDECO2032_ToolIndexing : G903_BASE_ToolIndexing
    {
        #region PUBLIC_METHODS

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            IInterpretableFunction _Result = new G903_EvoDECO2032_ToolIndexing();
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
            // Counts outside steps 1 to 4 stay pass-through. Steps 1 and 2 pick up from the
            // turret, and step 3 always gives 2110.
            int nTypeOfIndexing = IndexingPassThrough;

            if (FunctionCount == G901_2066.IndexingG901_2066_STEP_1 || FunctionCount == G901_2066.IndexingG901_2066_STEP_2)
            {
                nTypeOfIndexing = IndexingPickupFromTurret;
            }
            else if (FunctionCount == G901_2066.IndexingG901_2066_STEP_3)
            {
                //**************************************
                //STEP 3 Indexing                      *
                //**************************************
                nTypeOfIndexing = IndexingPickupToTurret2110;
            }
            else if (FunctionCount == G901_2066.IndexingG901_2066_STEP_4)
            {
                // Step 4: new points whose thousands part is above 1 use 2130 with the arrow axis
                // not inversed, the others use 2140.
                if (Math.Floor(m_FixationPointNewTool / 1000.0) > 1)
                {
                    nTypeOfIndexing = IndexingPickupToTurret2130;
                    // The arrow-direction field is written only here. In the 2140 branch and in
                    // every other step it keeps whatever value it already had.
                    m_DirectionArrowAxisInversed = ArrowAxisNotInversed;
                }
                else
                {
                    // For example, a new point of 1500 has thousands part 1, which is not above 1,
                    // so it ends here.
                    nTypeOfIndexing = IndexingPickupToTurret2140;
                }
            }
            return nTypeOfIndexing;
        }


        public override void CheckCorrectNewToolNumber()
        {
            // Warns when the thousands parts differ by 3 or more. For example, new 4010 against
            // current 1020 gives |4 - 1| = 3, while 3010 against 1020 gives 2 and passes.
            if (Math.Abs(Math.Floor(m_FixationPointNewTool / 1000.0) - Math.Floor(m_FixationPointCurrentTool / 1000.0)) >= 3)
            {
                WriteToGUIMessageBox(GuiMessages.ISOAnalyzerG903_CHANGE_TURRET_INDEXING, null);
            }
        }
        #endregion

        #region PRIVATE_METHODS
        public G903_EvoDECO2032_ToolIndexing()
        {
        }
        #endregion
    }
}
