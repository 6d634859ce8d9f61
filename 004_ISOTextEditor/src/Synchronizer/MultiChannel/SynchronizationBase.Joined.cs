using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    /// <summary>
    /// The names MultiChannelSynchronizer and the views read a synchronization by, joined to the
    /// properties the class declares (the synchronizer's names on the left), and the error and
    /// warning lists it fills.
    /// </summary>
    public abstract partial class SynchronizationBase
    {
        private SynchronizationMessages m_Errors;
        private SynchronizationMessages m_Warnings;

        /// <summary>Document line holding the code (the declared OriginalLine).</summary>
        public DocumentLine FirstLine
        {
            get { return OriginalLine; }
            set { OriginalLine = value; }
        }

        /// <summary>Line the code is aligned to, 1-based (the declared CurrentLine).</summary>
        public int Index
        {
            get { return CurrentLine; }
            set { CurrentLine = value; }
        }

        /// <summary>Line of the code before any line was added (the declared OriginalLineNumber).</summary>
        public int Added
        {
            get { return OriginalLineNumber; }
        }

        /// <summary>Line number of the code (the declared CurrentLine).</summary>
        public int LineNumber
        {
            get { return CurrentLine; }
            set { CurrentLine = value; }
        }

        /// <summary>Code text, e.g. "M200" (the declared SynchroName).</summary>
        public string Description
        {
            get { return SynchroName; }
            set { SynchroName = value; }
        }

        /// <summary>Number read from the code (the declared SynchroNumber).</summary>
        public int ValueInParenth
        {
            get { return SynchroNumber; }
            set { SynchroNumber = value; }
        }

        /// <summary>Match of the code's regular expression (the declared RegExMatch).</summary>
        public Match Match
        {
            get { return RegExMatch; }
            set { RegExMatch = value; }
        }

        /// <summary>Group the code belongs to (the declared Group).</summary>
        public SynchronizedGroup SynchronizationGroup
        {
            get { return Group; }
            set { Group = value; }
        }

        /// <summary>Channels the code waits for (the declared SynchronizedChannels).</summary>
        public List<int> Interlocks
        {
            get { return SynchronizedChannels; }
        }

        /// <summary>Codes of other channels the code is paired with (the declared LinkedSynchronizations).</summary>
        public List<SynchronizationBase> Opposite
        {
            get { return LinkedSynchronizations; }
        }

        /// <summary>Codes linked with this one (the declared LinkedSynchronizations).</summary>
        public List<SynchronizationBase> LinkedChildren
        {
            get { return LinkedSynchronizations; }
        }

        /// <summary>Next code of the same program (the declared NextSynchronizationInChannel).</summary>
        public SynchronizationBase NextInSameBlock
        {
            get { return NextSynchronizationInChannel; }
            set { NextSynchronizationInChannel = value; }
        }

        /// <summary>Previous code of the same program (the declared PreviousSynchronizationInChannel).</summary>
        public SynchronizationBase PreviousInSameBlock
        {
            get { return PreviousSynchronizationInChannel; }
            set { PreviousSynchronizationInChannel = value; }
        }

        /// <summary>Column of the code in its line (0: the code opens the line).</summary>
        public int Position
        {
            get
            {
                if (OriginalLine == null || RegExMatch == null || OriginalLine.IsDeleted)
                    return 0;
                return RegExMatch.Index - OriginalLine.Offset;
            }
        }

        /// <summary>Marks a code already paired during one linking pass.</summary>
        public bool TemporarySwitch { get; set; }

        public SynchronizationMessages Errors
        {
            get { return m_Errors ?? (m_Errors = new SynchronizationMessages()); }
        }

        public SynchronizationMessages Warnings
        {
            get { return m_Warnings ?? (m_Warnings = new SynchronizationMessages()); }
        }

        public bool HasErrors
        {
            get { return IsInError; }
        }

        public bool HasWarnings
        {
            get { return IsInWarning; }
        }

        /// <summary>Adds an error message; Error then carries all messages added so far.</summary>
        public void AddError(string _Message)
        {
            Errors.Add(_Message);
            Error = new Exception(Errors.ToString());
        }

        /// <summary>Adds a warning message; Warning then carries all messages added so far.</summary>
        public void AddWarning(string _Message)
        {
            Warnings.Add(_Message);
            Warning = new Exception(Warnings.ToString());
        }

        /// <summary>
        /// The groups of codes that wait for each other, reached from this code through the next code
        /// of its channel and the codes it is paired with (the strongly connected parts found by
        /// SynchronizationLoopFinder).
        /// </summary>
        public List<List<SynchronizationBase>> GetBlocks()
        {
            return SynchronizationLoopFinder.Tarjan(this);
        }
    }

    /// <summary>Messages of a synchronization; its text is the messages, one a line.</summary>
    public class SynchronizationMessages : List<string>
    {
        public override string ToString()
        {
            return string.Join(Environment.NewLine, this);
        }
    }

    public partial class SwitchSynchronization
    {
        /// <summary>Channel of the switch code (the declared FirstSynchronizedChannel).</summary>
        public int SynchronizedChannel
        {
            get { return FirstSynchronizedChannel; }
            set { FirstSynchronizedChannel = value; }
        }

        /// <summary>Channel the axes are switched with (the declared SecondSynchronizedChannel).</summary>
        public int IndexOfOtherChannel
        {
            get { return SecondSynchronizedChannel; }
            set { SecondSynchronizedChannel = value; }
        }

        /// <summary>The side that calls the axes (M200) (the declared CallAxes).</summary>
        public bool IsRight
        {
            get { return CallAxes; }
            set { CallAxes = value; }
        }

        /// <summary>Sorted channel and axis tokens of the switch, equal on both sides (the declared AxesName).</summary>
        public string ChannelNames
        {
            get { return AxesName; }
            set { AxesName = value; }
        }
    }
}
