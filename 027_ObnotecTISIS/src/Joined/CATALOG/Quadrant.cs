namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// The tool nose quadrants the tools view offers for a geometry (ToolsMainView.Quadrants, read
    /// as the geometry's Quadrant number): I to X are the numbers 1 to 10.
    /// </summary>
    public enum Quadrant
    {
        I = 1,
        II,
        III,
        IV,
        V,
        VI,
        VII,
        VIII,
        IX,
        X
    }
}
