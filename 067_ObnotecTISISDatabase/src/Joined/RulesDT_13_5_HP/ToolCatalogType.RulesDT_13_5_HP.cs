namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The kind of a tool system's catalog as the DT_13_5_HP_ article rules read it: an HP system
    /// is the one that is always shown (ToolSystem.AlwaysVisible); any other is shown only as
    /// the rules decide.
    /// </summary>
    internal enum ToolCatalogType
    {
        Optional,
        HP
    }
}
