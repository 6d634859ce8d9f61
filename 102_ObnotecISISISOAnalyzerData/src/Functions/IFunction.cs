/*
 * Ties a function to its Block and CodeElement, both settable; its synchronization constraint is
 * read-only.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public interface IFunction
    {
        Block Block { get; set; }

        CodeElement CodeElement { get; set; }

        EnumSynchronizationConstraint SynchronizationConstraint { get; }
    }
}
