/*
 * Exposes its NativeStockRemainParams field to internal callers as a mw5axParams.StockRemainParams
 * pointer through Module1.mdg.
 */
namespace MeldeRix.ToolpathParameters
{
    public class StockRemainParams
    {
        internal unsafe Native.NativeStockRemainParams *instance;
        internal unsafe mw5axParams.StockRemainParams* GetMWObject()
        {
            return Module1.mdg(instance);
        }
    }
}
