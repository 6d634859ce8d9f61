// Names of the parts and visual states of the calculation loading flyout's template
// (GetTemplateChild / VisualStateManager): each part is named as the member that reads it.
namespace Obnotec.TISIS.Controls.Loading
{
    internal static class CalculationLoadingResources
    {
        internal const string PART_RealRoot = "PART_RealRoot";
        internal const string ShowStoryboard = "ShowStoryboard";
        internal const string LeftOpenAnimation = "LeftOpenAnimation";
        internal const string RightOpenAnimation = "RightOpenAnimation";
        internal const string TopOpenAnimation = "TopOpenAnimation";
        internal const string HideTopMarginAnimation = "HideTopMarginAnimation";
        internal const string StartedStateName = "Started";
        internal const string HideStateName = "Hide";
    }
}
