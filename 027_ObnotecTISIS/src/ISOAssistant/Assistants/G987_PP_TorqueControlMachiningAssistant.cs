/*
 * Runs the editing assistant for the G987 function. After the base constructor,
 * InitializeParameters builds the parameters and a visibility pass follows. Each SetParameter or
 * RemoveParameter call repeats that pass after the base change. The pass checks Q, S, T and TF in
 * that order to decide which of these arguments stay visible.
 */
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.ISIS.Data.Local;
using Obnotec.ISIS.CommandManager;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G987_PP_TorqueControlMachiningAssistant : ISOAssistantBase
    {
        public G987_PP_TorqueControlMachiningAssistant(IFunction _Function, ProgramEditor _ProgramEditor,
                                                            EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitializeParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool bResult = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Removes first, then refreshes visibility, so the remaining arguments show or hide
        /// correctly.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool bResult = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// The first present argument in the order Q, S, T, TF picks the branch. In that branch,
        /// only the other three are shown or hidden, each by whether it is present.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter prmQ = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G987q));
            AssistantParameter prmS = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G987s));
            AssistantParameter prmT = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G987t));
            AssistantParameter prmTF = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G987tf));

            // Example: Q is absent while S and TF are present. The second branch runs: Q and T are
            // hidden, TF is shown, and S gets no visibility call in this pass.
            if (prmQ != null && prmQ.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(prmS);
                DisplayArgumentOnlyIfPresent(prmT);
                DisplayArgumentOnlyIfPresent(prmTF);
            }
            else if (prmS != null && prmS.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(prmQ);
                DisplayArgumentOnlyIfPresent(prmT);
                DisplayArgumentOnlyIfPresent(prmTF);
            }
            else if (prmT != null && prmT.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(prmQ);
                DisplayArgumentOnlyIfPresent(prmS);
                DisplayArgumentOnlyIfPresent(prmTF);
            }
            else if (prmTF != null && prmTF.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(prmQ);
                DisplayArgumentOnlyIfPresent(prmS);
                DisplayArgumentOnlyIfPresent(prmT);
            }
            else
            {
                SetParameterDisplayVisibility(prmQ, false);
                SetParameterDisplayVisibility(prmS, false);
                SetParameterDisplayVisibility(prmT, false);
                SetParameterDisplayVisibility(prmTF, false);
            }            
        }

        /// <summary>
        /// Each argument's visibility follows its IsPresent flag; a null argument is passed on with
        /// false.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (Argument.IsPresent)
                {
                    SetParameterDisplayVisibility(Argument, true);
                }
                else
                {
                    SetParameterDisplayVisibility(Argument, false);
                }
            }
            else
            {
                SetParameterDisplayVisibility(Argument, false);
            }
        }
    }
}
