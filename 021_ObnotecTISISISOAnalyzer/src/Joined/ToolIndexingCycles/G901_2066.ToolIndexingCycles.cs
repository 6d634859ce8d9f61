// Steps of the G901 2066 indexing sequence the machine variants of the tool-indexing cycle (G903_*_ToolIndexing)
// compare their step against.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Steps of the G901 2066 indexing sequence: values no caller shows.</summary>
    internal static class G901_2066
    {
        internal static int IndexingG901_2066_STEP_1 { get { throw G903_BASE_ToolIndexing.Hidden(nameof(IndexingG901_2066_STEP_1)); } }
        internal static int IndexingG901_2066_STEP_2 { get { throw G903_BASE_ToolIndexing.Hidden(nameof(IndexingG901_2066_STEP_2)); } }
        internal static int IndexingG901_2066_STEP_3 { get { throw G903_BASE_ToolIndexing.Hidden(nameof(IndexingG901_2066_STEP_3)); } }
        internal static int IndexingG901_2066_STEP_4 { get { throw G903_BASE_ToolIndexing.Hidden(nameof(IndexingG901_2066_STEP_4)); } }
    }
}
