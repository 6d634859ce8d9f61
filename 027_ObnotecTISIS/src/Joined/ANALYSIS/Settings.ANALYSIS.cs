// The document analyzer (DocumentAnalyzer.AnalysisContext) applies the extended options to an
// analysis when the settings name any.

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The extended option manager while it has options activated, else null.</summary>
        public global::TISIS.ExtendedOption.OptionManager ExtendedOption
        {
            get { return global::TISIS.ExtendedOption.OptionManager.InstanceOf.OptionFile.Options.Count > 0 ? global::TISIS.ExtendedOption.OptionManager.InstanceOf : null; }
        }
    }
}
