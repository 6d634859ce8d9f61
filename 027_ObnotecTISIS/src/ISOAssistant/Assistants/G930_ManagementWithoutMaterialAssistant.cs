/*
 * Specialised ISO assistant for G930 that, beyond the shared base setup, fills two drop-down
 * parameters with fixed text choices. The constructor runs InitializeComponent, then
 * InitializeComponentUI, and only then the base Initialize with the function and editor.
 * SetActiveMaterial and SetOriginProgramNumber follow the same pattern: look up one parameter by
 * its key among AssistantParameters, build a new list of AssistantParameterValue entries tagged
 * with that same key, and assign it as the parameter's Values. Neither method reads the current
 * program, so the choices are constant strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using TISIS.UI.Keyboard.Common;
using TISIS.UI.Keyboard.Numeric;
using TspkItem;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G930_ManagementWithoutMaterialAssistant : ISOAssistantBase
    {
        //--- CONSTRUCTOR
        public G930_ManagementWithoutMaterialAssistant(IFunction _Function,
                                                        ProgramEditor _ProgramEditor,
                                                        EnumUnit _Unit,
                                                        EnumFeedMode _FeedMode) : base(_Function,_ProgramEditor,_Unit,_FeedMode)
        {
            // Both UI initialisation calls run before the base Initialize receives the function
            // and editor.
            InitializeComponent();
            InitializeComponentUI();

            Initialize(_Function, _ProgramEditor);
        }

        //--- METHODS

        //--- Mise à jour / Update

        /// <summary>
        /// Actualisation de l'item de la liste déroulante des matériels
        /// </summary>
        protected void SetActiveMaterial()
        {
            // Only the first parameter matching the material key is updated. When the assistant
            // carries no such parameter, the drop-down is left untouched.
            AssistantParameter _ActiveMaterial = AssistantParameters.FirstOrDefault(c => IsParameter(c, TSP.Assistant.PARAM_NO_MATIERE));

            if (_ActiveMaterial != null)
            {
                var Values = new System.Collections.Generic.List<AssistantParameterValue>();
                AssistantParameterValue svMaterialActive = new AssistantParameterValue();
                // Each entry's Type repeats the owning parameter's key, so every value in this
                // list is tagged PARAM_NO_MATIERE.
                svMaterialActive.Type = TSP.Assistant.PARAM_NO_MATIERE;
                svMaterialActive.Value = "Material active";
                Values.Add(svMaterialActive);
                AssistantParameterValue svMaterial1 = new AssistantParameterValue();
                svMaterial1.Type = TSP.Assistant.PARAM_NO_MATIERE;
                svMaterial1.Value = "Material 1";
                Values.Add(svMaterial1);
                // The list offers two entries in this order, "Material active" then "Material 1",
                // and replaces whatever Values held before.
                _ActiveMaterial.Values = Values;
            }
        }

        /// <summary>
        /// Actualisation de l'item de la liste déroulante des numéros de programme d'origine
        /// </summary>
        protected void SetOriginProgramNumber()
        {
            // Same lookup-and-replace pattern as SetActiveMaterial, keyed on the origin program
            // number parameter. A missing parameter means no change.
            AssistantParameter _OriginProgramNumber = AssistantParameters.FirstOrDefault(c => IsParameter(c, TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE));

            if (_OriginProgramNumber != null)
            {
                var Values = new System.Collections.Generic.List<AssistantParameterValue>();
                AssistantParameterValue svMaterialActive = new AssistantParameterValue();
                svMaterialActive.Type = TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE;
                svMaterialActive.Value = "Material active";
                Values.Add(svMaterialActive);
                AssistantParameterValue svMaterial1 = new AssistantParameterValue();
                svMaterial1.Type = TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE;
                svMaterial1.Value = "Material 1";
                Values.Add(svMaterial1);
                AssistantParameterValue svMaterial2 = new AssistantParameterValue();
                svMaterial2.Type = TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE;
                svMaterial2.Value = "Material 2";
                Values.Add(svMaterial2);
                AssistantParameterValue svMaterial3 = new AssistantParameterValue();
                svMaterial3.Type = TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE;
                svMaterial3.Value = "Material 3";
                Values.Add(svMaterial3);
                AssistantParameterValue svMaterial4 = new AssistantParameterValue();
                svMaterial4.Type = TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE;
                svMaterial4.Value = "Material 4";
                Values.Add(svMaterial4);
                AssistantParameterValue svMaterial5 = new AssistantParameterValue();
                svMaterial5.Type = TSP.Assistant.PARAM_NO_PROGRAMME_ORIGINE;
                svMaterial5.Value = "Material 5";
                Values.Add(svMaterial5);
                // Six entries result, in insertion order: "Material active", then "Material 1"
                // through "Material 5", each typed with PARAM_NO_PROGRAMME_ORIGINE.
                _OriginProgramNumber.Values = Values;
            }
        }

    }
}
