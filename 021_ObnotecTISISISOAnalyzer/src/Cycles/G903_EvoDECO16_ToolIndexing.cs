/*
 * Chooses which tool-indexing kind the EVODECO 16 G903 cycle uses, and warns on large jumps
 * between fixation-point groups. CreateInstance makes a fresh object bound to the parsed code
 * element. TypeOfIndexing maps the step in FunctionCount to a kind, and in step 4 also looks at
 * the new fixation point. CheckCorrectNewToolNumber compares the thousands parts of the current
 * and new points.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Special G-Code Function of Integrated Design for EVODECO 16 series.
    /// </summary>
    [FunctionAttribute(HelpIdent = "G903", Name = "ISOAnalyzerG903_ToolIndexing")]
    public class G903_EvoDECO16_ToolIndexing : G903_BASE_ToolIndexing
    {
        #region PUBLIC_METHODS

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            IInterpretableFunction _Result = new G903_EvoDECO16_ToolIndexing();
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
            // Counts outside steps 1 to 4 stay pass-through. Unlike EVODECO 10, only step 3 maps
            // straight to 2110, and step 4 depends on the new point.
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
                // Splits on the thousands part of the new fixation point. 2050 gives 2 > 1 and
                // selects 2130, while 1050 gives 1 and 500 gives 0, both selecting 2140.
                if (Math.Floor(m_FixationPointNewTool / 1000.0) > 1)
                {
                    nTypeOfIndexing = IndexingPickupToTurret2130;
                }
                else
                {
                    nTypeOfIndexing = IndexingPickupToTurret2140;
                }
            }
            return nTypeOfIndexing;
        }


        public override void CheckCorrectNewToolNumber()
        {
            // Warns when the thousands parts differ by 3 or more in either direction. For example,
            // current 1020 and new 4010 give |4 - 1| = 3. The call only shows a message.
            if (Math.Abs(Math.Floor(m_FixationPointNewTool / 1000.0) - Math.Floor(m_FixationPointCurrentTool / 1000.0)) >= 3)
            {
                WriteToGUIMessageBox(GuiMessages.ISOAnalyzerG903_CHANGE_TURRET_INDEXING, null);
            }
        }
        #endregion

        #region PRIVATE_METHODS
        public G903_EvoDECO16_ToolIndexing()
        {
        }
        #endregion
    }
}
