/*
 * Sets up the parameter lists and visibility for the G982 external spiral polygon milling cycle
 * assistant. At construction it fills two list-valued parameters, found by their labels, with
 * their choices, then applies the display rules. Every later set or removal goes through the base
 * class and then reruns those rules, so visibility always follows the current values. The "Sens de
 * l'usinage" parameter depends on the "Sens d'usinage" parameter.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

    using ISOTextEditor;
    using Obnotec.ISIS.ISOAnalyzer.Data.ISONodes;

    public class G982_ExternalSpiralPolygonMillingCycleAssistant : ISOAssistantBase
    {
        public G982_ExternalSpiralPolygonMillingCycleAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Both choice lists are filled before the internal parameters are loaded and the
            // display rules are first applied.
            SetMachiningMode();
            SetSensOfWork();
            SetInternalParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is returned unchanged, and the display is refreshed whether or not
            // the base accepted the value.
            var res = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return res;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var res =  base.RemoveParameter(_Parameter);
            DisplayParameters();
            return res;
        }

        protected void SetMachiningMode()
        {
            // If no parameter has this exact label, the method does nothing.
            AssistantParameter Cutter = Parameters.FirstOrDefault(C => C.Label.Equals("Sens d'usinage"));

            if (Cutter != null)
            {
                AssistantParameter p = Cutter;
                List<AssistantParameterValue> l = new List<AssistantParameterValue>();
                // A default-constructed entry comes first, ahead of the two real choices.
                l.Add(new AssistantParameterValue());
                AssistantParameterValue v = new AssistantParameterValue();
                v.Label = "Contournage externe";
                v.Value = 0.0M;
                l.Add(v);
                v = new AssistantParameterValue();
                v.Label = "Contournage interne";
                // Choosing this value (1) makes the "Sens de l'usinage" parameter visible in
                // DisplayParameters.
                v.Value = 1.0M;
                l.Add(v);

                p.SetListValues(l);
            }
        }

        protected void SetSensOfWork()
        {
            AssistantParameter sens = Parameters.FirstOrDefault(P => P.Label.Equals("Sens de l'usinage"));
            if (sens != null)
            {
                AssistantParameter p = sens;
                List<AssistantParameterValue> l = new List<AssistantParameterValue>();
                // As in SetMachiningMode, an empty entry precedes values 0 and 1.
                l.Add(new AssistantParameterValue());
                AssistantParameterValue v = new AssistantParameterValue();
                v.Label = "0 : Roulement";
                v.Value = 0.0M;
                l.Add(v);
                v = new AssistantParameterValue();
                v.Label = "1 : Concordance";
                v.Value = 1.0M;
                l.Add(v);

                p.SetListValues(l);
            }
        }

        protected void DisplayParameters()
        {
            AssistantParameter direction = Parameters.FirstOrDefault(P => P.Label.Equals("Sens d'usinage"));
            AssistantParameter sens = Parameters.FirstOrDefault(P => P.Label.Equals("Sens de l'usinage"));

            if (IsParameterSet(direction) && direction != null)
            {
                // When the mode is present and set, the direction field is shown only if the
                // mode value is nonzero.
                sens.IsToBeDisplayed = (direction.Value != 0);
            }
            else
            {
                // If the mode is not set, the direction field falls back to its own value, for
                // example hidden when set to 0 and shown when set to 1.
                DisplayArgumentOnlyIfPresent(sens);
            }
        }

        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (IsParameterSet(Argument))
                {
                    Argument.IsToBeDisplayed = (Argument.Value != 0);
                    return;
                }
            }
            // A missing or unset argument is always hidden.
            if (Argument != null)
                Argument.IsToBeDisplayed = false;
        }
    }
}
