/*
 * Pairs a left and a right item for comparison. Subclasses set IsError from Initialize when either
 * item fails or the two do not match.
 */
namespace Obnotec.TISISDiff.Parameters.CompareParameter
{

    public abstract class CompareParameterBase
    {
        public CompareItemParameter LeftItem { set; get; }
        public CompareItemParameter RightItem { set; get; }
        public bool IsError { set; get; }

        protected abstract void Initialize();
    }
}
