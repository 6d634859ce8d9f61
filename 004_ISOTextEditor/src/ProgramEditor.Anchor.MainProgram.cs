using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ISOTextEditor
{
    // What the main program's gantt keeps per editor: the anchor it places
    // beside the editor at the reticle's line, and when its text was last changed by a move.
    public partial class ProgramEditor
    {
        /// <summary>The synchronization anchor shown beside the editor (null: none).</summary>
        public SynchronizationAnchor SynchronizationAnchor { get; set; }

        /// <summary>When the editor's text was last changed by a move of an operation.</summary>
        public DateTime LastModification { get; set; }
    }

    /// <summary>
    /// The marker beside an editor that shows where the gantt's reticle stands in the text: its
    /// height, the length of the track it moves along, its highest position and its position.
    /// </summary>
    public class SynchronizationAnchor : INotifyPropertyChanged
    {
        private double m_Height;
        private double m_TrackLength;
        private double m_MaximumPosition;
        private double m_Position;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Height
        {
            get { return m_Height; }
            set { m_Height = value; OnPropertyChanged(); }
        }

        public double TrackLength
        {
            get { return m_TrackLength; }
            set { m_TrackLength = value; OnPropertyChanged(); }
        }

        public double MaximumPosition
        {
            get { return m_MaximumPosition; }
            set { m_MaximumPosition = value; OnPropertyChanged(); }
        }

        public double Position
        {
            get { return m_Position; }
            set { m_Position = value; OnPropertyChanged(); }
        }

        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
