// The three set-up steps the element assistants' constructors run after the base constructor:
// the choice lists (InitAssistantParameters, each assistant's own Set* steps), the template (the parameters
// in their order, Index) and the step list (the values programmed for the function read into the parameters).
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>Puts the parameters in their order (Index).</summary>
        protected void InitAssistantTemplate()
        {
            Parameters = new System.Collections.ObjectModel.ObservableCollection<AssistantParameter>(System.Linq.Enumerable.OrderBy(Parameters, p => p.Index));
        }

        /// <summary>Reads the values programmed for the function into the parameters.</summary>
        protected void InitAssistantStepsList(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract partial class VariableInitializationElementAssistant
    {
        /// <summary>Fills the choice lists of the element (the machine's overrides of the Set* steps).</summary>
        protected void InitAssistantParameters()
        {
            SetGuideBushTypeParameter();
            SetBarLoaderTypeParameter();
            SetExtratorType();
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10
{
    public partial class VariableIntializationIntergratedBarLoaderAssistant
    {
        /// <summary>Fills the choice lists of the test cutting and the beta axis test.</summary>
        protected void InitAssistantParameters()
        {
            SetTestCutting();
            SetTestBetaAxis();
        }
    }
}
