using System;

namespace Obnotec.DNCLib.Part.Data
{
    // The main program's document analyzers read and set an operation's
    // error flag, start, duration and name under these names.
    public partial class Operation
    {
        /// <summary>The declared IsInError.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean HasError
        {
            get { return IsInError; }
            set { IsInError = value; }
        }

        /// <summary>The declared StartTime.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Double Start
        {
            get { return StartTime; }
            set { StartTime = value; }
        }

        /// <summary>The declared Duration.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Double OperationTime
        {
            get { return Duration; }
            set { Duration = value; }
        }

        /// <summary>Index of the synchronized step the operation lies in.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Int32 SynchronizedStepIndex { get; set; }

        /// <summary>The declared SynchronizedStepIndex.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Int32 SyncStepIndex
        {
            get { return SynchronizedStepIndex; }
            set { SynchronizedStepIndex = value; }
        }

        /// <summary>The declared Title.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public String OperationName
        {
            get { return Title; }
            set { Title = value; }
        }
    }
}
