namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>The three coordinate axes.</summary>
    public enum Axis
    {
        X,
        Y,
        Z,
    }
}
