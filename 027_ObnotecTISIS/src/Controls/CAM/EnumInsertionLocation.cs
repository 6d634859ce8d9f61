namespace Obnotec.TISIS.Controls.CAM
{
    /// <summary>
    /// Before is zero, so it is the default location.
    /// </summary>
    public enum EnumInsertionLocation
    {
        Before = 0,
        After = 1,
        // Named by the edition view: after the last line of the program.
        End = 2,
    }
}
