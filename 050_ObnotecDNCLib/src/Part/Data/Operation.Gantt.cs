using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The names the main program's gantt, popup and print code use for the operation's title,
    /// channel, ISO code and end time.
    /// </summary>
    public partial class Operation
    {
        /// <summary>The operation's number in its channel (1 for the first operation), 0 when it has no channel.</summary>
        public Int32 Number
        {
            get { return ProgramChannel == null ? 0 : ProgramChannel.Operations.IndexOf(this) + 1; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public String Name
        {
            get { return Title; }
            set { Title = value; }
        }

        public ProgramChannel Channel
        {
            get { return ProgramChannel; }
        }

        public String Code
        {
            get { return ISOCode; }
        }

        public String Content
        {
            get { return ISOCode; }
        }

        public Double End
        {
            get { return EndTime; }
        }

        /// <summary>The gantt's name for the operation's <see cref="Column"/>.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Int32 GanttColumn
        {
            get { return Column; }
            set { Column = value; }
        }
        /// <summary>First offset of the operation in the text (<see cref="StartOffset"/>).</summary>
        public Int32 OffsetBegin
        {
            get { return StartOffset; }
        }

        /// <summary>Last offset of the operation in the text (<see cref="EndOffset"/>).</summary>
        public Int32 OffsetEnd
        {
            get { return EndOffset; }
        }

        /// <summary>Offset where the operation's text starts (<see cref="StartOffset"/>).</summary>
        public Int32 TextPosition
        {
            get { return StartOffset; }
        }

        /// <summary>Offset where the operation's last line ends (<see cref="EndOffset"/>).</summary>
        public Int32 LineEndOffset
        {
            get { return EndOffset; }
        }

        /// <summary>The operation's ISO text (<see cref="ISOCode"/>).</summary>
        public String Text
        {
            get { return ISOCode; }
        }

        /// <summary>Index of the synchronized step holding the operation (<see cref="SynchronizedStepIndex"/>).</summary>
        public Int32 StepIndex
        {
            get { return SynchronizedStepIndex; }
        }

        /// <summary>Number of the synchronized step holding the operation (<see cref="SynchronizedStepIndex"/>).</summary>
        public Int32 StepNumber
        {
            get { return SynchronizedStepIndex; }
        }

        /// <summary>The operation's duration rounded to a whole number, as the gantt's flag positions add it up.</summary>
        public Int32 WorkingTime
        {
            get { return (Int32)Math.Round(Duration); }
        }
    }
}
