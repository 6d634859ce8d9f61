/*
 * Prepares an end-of-bar test assistant by filling two choice lists before calling Init. The
 * offset parameter gets a blank entry, then V and U. The orientation parameter gets a blank entry,
 * then X+ stored as 1 and X- stored as -1. Unlike the other two assistants here, the constructor
 * does not call IntegrityValuesControler after Init.
 */
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using System.Linq;
using Obnotec.ISIS.ISOAssistant.ValueControler;
using Obnotec.ISIS.ISOAssistant.Defines;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Class EndOfBarTestSwissSt26Assistant.
    /// </summary>
    public class EndOfBarTestSwissSt26Assistant : ISOAssistantBase
    {
        #region c'tor
        public EndOfBarTestSwissSt26Assistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
        : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Both lists are filled before Init so that Init sees them; the two calls touch
            // different parameters, so their order between themselves does not matter.
            InitOffsetCollection();
            InitOrientationCollection();

            Init(this, _Function, _ProgramEditor);
        }
        #endregion c'tor

        #region Methodes

        private void InitOffsetCollection()
        {
            // A parameter with no exact name match is skipped, and the offset list stays as it
            // was.
            AssistantParameter prmOffset = this.Parameters.FirstOrDefault(o => o.Name == "OffsetParameter");
            if (prmOffset != null)
            {
                // Each offset choice shows and stores the same letter, after a first entry with
                // nothing set.
                prmOffset.Values = new System.Collections.Generic.List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),

                    new AssistantParameterValue
                    {
                        Display = "V",
                        Value = "V"
                    },

                    new AssistantParameterValue
                    {
                        Display = "U",
                        Value = "U"
                    }
                };
            }
        }

        private void InitOrientationCollection()
        {
            // As with the offset, a missing orientation parameter leaves the parameters unchanged.
            AssistantParameter prmOrientation = this.Parameters.FirstOrDefault(o => o.Name == "OrientationParameter");
            if (prmOrientation != null)
            {
                // The orientation is stored as a signed number in string form, so choosing X+
                // stores "1" and choosing X- stores "-1".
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

        #endregion Methodes
    }
}
