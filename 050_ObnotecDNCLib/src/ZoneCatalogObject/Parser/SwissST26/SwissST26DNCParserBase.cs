/*
 * An abstract layer over DNCParserBase that adds no members, only a protected constructor.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissST26
{
    public abstract class SwissST26DNCParserBase : DNCParserBase
    {
        protected SwissST26DNCParserBase() : base() { }
    }
}
