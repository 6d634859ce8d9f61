// What the document analyzer and generator ask of a program view model: the
// informations a compile of the program is called with (its generation result) and, after an analysis
// with errors, the refresh of its time infos (TimeCacheUpdater; the machining caches only when the
// analysis runs for the execution time).
using Obnotec.TISIS.Document.DocumentFeatures;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        /// <summary>The generation result the compile of the program starts from (<see cref="GeneratorResult"/>).</summary>
        public GeneratorResult CallerInformations
        {
            get { return GeneratorResult; }
        }

        /// <summary>Rebuilds the program's infos from its time caches (<see cref="TimeCacheUpdater.UpdateInfosByTimeCaches"/>).</summary>
        public void LaunchISOAnalyze(bool _IsExecutionTimeAnalyzing)
        {
            TimeCacheUpdater.UpdateInfosByTimeCaches(this, _IsExecutionTimeAnalyzing);
        }
    }
}
