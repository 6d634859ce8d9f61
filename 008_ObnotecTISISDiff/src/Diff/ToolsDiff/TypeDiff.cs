namespace Obnotec.TISISDiff.Diff.ToolsDiff
{
    /// <summary>
    /// Directions of TabToolArticle.Copy and CompareItem.Copy: 0 copies the left item over the
    /// right one, 1 the right item over the left one.
    /// </summary>
    public static class TypeDiff
    {
        public const int LeftToRight = 0;
        public const int RightToLeft = 1;
    }
}
