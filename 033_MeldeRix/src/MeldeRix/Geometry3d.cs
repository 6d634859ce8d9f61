/*
 * Declares an empty abstract base type; Line3d derives from it.
 */
namespace MeldeRix
{
    public abstract class Geometry3d
    {
        public Geometry3d()
        {
        }
    }
}
