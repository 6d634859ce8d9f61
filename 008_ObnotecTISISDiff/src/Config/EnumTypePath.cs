/*
 * Categories used to tag configured paths: machine, support and languages.
 */
namespace Obnotec.TISISDiff.Config
{
    public enum EnumTypePath : int
    {
        Machine = 0,
        Support = 1,
        Languages = 2
    }
}
