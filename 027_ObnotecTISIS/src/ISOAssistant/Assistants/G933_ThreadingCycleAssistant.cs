/*
 * Specialised ISO assistant for the G933 threading cycle that keeps its UI in step with parameter
 * edits. The constructor runs the base Initialize first and InitializeComponentUI second. The
 * SetParameter and RemoveParameter overrides re-run InitializeComponentUI after every base call,
 * so each edit rebuilds the UI. DisplayParameters decides whether the tool-form parameter is
 * hidden, based on the R0 parameter and the editor's current ISO format.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using TISIS.UI.Keyboard.Numeric;
using TISIS.UI.Keyboard.Common;
using TspkItem;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G933_ThreadingCycleAssistant : ISOAssistantBase
    {
        //--- CONSTRUCTOR
        public G933_ThreadingCycleAssistant(IFunction _Function,
                                                ProgramEditor _ProgramEditor,
                                                EnumUnit _Unit,
                                                EnumFeedMode _FeedMode) : base(_Function,_ProgramEditor,_Unit,_FeedMode)
        {
            Initialize(_Function, _ProgramEditor);

            InitializeComponentUI();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base call does the actual update. Its result is passed back unchanged, and the
            // UI is rebuilt whether it returned true or false.
            bool flag = base.SetParameter(_Parameter, _Value);
            InitializeComponentUI();

            return flag;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // As in SetParameter, removal is delegated to the base, then the UI is rebuilt
            // regardless of the returned flag.
            bool flag = base.RemoveParameter(_Parameter);
            InitializeComponentUI();
            return flag;
        }

        //=========================================================================
        // Méthodes privées
        //=========================================================================
        #region Méthodes privées

        /// <summary>
        /// Affichage de paramètres supplémentaire dûe à des masques générées différement
        /// en fonction du paramètre R0 : extérieur ou intérieur
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter _TypeR0Parameter = AssistantParameters.FirstOrDefault(c => IsParameter(c, TSP.Assistant.PARAM_R0_EXTERIEUR));
            AssistantParameter _ToolingFormParameter = AssistantParameters.FirstOrDefault(c => IsParameter(c, TSP.Assistant.PARAM_FORME_OUTIL));

            // The tool-form parameter is shown in one case only: R0 exists, IsExtrenalOrInternal
            // accepts it, its value type equals PARAM_EXTERIEUR, and the editor format is
            // ClassicTypo. Every other branch hides it.
            if (_TypeR0Parameter != null)
            {
                if (Obnotec.ISIS.Service.Environment.Instance.IsExtrenalOrInternal(_TypeR0Parameter))
                {
                    if (Toolkit.IsEqual(Obnotec.ISIS.Service.Environment.Instance.GetValueType_R0(_TypeR0Parameter), TSP.Assistant.PARAM_EXTERIEUR))
                    {
                        // Example: an exterior R0 with the editor in any format other than
                        // ClassicTypo makes this expression true, so the tool form stays hidden.
                        _ToolingFormParameter.IsHidden = ProgramEditorID.ClassicTypo != EditorInstance.CurrentISOFormat;
                    }
                    else
                    {
                        _ToolingFormParameter.IsHidden = true;
                    }
                }
                else
                {
                    _ToolingFormParameter.IsHidden = true;
                }
            }
            else
            {
                _ToolingFormParameter.IsHidden = true;
            }
        }
        #endregion //Méthodes privées

    }
}
