/*
 * Declares a tool synchronizer with two duplicate flags and a settable EnumToolSynchronizerState.
 */
using Obnotec.TISIS.Controls.ImportCatalog.Enums;

namespace Obnotec.TISIS.Controls.ImportCatalog.Data
{
    public interface IToolSynchronizer
    {
        bool ActualToolIsDuplicated { get; set; }

        bool NewToolIsDuplicated { get; set; }

        EnumToolSynchronizerState ModifyingActual { get; set; }
    }
}
