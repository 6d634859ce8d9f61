using System;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The edit state the main program's gantt drives while it moves operations between channels:
    /// refresh batches, suspension and the modified mark with the editor's view state.
    /// </summary>
    public partial class ProgramChannel
    {
        private ProgramChannelState m_State;

        [XmlIgnore]
        public ProgramChannelState State
        {
            get { return m_State ?? (m_State = new ProgramChannelState(this)); }
        }

        internal void MarkStateModified()
        {
            MarkAsModified("State");
        }
    }

    /// <summary>
    /// Refresh and suspension levels of a channel's edit, and whether (with which view state) it was
    /// modified. <see cref="Refreshed"/> is raised when the last open refresh ends while nothing
    /// suspends the channel.
    /// </summary>
    public class ProgramChannelState
    {
        private readonly ProgramChannel m_Channel;
        private int m_RefreshLevel;
        private int m_SuspendLevel;

        public ProgramChannelState(ProgramChannel _Channel)
        {
            m_Channel = _Channel;
        }

        public event EventHandler Refreshed;

        public bool IsRefreshing
        {
            get { return m_RefreshLevel > 0; }
        }

        public bool IsSuspended
        {
            get { return m_SuspendLevel > 0; }
        }

        public bool IsModified { get; private set; }

        /// <summary>The editor view state given with the last <see cref="SetModified"/>.</summary>
        public object ViewState { get; private set; }

        public void BeginRefresh()
        {
            m_RefreshLevel++;
        }

        public void EndRefresh()
        {
            if (m_RefreshLevel > 0)
            {
                m_RefreshLevel--;
            }
            if (m_RefreshLevel == 0 && !IsSuspended)
            {
                Refreshed?.Invoke(m_Channel, EventArgs.Empty);
            }
        }

        public void Suspend()
        {
            m_SuspendLevel++;
        }

        public void Resume()
        {
            if (m_SuspendLevel > 0)
            {
                m_SuspendLevel--;
            }
        }

        /// <summary>Marks the channel modified and keeps the editor's view state to restore.</summary>
        public void SetModified(object _ViewState)
        {
            ViewState = _ViewState;
            IsModified = true;
            m_Channel.MarkStateModified();
        }
    }
}
