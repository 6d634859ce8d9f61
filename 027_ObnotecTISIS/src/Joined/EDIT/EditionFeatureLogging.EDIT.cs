// The edition menu bar logs a click on an editing feature that is not active
// for this installation. The feature gate, the list of active features, the click logger
// (joined to 015's FeaturesTracking) and the logged feature names stand nowhere else.
// The active features come from the licence: this build holds no licence, so no feature
// passes the gate (FeatureManagement.CurrentFeatures stays empty).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>Tells whether a feature is among the activated ones.</summary>
    internal static class FeatureActivationManager
    {
        public static bool IsFeatureActive(IEnumerable<EnumApplicationOption> _ActiveFeatures, EnumApplicationOption _Feature)
        {
            return _ActiveFeatures != null && _ActiveFeatures.Contains(_Feature);
        }
    }

    /// <summary>The features activated by the licence of this installation.</summary>
    internal static class FeatureManagement
    {
        private static readonly List<EnumApplicationOption> s_CurrentFeatures = new List<EnumApplicationOption>();

        public static IList<EnumApplicationOption> CurrentFeatures => s_CurrentFeatures;
    }

    /// <summary>Logs feature clicks through the features tracking (015).</summary>
    internal static class FeaturesLogsManager
    {
        public static bool LogEditionClick(string _Project, string _Version, DateTime _Date, string _Feature, string _Client, string _Hardware, int _Option)
        {
            return FeaturesTracking.InstanceOf.TrackFeature(_Project, _Version, _Feature, _Client, _Hardware);
        }
    }

    /// <summary>Names of the edition buttons, as logged.</summary>
    internal static class EditionClickFeatureLogger
    {
        public const string ButtonCopyName = "ButtonCopy";
        public const string ButtonCutName = "ButtonCut";
        public const string ButtonPasteName = "ButtonPaste";
        public const string ButtonRenumberingName = "ButtonRenumbering";
        public const string ButtonCommentName = "ButtonComment";
        public const string ButtonUncommentName = "ButtonUncomment";
        public const string ButtonSavingName = "ButtonSaving";
        public const string ButtonSavingMachineGeometryName = "ButtonSavingMachineGeometry";
        public const string ButtonTableGenerationName = "ButtonTableGeneration";
        public const string ButtonDrillModificationName = "ButtonDrillModification";
        public const string ButtonIsoTracerName = "ButtonIsoTracer";
    }

    public partial class EditionMenuBar
    {
        /// <summary>
        /// The logged version (key: the program's version) and project (value: the edited
        /// document's file name).
        /// </summary>
        private KeyValuePair<string, string> CurrentPTOProgram =>
            new KeyValuePair<string, string>(Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? string.Empty,
                                             EditionMainView?.Document?.FileName ?? string.Empty);
    }
}
