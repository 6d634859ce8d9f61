/*
 * Provides two linear-move assistants built on ISOAssistantBase, which receives the function,
 * program editor, unit and feed mode. Each constructor shows the assistant information for the
 * function and editor once the base is set up. The first then sets whether one of its parameters
 * is active from an application setting, while the second does nothing further.
 */
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants.MoveAssistant
{
    public class NormalLinearMoveIsoAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of Obnotec.TISIS.ISOAssistant.Assistants.MoveAssistant.NormalLinearMoveIsoAssistant.
        /// </summary>
        /// <param name="_Function">Function containing APT movements.</param>
        /// <param name="_ProgramEditor">Program editor.</param>
        /// <param name="_Unit"><see cref="EnumUnit"/></param>
        /// <param name="_FeedMode"><see cref="EnumFeedMode"/></param>
        public NormalLinearMoveIsoAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Runs after the base constructor, and DisplayParameters follows it, so the active
            // flag is set on the parameter list as it stands after the information is displayed.
            DisplayInformationAssistant(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion Constructors

        /// <summary>
        /// Sets IsActive on the parameter that FirstOrDefault returns from the
        /// TISIS_ISOAssistant_Operation_DisplayCodeUseRetractDirection setting. FirstOrDefault
        /// yields null when no parameter meets the condition, and the guard then leaves everything
        /// unchanged.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter _leftSpindleIsUsedParameter = this.AssistantParameterList.FirstOrDefault(x => x.GetHashCode().Equals("4701552DB44EAB33EC577DB1F7B90BF6"));
            if (_leftSpindleIsUsedParameter != null)
            {
                _leftSpindleIsUsedParameter.IsActive = Properties.Settings.Default.TISIS_ISOAssistant_Operation_DisplayCodeUseRetractDirection;
            }
        }
    }

    public class NormalLinearMoveOptimoveAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of Obnotec.TISIS.ISOAssistant.Assistants.MoveAssistant.NormalLinearMoveOptimoveAssistant.
        /// </summary>
        /// <param name="_Function">Function containing APT movements.</param>
        /// <param name="_ProgramEditor">Program editor.</param>
        /// <param name="_Unit"><see cref="EnumUnit"/></param>
        /// <param name="_FeedMode"><see cref="EnumFeedMode"/></param>
        public NormalLinearMoveOptimoveAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Unlike the class above, no parameter state is changed after the information is
            // displayed.
            DisplayInformationAssistant(_Function, _ProgramEditor);
        }

        #endregion Constructors
    }
}
