using System.ComponentModel;

namespace Obnotec.TISIS.Document.ViewModel
{
    /// <summary>
    /// State of the edition view over one document (its project): the cycle and overall times and
    /// the spindle/robot indexes the last time computation found.
    /// </summary>
    public class EditionViewModel : INotifyPropertyChanged
    {
        private double cycleTime;
        private double overallTime;
        private int spindleIndex;
        private int robotIndex;

        public EditionViewModel(ProgramDocumentBase _Project)
        {
            Project = _Project;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The document the view edits.</summary>
        public ProgramDocumentBase Project { get; private set; }

        public double CycleTime
        {
            get { return cycleTime; }
            set { cycleTime = value; NotifyPropertyChanged(nameof(CycleTime)); }
        }

        public double OverallTime
        {
            get { return overallTime; }
            set { overallTime = value; NotifyPropertyChanged(nameof(OverallTime)); }
        }

        public int SpindleIndex
        {
            get { return spindleIndex; }
            set { spindleIndex = value; NotifyPropertyChanged(nameof(SpindleIndex)); }
        }

        public int RobotIndex
        {
            get { return robotIndex; }
            set { robotIndex = value; NotifyPropertyChanged(nameof(RobotIndex)); }
        }

        private void NotifyPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }

    /// <summary>Spindle and robot indexes of the part, as the time computation found them.</summary>
    public class EditionPartSettings
    {
        public int SpindleIndex { get; set; }

        public int RobotIndex { get; set; }
    }
}

namespace Obnotec.TISIS.Document
{
    using Obnotec.TISIS.Document.ViewModel;

    public abstract partial class ProgramDocumentBase
    {
        private EditionPartSettings m_PartSettings;

        /// <summary>Spindle and robot indexes of the part (<see cref="EditionPartSettings"/>).</summary>
        public EditionPartSettings PartSettings => m_PartSettings ?? (m_PartSettings = new EditionPartSettings());

        /// <summary>Tells the views that the named property changed.</summary>
        public void NotifyPropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Obnotec.TISIS.Document.ViewModel;

    public partial class DocumentAnalyzer
    {
        private EditionViewModel m_ViewModel;

        /// <summary>The edition view state over the analysed document.</summary>
        public EditionViewModel ViewModel => m_ViewModel ?? (m_ViewModel = new EditionViewModel(Document));
    }
}
