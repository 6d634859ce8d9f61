// The feature check the document commands make before offering Undo
// (FeaturesManager.Get.IsAnyFeatureActive(FeaturesCommon.UNDO_REDO)): the features are the
// application options the user's rights grant (RightManager); undo/redo of program edits
// belongs to the program edition option.
using System.Linq;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document.DocumentCommands
{
    internal static class FeaturesCommon
    {
        public const EnumApplicationOption UNDO_REDO = EnumApplicationOption.PROGRAM_EDITION_ENABLED;
    }

    internal sealed class FeaturesManager
    {
        private static readonly FeaturesManager s_Instance = new FeaturesManager();

        public static FeaturesManager Get
        {
            get { return s_Instance; }
        }

        /// <summary>True when the rights grant at least one of the options.</summary>
        public bool IsAnyFeatureActive(params EnumApplicationOption[] _Features)
        {
            return _Features.Any(RightManager.GetApplicationOption);
        }
    }
}
