// The names under which the main program's gantt reads a line's times and step.
namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        public partial class LineTime
        {
            /// <summary>The step the line belongs to (<see cref="SynchroStep"/>).</summary>
            public SynchronizedStep Step
            {
                get { return SynchroStep; }
                set { SynchroStep = value; }
            }

            /// <summary>When the line starts (<see cref="StartTime"/>).</summary>
            public double TimeOfLine
            {
                get { return StartTime; }
                set { StartTime = value; }
            }

            /// <summary>When the line ends (<see cref="EndTime"/>).</summary>
            public double LineEndTime
            {
                get { return EndTime; }
                set { EndTime = value; }
            }
        }
    }
}
