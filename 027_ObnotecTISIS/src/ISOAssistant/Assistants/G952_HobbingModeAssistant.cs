/*
 * A hobbing-mode assistant: it gives three parameters, found by their localized names, fixed lists
 * of choices, then decides which parameters are shown. The constructor first fills the choice
 * lists, then calls AttachFind with the function and editor, then computes the first display.
 * After that, every parameter set or removal recomputes visibility, so shown fields follow the
 * current values. The parameter that gets two choices in SetActiveModeType drives the display.
 * When it holds the value of its first choice, most parameters are forced visible; otherwise each
 * one shows only if present.
 */
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Gestures;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Generation;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G952_HobbingModeAssistant : ISOAssistantBase
    {

        #region Constructor

        /// <summary>
        /// The three list setters run before DisplayParameters, so the choice lists are in place
        /// before visibility is first computed.
        /// </summary>
        public G952_HobbingModeAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.SetMaterialOrderRotation();
            this.SetActiveModeType();
            this.SetToolRotationType();
            this.AttachFind(_Function, _ProgramEditor);
            this.DisplayParameters();
        }

        /// <summary>
        /// The base result is returned unchanged. Visibility is refreshed even when the base call
        /// reports the value was not set, because a change to the mode parameter can show or hide
        /// others.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool parameterValueSetted = base.SetParameter(_Parameter, _Value);
            this.DisplayParameters();
            return (parameterValueSetted);
        }

        //Mais aussi la suppression d'un parametre
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // As with SetParameter, the display is recomputed whatever the base call returns,
            // since removing a parameter changes its presence and so whether it stays visible.
            bool parameterRemoved = base.RemoveParameter(_Parameter);
            this.DisplayParameters();
            return (parameterRemoved);
        }
        #endregion
        #region Protected Method
        /// <summary>
        /// Nothing happens if no parameter has this localized name. Otherwise its choice list is
        /// replaced by four name/value pairs, each taken from localized texts, in the order added
        /// here.
        /// </summary>
        protected void SetMaterialOrderRotation()
        {
            //récupère l'argument du sens de rotation de la matière
            AssistantParameter materialOriginRotation = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(136976));
            if (materialOriginRotation != null)
            {
                //on affecte les listes de valeurs possibles
                List<AssistantParameterValue> materialOriginRotationValues = new List<AssistantParameterValue>();
                //pour le G952
                AssistantParameterValue materialOriginRotationValue1 = new AssistantParameterValue();
                materialOriginRotationValue1.Name = Localization.Texts.getItem(71485);
                materialOriginRotationValue1.Value = Localization.Texts.getItem(71494);
                materialOriginRotationValues.Add(materialOriginRotationValue1);

                AssistantParameterValue materialOriginRotationValue2 = new AssistantParameterValue();
                materialOriginRotationValue2.Name = Localization.Texts.getItem(71501);
                materialOriginRotationValue2.Value = Localization.Texts.getItem(71510);
                materialOriginRotationValues.Add(materialOriginRotationValue2);

                AssistantParameterValue materialOriginRotationValue3 = new AssistantParameterValue();
                materialOriginRotationValue3.Name = Localization.Texts.getItem(71517);
                materialOriginRotationValue3.Value = Localization.Texts.getItem(71526);
                materialOriginRotationValues.Add(materialOriginRotationValue3);

                AssistantParameterValue materialOriginRotationValue4 = new AssistantParameterValue();
                materialOriginRotationValue4.Name = Localization.Texts.getItem(71533);
                materialOriginRotationValue4.Value = Localization.Texts.getItem(71542);
                materialOriginRotationValues.Add(materialOriginRotationValue4);
                //on les affecte a l'argument
                materialOriginRotation.SetValues(materialOriginRotationValues);


            }
        }

        /// <summary>
        /// The first pair's Value text is the one DisplayParameters compares the parameter's
        /// current value against, so reordering or changing these ids changes which mode shows the
        /// full parameter set.
        /// </summary>
        protected void SetActiveModeType()
        {
            AssistantParameter toolOriginRotation = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137195));
            if (toolOriginRotation != null)
            {
                //on affecte les listes de valeurs possibles
                List<AssistantParameterValue> toolOriginRotationValues = new List<AssistantParameterValue>();
                //pour le G952
                AssistantParameterValue toolOriginRotationValue1 = new AssistantParameterValue();
                toolOriginRotationValue1.Name = Localization.Texts.getItem(69256);
                toolOriginRotationValue1.Value = Localization.Texts.getItem(68746);
                toolOriginRotationValues.Add(toolOriginRotationValue1);

                AssistantParameterValue toolOriginRotationValue2 = new AssistantParameterValue();
                toolOriginRotationValue2.Name = Localization.Texts.getItem(69303);
                toolOriginRotationValue2.Value = Localization.Texts.getItem(68743);
                toolOriginRotationValues.Add(toolOriginRotationValue2);
                //on les affecte a l'argument
                toolOriginRotation.SetValues(toolOriginRotationValues);

            }
        }

        /// <summary>
        /// The list holds three entries. The first has an empty name and an empty value, and the
        /// two localized pairs follow it.
        /// </summary>
        protected void SetToolRotationType()
        {
            //récupère l'argument du sens de rotation de l'outil
            AssistantParameter toolRotationDirection = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137019));
            if (toolRotationDirection != null)
            {
                //on affecte les listes de valeurs possibles
                List<AssistantParameterValue> toolRotationDirectionValues = new List<AssistantParameterValue>();

                AssistantParameterValue toolRotationDirectionValue1 = new AssistantParameterValue();
                toolRotationDirectionValue1.Name = "";
                toolRotationDirectionValue1.Value = "";
                toolRotationDirectionValues.Add(toolRotationDirectionValue1);

                //pour le G952
                AssistantParameterValue toolRotationDirectionValue2 = new AssistantParameterValue();
                toolRotationDirectionValue2.Name = Localization.Texts.getItem(71549);
                toolRotationDirectionValue2.Value = Localization.Texts.getItem(69377);
                toolRotationDirectionValues.Add(toolRotationDirectionValue2);

                AssistantParameterValue toolRotationDirectionValue3 = new AssistantParameterValue();
                toolRotationDirectionValue3.Name = Localization.Texts.getItem(71592);
                toolRotationDirectionValue3.Value = Localization.Texts.getItem(68951);
                toolRotationDirectionValues.Add(toolRotationDirectionValue3);

                //on les affecte a l'argument
                toolRotationDirection.SetValues(toolRotationDirectionValues);

            }
        }

        /// <summary>
        /// Each of the ten lookups may yield null when the function has no parameter with that
        /// localized name. The lookups repeat on every call rather than being cached, so they
        /// follow the current parameter list.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter isOriginSelectionned = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137195));
            AssistantParameter materialOriginRotation = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(136976));
            AssistantParameter xPosition = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(141286));
            AssistantParameter toolRotationDirection = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137019));
            AssistantParameter zPosition = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137263));
            AssistantParameter toolName = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(20366));
            AssistantParameter startMachiningPosition  = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137156));
            AssistantParameter endMachiningPosition = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137379));
            AssistantParameter spindleNumber = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137414));
            AssistantParameter returnG96State = Parameters.FirstOrDefault(item => item.Name == Localization.Texts.getItem(137338));

            // The mode parameter is shown in both branches, so the user can always switch modes.
            DisplayArgument(isOriginSelectionned, true);

            // The comparison is on the value's string form against the first choice's localized
            // Value from SetActiveModeType. Any other value, including the second choice, falls
            // through to the presence-only branch at the end.
            if (isOriginSelectionned.Value.ToString() == Localization.Texts.getItem(68746))
            {
                // In this mode these eight parameters are shown even when not present, so the user
                // can fill them in.
                DisplayArgument(xPosition, true);
                DisplayArgument(zPosition, true);
                DisplayArgument(materialOriginRotation, true);
                DisplayArgument(returnG96State, true);
                DisplayArgument(toolName, true);
                DisplayArgument(endMachiningPosition, true);
                DisplayArgument(spindleNumber, true);
                DisplayArgument(toolRotationDirection, true);

                // The start position is forced visible only when the tool name parameter exists
                // and is present. For example, with the tool name absent, the start position shows
                // only if it is itself present, while the eight above still show.
                if (toolName != null && toolName.IsPresent)
                {
                    DisplayArgument(startMachiningPosition, true);
                    // Returning here keeps the presence-only branch below from overriding the
                    // visibility just set.
                    return;
                }
                DisplayArgumentOnlyIfPresent(startMachiningPosition);
                return;
            }
            // Outside the matching mode, each of the nine parameters shows only when present, so
            // absent ones are hidden rather than offered for input.
            DisplayArgumentOnlyIfPresent(materialOriginRotation);
            DisplayArgumentOnlyIfPresent(xPosition);
            DisplayArgumentOnlyIfPresent(toolRotationDirection);
            DisplayArgumentOnlyIfPresent(zPosition);
            DisplayArgumentOnlyIfPresent(toolName);
            DisplayArgumentOnlyIfPresent(startMachiningPosition);
            DisplayArgumentOnlyIfPresent(endMachiningPosition);
            DisplayArgumentOnlyIfPresent(spindleNumber);
            DisplayArgumentOnlyIfPresent(returnG96State);
        }

        /// <summary>
        /// A null parameter takes the false branch, so it is passed to DisplayArgument with false.
        /// A present parameter is passed with true.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null && Argument.IsPresent)
            {
                DisplayArgument(Argument, true);
            }
            else
            {
                DisplayArgument(Argument, false);
            }
        }

        #endregion


    }
}
