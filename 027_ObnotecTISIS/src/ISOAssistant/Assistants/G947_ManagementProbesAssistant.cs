using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Parameters;
using Obnotec.DNCLib;
using System.Windows.Controls;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Gestion du processus de mesure/compensation de la sonde
    /// </summary>
    public class G947_ManagementProbesAssistant : ISOAssistantBase
    {
        #region Constructeur

        /// <summary>
        /// Constructeur par default de la classe G947ManagementProbesAssistant
        /// </summary>
        /// <param name="_Function">fonction associée</param>
        /// <param name="_ProgramEditor">programme en cours d'edition</param>
        /// <param name="_Unit">unité EnumMillimeter ou EnumInch</param>
        /// <param name="_FeedMode">mode de controle de l'avance ISOTextEditor.EnumFeedMode</param>
        public G947_ManagementProbesAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The value lists must be filled before UpdateCodePreview and DisplayParameters, so
            // the preview and visibility rules see every choice.
            SetActionType();
            SetProbeNumber();
            SetSensingType();
            base.UpdateCodePreview(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion

        #region Methode

        /// <summary>
        /// méthode permettant d'affecter une valeur à un paramétre de l'assistant
        /// </summary>
        /// <param name="_Parameter">paramétre à traiter</param>
        /// <param name="_Value">valeur du paramétre</param>
        /// <returns>Résultat de la mise à jour - True si la valeur a été mise à jour sinon False</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // Visibility is recomputed after every change so that choosing a probe or an action
            // reveals the next field straight away.
            bool _return = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return _return;

        }

        /// <summary>
        /// Méthode permettant de supprimer les paramétres actifs de l'assistant
        /// </summary>
        /// <param name="_Parameter"></param>
        /// <returns>True si la valeur est supprimée - Sinon False</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Removing a value re-runs the display rules, but since they only show fields, a field
            // already revealed stays visible after the previous choice is cleared.
            bool _return = base.RemoveParameter(_Parameter);

            DisplayParameters();

            return _return;

        }

        /// <summary>
        /// Méthode permettant de changer le type d'action sur la sonde
        /// </summary>
        protected void SetActionType()
        {
            // Nothing is done if the description has no "ActionType" entry; the name must match
            // the parameter description exactly.
            AssistantParameter assistantParameter = ParametersDescription.FirstOrDefault(a => a.ParameterName == "ActionType");

            if (assistantParameter != null)
            {
                AssistantParameter actionType = assistantParameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();
                AssistantParameterValue measurement = new AssistantParameterValue();
                measurement.ActionDescription = Localization.Properties.AssistantLanguage.G947_ActionType_Measurement;
                // Measurement is 0 and compensation is 1.
                measurement.Value = 0;
                values.Add(measurement);

                AssistantParameterValue compensation = new AssistantParameterValue();
                compensation.ActionDescription = Localization.Properties.AssistantLanguage.G947_ActionType_Compensation;
                compensation.Value = 1;
                values.Add(compensation);

                UpdateParameterDescription(actionType, values);
            }
        }

        /// <summary>
        /// Méthode permettant de changer le nombre de sonde a collecter
        /// </summary>
        protected void SetProbeNumber()
        {
            // Nothing is done if the description has no "ProbeNumber" entry.
            AssistantParameter assistantParameter = ParametersDescription.FirstOrDefault(a => a.ParameterName == "ProbeNumber");

            if (assistantParameter != null)
            {
                AssistantParameter probeNumber = assistantParameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();
                AssistantParameterValue probe1 = new AssistantParameterValue();
                probe1.ActionDescription = Localization.Properties.AssistantLanguage.DrxSensor_Name + " 1";
                // Values are zero based while the labels count from 1, so probe 1 is 0 and probe 3
                // is 2.
                probe1.Value = 0;
                values.Add(probe1);

                AssistantParameterValue probe2 = new AssistantParameterValue();
                probe2.ActionDescription = Localization.Properties.AssistantLanguage.DrxSensor_Name + " 2";
                probe2.Value = 1;
                values.Add(probe2);

                AssistantParameterValue probe3 = new AssistantParameterValue();
                probe3.ActionDescription = Localization.Properties.AssistantLanguage.DrxSensor_Name + " 3";
                probe3.Value = 2;
                values.Add(probe3);

                UpdateParameterDescription(probeNumber, values);
            }
        }

        /// <summary>
        /// Méthode permettant de choisir le sens de travail de la sonde
        /// </summary>
        protected void SetSensingType()
        {
            // Nothing is done if the description has no "SensingType" entry.
            AssistantParameter assistantParameter = ParametersDescription.FirstOrDefault(a => a.ParameterName == "SensingType");

            if (assistantParameter != null)
            {
                AssistantParameter sensing = assistantParameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();
                AssistantParameterValue negative = new AssistantParameterValue();
                negative.ActionDescription = Localization.Properties.AssistantLanguage.G947_Sens_Negative;
                // Negative direction is 0 and positive is 1.
                negative.Value = 0;
                values.Add(negative);

                AssistantParameterValue positive = new AssistantParameterValue();
                positive.ActionDescription = Localization.Properties.AssistantLanguage.G947_Sens_Positive;
                positive.Value = 1;
                values.Add(positive);

                UpdateParameterDescription(sensing, values);
            }
        }

        /// <summary>
        /// Implémente la règle d'affichage des règles de l'assistant en fonction
        /// des paramètres actifs
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter probeParameter = ParametersDescription.FirstOrDefault(a => a.ParameterName == "ProbeNumber");
            AssistantParameter actionTypeParameter = ParametersDescription.FirstOrDefault(a => a.ParameterName == "ActionType");
            AssistantParameter sensingTypeParameter = ParametersDescription.FirstOrDefault(a => a.ParameterName == "SensingType");

            // Visibility1Parameter is also called with a parameter that may be null when its name
            // is absent from ParametersDescription, both here and in the else branches below.
            Visibility1Parameter(probeParameter, true);

            // Action type and sensing type are first shown only if they already hold a value; the
            // block at the end then also shows them when the previous choice is active.
            if (actionTypeParameter != null)
            {
                if (IsParameterActive(actionTypeParameter))
                {
                    Visibility1Parameter(actionTypeParameter, true);
                }
                else
                    Visibility1Parameter(actionTypeParameter, false);
            }
            else
                Visibility1Parameter(actionTypeParameter, false);

            if (sensingTypeParameter != null)
            {
                if (IsParameterActive(sensingTypeParameter))
                {
                    Visibility1Parameter(sensingTypeParameter, true);
                }
                else
                    Visibility1Parameter(sensingTypeParameter, false);
            }
            else
                Visibility1Parameter(sensingTypeParameter, false);

            // The probe number is always made visible first; the action type is then forced
            // visible once a probe is chosen, and the sensing type once both the probe and the
            // action type are active. This reveals each field in turn and can only switch
            // visibility on, never off.
            if (probeParameter != null)
            {
                if (IsParameterActive(probeParameter))
                {
                    Visibility1Parameter(actionTypeParameter, true);

                    if (actionTypeParameter != null)
                    {
                        if (IsParameterActive(actionTypeParameter))
                        {
                            Visibility1Parameter(sensingTypeParameter, true);
                        }
                    }
                }
            }
        }
    }

    #endregion
}
