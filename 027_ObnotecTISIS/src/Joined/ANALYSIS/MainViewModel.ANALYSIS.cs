// The channels of the program the user chose to interpret; the document analyzer
// (PTODocumentAnalyzer.CreateISOAnalyser) hands a copy of them to each analysis.
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly ObservableCollection<ProgramChannel> m_ChannelsToInterpret = new ObservableCollection<ProgramChannel>();

        /// <summary>Channels chosen for interpretation.</summary>
        public ObservableCollection<ProgramChannel> ChannelsToInterpret
        {
            get { return m_ChannelsToInterpret; }
        }
    }
}
