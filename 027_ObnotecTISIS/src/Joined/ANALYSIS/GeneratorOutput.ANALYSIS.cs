using System.Collections.ObjectModel;

namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// The errors the document generator found in its last check (program, synchronisation and
    /// analyzer errors), collected in one list.
    /// </summary>
    public static class GeneratorOutput
    {
        private static readonly ObservableCollection<ProgramingErrorBase> s_Current = new ObservableCollection<ProgramingErrorBase>();

        /// <summary>The current list of generator errors.</summary>
        public static ObservableCollection<ProgramingErrorBase> GetCurrent()
        {
            return s_Current;
        }
    }
}
