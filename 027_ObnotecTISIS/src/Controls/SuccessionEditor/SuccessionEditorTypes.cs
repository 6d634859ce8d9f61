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
        Edition = EditionMode,
        // The graph builders' names: building/editing the graph is the edition mode, viewing and
        // executing it the production mode, the collection view the print mode.
        Edit = EditionMode,
        Buidling = EditionMode,
        Viewing = ProductionMode,
        Execution = ProductionMode,
        CollectionViewer = PrintMode,
    }

    /// <summary>
    /// Parameterless callback that carries no arguments.
    /// </summary>
    public delegate void RequireFullAnalysisHandler();
}
