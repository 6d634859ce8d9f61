// Entry points through which the element assistants' set-up holders (Singletons) fill the option lists.
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract partial class VariableInitializationElementAssistant
    {
        internal void FillGuideBushTypeParameter()
        {
            SetGuideBushTypeParameter();
        }

        internal void FillBarLoaderTypeParameter()
        {
            SetBarLoaderTypeParameter();
        }

        internal void FillExtratorType()
        {
            SetExtratorType();
        }
    }
}
