using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// G98.0 double approach point assistant definition
    /// </summary>
    public class G980_DoubleApproachPointAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Constructor of the assistant
        /// </summary>
        /// <param name="_Function">Function linked to the assistant</param>
        /// <param name="_ProgramEditor">Program editor on which location memory recovery will be done</param>
        /// <param name="_Unit">Unit</param>
        /// <param name="_FeedMode">Feedrate mode</param>
        public G980_DoubleApproachPointAssistant(IFunction _Function,
                                         ProgramEditor _ProgramEditor,
                                         EnumUnit _Unit,
                                         EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Unlike the hexagonal cycle, there are no machining-mode choices to install, so the
            // movement rule is applied directly and followed by the first display pass.
            AssistantHelper.SetMovementRule(this, _Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// Inittialization of assistant's parameter's value
        /// </summary>
        /// <param name="_Parameter">Parameter to initialize</param>
        /// <param name="_Value">Value of the parameter</param>
        /// <returns>True in the event of success, false otherwise</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The value is stored first so the refresh below sees it. The refresh runs regardless
            // of the result, and that result is returned unchanged.
            bool bResult = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Remove a parameter. If not present, the parameter is added to the list with no value
        /// </summary>
        /// <param name="_Parameter">Parameter to remove</param>
        /// <returns>True in case of success, false else</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Removal happens first so the refresh reflects the argument as no longer present. The
            // base result is passed through unchanged.
            bool bResult = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Display and hide the parameters according to the values sent
        /// </summary>
        protected void DisplayParameters()
        {
            // Each lookup yields null when the function defines no argument with that symbol. Each
            // result is then passed to TakeOff in a fixed order: U, V, W, L, R, A, then H.
            AssistantParameter ArgumentA = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "A");
            AssistantParameter ArgumentH = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "H");
            AssistantParameter ArgumentL = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "L");
            AssistantParameter ArgumentR = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "R");
            AssistantParameter ArgumentU = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "U");
            AssistantParameter ArgumentV = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "V");
            AssistantParameter ArgumentW = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "W");
            TakeOff(ArgumentU);
            TakeOff(ArgumentV);
            TakeOff(ArgumentW);
            TakeOff(ArgumentL);
            TakeOff(ArgumentR);
            TakeOff(ArgumentA);
            TakeOff(ArgumentH);
        }

        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // An argument is enabled only when it both exists and carries a value. A null argument
            // is left untouched.
            if (Argument != null && Argument.IsPresent)
            {
                Argument.IsEnabled = true;
                return;
            }
            if (Argument != null)
            {
                Argument.IsEnabled = false;
            }
        }
    }
}
