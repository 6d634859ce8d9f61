namespace Obnotec.TISIS
{
    // The block commands' switch the gantt's operation edit dialog drives: they are enabled only
    // while the dialog's ISO editor has the focus.
    public partial class MainViewModel
    {
        private bool m_AreBlocksEnabled;

        public bool AreBlocksEnabled
        {
            get { return m_AreBlocksEnabled; }
            private set
            {
                if (m_AreBlocksEnabled != value)
                {
                    m_AreBlocksEnabled = value;
                    OnPropertyChanged(nameof(AreBlocksEnabled));
                }
            }
        }

        public void SetBlocksEnabled(bool EnableBlocks)
        {
            AreBlocksEnabled = EnableBlocks;
        }
    }
}
