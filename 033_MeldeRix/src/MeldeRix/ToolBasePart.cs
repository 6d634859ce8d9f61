/*
 * Each tool part subclass stores a SolidDefinition and must fill in a native part definition, and
 * ToolPartList collects the parts as an ordinary List.
 */
namespace MeldeRix
{
    using Native;
    using System.Collections.Generic;
    using System.Reflection;

    public abstract class ToolBasePart
    {
        /// <summary>
        /// Each subclass supplies this; it takes a native definition pointer and returns one.
        /// </summary>
        internal abstract unsafe NativePartDefinition* GetPartDefinition(NativePartDefinition* definition);
        protected SolidDefinition solid;

        public SolidDefinition Solid => solid;
        public ToolBasePart(SolidDefinition solid)
        {
            this.solid = solid;
        }
    }

    [DefaultMember("Item")]
    public class ToolPartList : List<ToolBasePart>
    {
        /// <summary>
        /// Copies the parts in the collection's enumeration order.
        /// </summary>
        public ToolPartList(IEnumerable<ToolBasePart> collection)
        {
            AddRange(collection);
        }

        public ToolPartList()
        {
        }

    }
}
