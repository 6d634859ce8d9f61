namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>
    /// Handler given the program to edit.
    /// </summary>
    public delegate void EditProgramHandler(Obnotec.DNCLib.Part.Data.Program _Program);

    public enum EnumSuccessionGraphMode
    {
        EditionMode = 0,
        ProductionMode = 1,
        PrintMode = 2,
    }

    /// <summary>
    /// Parameterless callback that carries no arguments.
    /// </summary>
    public delegate void RequireFullAnalysisHandler();
}
