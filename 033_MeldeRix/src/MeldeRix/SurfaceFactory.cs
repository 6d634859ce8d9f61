/*
 * An instantiable class with only an empty public constructor.
 */
namespace MeldeRix
{
    public class SurfaceFactory
    {
        public SurfaceFactory()
        {
        }
    }
}
