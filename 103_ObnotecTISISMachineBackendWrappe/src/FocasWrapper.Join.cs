namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    /// <summary>
    ///     FocasWrapper and FocasWrapperObnotec stand for the same FOCAS access: callers reach the
    ///     declarations of either through the FocasWrapper name.
    /// </summary>
    public partial class FocasWrapper : FocasWrapperObnotec
    {
    }
}
