/*
 * Builds the assistant for the eccentric polygoning function. The constructor fills the axis
 * parameter's choice list with a blank entry, X and Z, then calls Init and
 * IntegrityValuesControler. Setting or removing a parameter first defers to the base class and
 * then reruns IntegrityValuesControler, so the value check follows every change made through these
 * two overrides.
 */
using System.Collections.Generic;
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
	/// Assistant for the eccentric polygoning function.
	/// </summary>
	public partial class EccentricPolygoningAssistant : ISOAssistantBase
	{
		public EccentricPolygoningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
            // The axis choices are put in place before Init is called, so Init works on the filled
            // list rather than on whatever list the parameter had before.
            InitAxisLetters();

            Init(this, _Function, _ProgramEditor);
            IntegrityValuesControler();
		}

        #region Methodes
        #region Public
        /// <summary>
        /// Set a function parameter with a specified value
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool blRet = base.SetParameter(_Parameter, _Value);

            // The integrity check runs whether or not the base call succeeded, and it does not
            // change the value that is returned.
            IntegrityValuesControler();

            return blRet;
        }

        /// <summary>
        /// Remove a function parameter
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool blRet = base.RemoveParameter(_Parameter);

            // As in SetParameter, the check follows the removal even when the base call reports
            // failure.
            IntegrityValuesControler();

            return blRet;
        }
        #endregion Public

        #region Private
        /// <summary>
        /// Init the axis letters collection
        /// </summary>
        private void InitAxisLetters()
        {
            // The parameter is looked up by exact name; if none matches, every parameter is left
            // as it is.
            AssistantParameter prmAxis = this.Parameters.FirstOrDefault(o => o.Name == "AxisParameter");

            if (prmAxis != null)
            {
                // Any existing list is replaced, not extended. The first entry has no Display or
                // Value set and comes before the two axis letters, whose Display keys differ from
                // the stored values X and Z.
                prmAxis.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),

                    new AssistantParameterValue
                    {
                        Display = "XText",
                        Value = "X"
                    },

                    new AssistantParameterValue
                    {
                        Display = "ZText",
                        Value = "Z"
                    }
                };
            }
        }
        #endregion Private
        #endregion Methodes
    }
}
