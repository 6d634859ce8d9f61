namespace Obnotec.DNCLib.Common
{
    /// <summary>
    /// Constants shared by the XML data classes. Written from its callers (the Geometry setters,
    /// which record a change only when the new value differs by more than EPSILON); the tolerance
    /// is the one DefaultGeometry uses for the same check.
    /// </summary>
    public static class XmlConstants
    {
        public const double EPSILON = 0.0005;
    }
}
