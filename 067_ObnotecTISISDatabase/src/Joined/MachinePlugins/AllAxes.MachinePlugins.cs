namespace Obnotec.TISIS.Database.Const
{
    /// <summary>
    /// Names of the machine axes whose parameters a machine declares: the machines key their
    /// MachineParameters by the member name (AllAxes.C4.ToString()).
    /// </summary>
    public enum AllAxes
    {
        C4,
        C5,
        B,
        BO
    }
}
