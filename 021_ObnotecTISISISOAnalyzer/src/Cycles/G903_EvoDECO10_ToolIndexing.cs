/*
 * Chooses which tool-indexing kind the EVODECO 10 G903 cycle uses, and warns when a tool change
 * jumps too far between fixation-point groups. CreateInstance makes a fresh object bound to the
 * parsed code element. TypeOfIndexing maps the step number held in FunctionCount to an indexing
 * kind. CheckCorrectNewToolNumber compares the thousands parts of the current and new fixation
 * points.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Special G-Code Function of Integrated Design for EVODECO 10 series.
    /// </summary>
    [FunctionAttribute(HelpIdent = "G903", Name = "ISOAnalyzerG903_ToolIndexing")]
    public class G903_EvoDECO10_ToolIndexing : G903_BASE_ToolIndexing
    {
        #region PUBLIC_METHODS
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            IInterpretableFunction _Result = new G903_EvoDECO10_ToolIndexing();
            // The code element is bound to the new object, not to the one this method is called
            // on, so each parsed G903 gets its own instance.
            _Result.AssingCodeElement(_FunctionCodeElement);

            return _Result;
        }


        /// <summary>
        /// Detect what type of indexing must be done
        /// </summary>
        /// <returns></returns>
        public override int TypeOfIndexing()
        {
            // Any FunctionCount other than the four steps keeps pass-through. Steps 3 and 4 both
            // give the 2110 pickup-to-turret kind here.
            int nTypeOfIndexing = IndexingPassThrough;
            if (FunctionCount == G901_2066.IndexingG901_2066_STEP_1 || FunctionCount == G901_2066.IndexingG901_2066_STEP_2)
            {
                nTypeOfIndexing = IndexingPickupFromTurret;
            }
            else if (FunctionCount == G901_2066.IndexingG901_2066_STEP_3 || FunctionCount == G901_2066.IndexingG901_2066_STEP_4)
            {
                //**************************************
                //STEP 3 Indexing                      *
                //**************************************
                nTypeOfIndexing = IndexingPickupToTurret2110;
            }

            return nTypeOfIndexing;
        }


        public override void CheckCorrectNewToolNumber()
        {
            // Only the thousands part counts. New 4010 against current 1020 gives |4 - 1| = 3 and
            // raises the message, while 2010 against 1020 gives 1 and passes. The method only
            // shows a message and changes no state.
            if (Math.Abs(Math.Floor(m_FixationPointNewTool / 1000.0) - Math.Floor(m_FixationPointCurrentTool / 1000.0)) >= 3)
            {
                WriteToGUIMessageBox(GuiMessages.ISOAnalyzerG903_CHANGE_TURRET_INDEXING, null);
            }
        }
        #endregion

        #region PRIVATE_METHODS
        public G903_EvoDECO10_ToolIndexing()
        {
        }
        #endregion
    }
}
