/*
 * Adds to the item state a GetPartFile call that returns the parsed part file; each subclass
 * implements its own parsing.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{

    public abstract class CompareProgramParameterBase : CompareItemParameter
    {
        protected CompareProgramParameterBase()
        {

        }

        public abstract PartFile GetPartFile();

    }
}
