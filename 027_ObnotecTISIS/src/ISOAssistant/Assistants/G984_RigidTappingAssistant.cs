/*
 * Keeps the rigid tapping assistant's parameters editable or locked according to their current
 * values. The constructor runs the shared initialisation and then computes the flags. Every set or
 * remove goes through the base class first and then recomputes them, so the flags never lag behind
 * a change. DisplayParameters finds each parameter by its code and updates the Modifiable flags.
 */
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G984_RigidTappingAssistant : ISOAssistantBase
    {
        public G984_RigidTappingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Runs before DisplayParameters, so the first flags come from the initialised state.
            Initializer.ExecuteInitialisationSequence(this, _Function, _ProgramEditor);
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is passed back unchanged, and the flags are refreshed whether or not
            // the set succeeded.
            bool lRetVal = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return lRetVal;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool lRetVal = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return lRetVal;
        }

        #region Display

        /// <summary>
        /// Edition des paramètres graphique
        /// </summary>
        protected void DisplayParameters()
        {
            // A code with no matching parameter yields null.
            AssistantParameter lZDChip      = Parameters.FirstOrDefault(x => x.Code == "ZD");
            AssistantParameter lZDraChip    = Parameters.FirstOrDefault(x => x.Code == "ZDRA");
            AssistantParameter lLRevertChip = Parameters.FirstOrDefault(x => x.Code == "LREVERT");
            AssistantParameter lALSDChip    = Parameters.FirstOrDefault(x => x.Code == "ALSD");
            AssistantParameter lDIRChip     = Parameters.FirstOrDefault(x => x.Code == "DIR");

            // Only the first checked option, in the order ZD, ZDRA, LREVERT, decides the flags,
            // and its own flag is left untouched. For example, with ZDRA checked, ZD becomes
            // editable, but LREVERT unlocks only when ALSD has a value.
            if (lZDChip != null && lZDChip.Checked)
            {
                lZDraChip.Modifiable    = lALSDChip.HasValue;
                lLRevertChip.Modifiable = lALSDChip.HasValue;
            }
            else if (lZDraChip != null && lZDraChip.Checked)
            {
                lZDChip.Modifiable      = true;
                lLRevertChip.Modifiable = lALSDChip.HasValue;
            }
            else if (lLRevertChip != null && lLRevertChip.Checked)
            {
                lZDChip.Modifiable  = true;
                lZDraChip.Modifiable = lALSDChip.HasValue;
            }
            else
            {
                lZDChip.Modifiable = true;
                lZDraChip.Modifiable = true;
                lLRevertChip.Modifiable = lALSDChip.HasValue;
            }

            // A checked DIR locks ALSD, and otherwise ALSD is editable again.
            if (lDIRChip != null && lDIRChip.Checked)
                lALSDChip.Modifiable = false;
            else
                lALSDChip.Modifiable = true;
        }

        #endregion
    }
}
