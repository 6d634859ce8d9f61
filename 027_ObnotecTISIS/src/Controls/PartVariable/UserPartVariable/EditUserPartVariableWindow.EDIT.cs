// The close the window's OK and Cancel buttons call.
namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    public partial class EditUserPartVariableWindow
    {
        /// <summary>Closes the window (its closing handler asks about unsaved changes).</summary>
        private void DualCloseBase()
        {
            Close();
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    /// <summary>The keys of the warnings the window checks its entries against (read by WarningNumbers.GetKey).</summary>
    internal static class WarningNumberKeys
    {
        internal const string OUTOFBOUND = "OUTOFBOUND";
        internal const string EXISTWARNING = "EXISTWARNING";
        internal const string EMPTYWARNING = "EMPTYWARNING";
    }
}
