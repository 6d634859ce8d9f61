/*
 * Extends EndOfBarTestTMIAssistant. Once the base constructor has run, it fills the guide bush
 * orientation list with a blank entry, then X+ stored as 1 and X- stored as -1. It then calls Init
 * with this instance, followed by IntegrityValuesControler.
 */
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAssistant.Defines;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Class EndOfBarTestTMIAdjustGuideBushAssistant.
    /// </summary>
    public class EndOfBarTestTMIAdjustGuideBushAssistant : EndOfBarTestTMIAssistant
    {
        public EndOfBarTestTMIAdjustGuideBushAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The base constructor has already finished here, so this list is set after anything
            // the base did and before this class's own Init call.
            InitOrientationCollection();

            Init(this, _Function, _ProgramEditor);
            IntegrityValuesControler();
        }

        /// <summary>
        /// Inits the orientation collection.
        /// </summary>
        private void InitOrientationCollection()
        {
            // This method is private, so it does not take the place of any same-named method in
            // the base class. If no parameter has this exact name, nothing is changed.
            AssistantParameter prmOrientation = this.Parameters.FirstOrDefault(o => o.Name == "GuideBushOrientationParameter");
            if (prmOrientation != null)
            {
                // Any list already on this parameter, including one set by the base class, is
                // replaced rather than extended.
                prmOrientation.Values = new System.Collections.Generic.List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),

                    new AssistantParameterValue
                    {
                        Display = "X+",
                        Value = "1"
                    },

                    new AssistantParameterValue
                    {
                        Display = "X-",
                        Value = "-1"
                    }
                };
            }        
        }
    }
}
