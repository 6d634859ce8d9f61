using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private bool m_IsGenerating;

        /// <summary>The corrector numbers met on each axis, kept until the program's correctors are set from them.</summary>
        private readonly Dictionary<Axis, List<CorrectorNumberInformation>> _CorrectorsHistory = new Dictionary<Axis, List<CorrectorNumberInformation>>();

        /// <summary>True while the document's programs are being generated.</summary>
        public bool IsGenerating
        {
            get { return m_IsGenerating; }
            set
            {
                if (m_IsGenerating == value)
                    return;
                m_IsGenerating = value;
                OnPropertyChanged(nameof(IsGenerating));
            }
        }
    }
}
