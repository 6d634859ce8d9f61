/*
 * Anything that can be returned to its initial state through Reset.
 */
namespace ISOTracer.Steps
{
    public interface IResettable
    {
        void Reset();
    }
}
