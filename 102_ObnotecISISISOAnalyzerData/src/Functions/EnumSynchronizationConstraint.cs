/*
 * Synchronization constraint an IFunction reports; None, first and zero, is the default.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public enum EnumSynchronizationConstraint
    {
        None,
        Before,
        After,
        Both,
        NoWait
    }
}
