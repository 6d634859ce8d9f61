/*
 * Enums for the kind of document being compared and for which parameter set is meant.
 */
using Obnotec.DNCLib.Paths;
using Obnotec.TISISDiff.Helpers;
namespace Obnotec.TISISDiff.Parameters
{
    public enum EnumTypeDocument
    {
        None = 0,
        Program = 1,
        Article = 2,
        CAMProgram = 3,
        Optimove = 4,
    }

    public enum EnumTypeParameters : int
    {
        Compare = 0,
        CultureInfo = 1,
        Unknown = 2,
    }
}
