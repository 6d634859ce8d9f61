using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Global;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.MachineBackend.Common.Messages;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Wave chips breaker assistant
    /// </summary>
    public partial class G936_WaveChipsBreakerAssistant : ISOAssistantBase
    {
        #region constructor

        public G936_WaveChipsBreakerAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
        : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitializeDPs();
            InitializeLKs(_Function, _ProgramEditor);
            // Runs after InitializeDPs and InitializeLKs so that Parameters is already populated
            // when the precision list is looked up.
            SetSinusoidPrecision();
        }
        #endregion

        #region public functions

        /// <summary>
        /// Sets the parameter to the assisstant.
        /// </summary>
        /// <param name="_Parameter">The parameter to be set.</param>
        /// <param name="_Value">The value of the parameter to be set.</param>
        /// <returns>True if the (all) specified operation pass successfully.</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is kept and returned unchanged; refreshing the precision choices
            // runs even when setting the parameter failed.
            bool bSuccess = base.SetParameter(_Parameter, _Value);
            SetSinusoidPrecision();
            return bSuccess;
        }

        /// <summary>
        /// Removes the parameter from the assisstant.
        /// </summary>
        /// <param name="_Parameter">The parameter to be removed.</param>
        /// <returns>True if the (all) specified operation pass successfully.</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Same order as in SetParameter: remove first, then rebuild the precision choices so
            // they reflect the current parameter set.
            bool bSuccess = base.RemoveParameter(_Parameter);
            SetSinusoidPrecision();
            return bSuccess;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Sets the precision for rectangular and duration displayed values for sinusoid assistant.
        /// </summary>
        protected void SetSinusoidPrecision()
        {
            // The choice list is rebuilt on every call, so a missing SINUSOIDPRECISION parameter
            // simply leaves nothing to update; this method must stay null-tolerant because the
            // constructor and both edit paths call it.
            AssistantParameter parameter = Parameters.FirstOrDefault(p => p.Id == EnumAssistantParameter.SINUSOIDPRECISION);
            if (parameter != null)
            {
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();
                {
                    // The first entry, with empty Id and Description, stands for leaving the
                    // precision unset; it must stay first so the list always offers a way back to
                    // no explicit choice.
                    AssistantParameterValue _auto = new AssistantParameterValue();
                    _auto.Id = "";
                    _auto.Description = "";
                    values.Add(_auto);
                }

                {
                    AssistantParameterValue _01 = new AssistantParameterValue();
                    _01.Id = ResourcesText.TT_SINUSOID_DIVISOR_B10;
                    _01.Description = ResourcesText.TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B10_MSG;
                    values.Add(_01);
                }

                {
                    AssistantParameterValue _02 = new AssistantParameterValue();
                    _02.Id = ResourcesText.TT_SINUSOID_DIVISOR_B100;
                    _02.Description = ResourcesText.TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B100_MSG;
                    values.Add(_02);
                }

                {
                    AssistantParameterValue _03 = new AssistantParameterValue();
                    _03.Id = ResourcesText.TT_SINUSOID_DIVISOR_B1000;
                    _03.Description = ResourcesText.TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B1000_MSG;
                    values.Add(_03);
                }
                // Values is replaced with a fresh list rather than appended to, so repeated calls
                // never duplicate the four entries.
                parameter.Values = values;
            }
        }
        #endregion
    }
}
