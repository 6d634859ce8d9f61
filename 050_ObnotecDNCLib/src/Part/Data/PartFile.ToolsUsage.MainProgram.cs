// The tools the part's programs use, as the main program's document analyzer
// records them after an ISO analysis (PartFile.ToolsUsage.BeginUpdate, the document's AddUsedTools for
// each interpretation, then EndUpdate). Kept in memory only.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartFile
    {
        private PartToolsUsage m_ToolsUsage;

        /// <summary>The tools used by the part's programs (filled by the ISO analysis).</summary>
        [XmlIgnore]
        public PartToolsUsage ToolsUsage
        {
            get { return m_ToolsUsage ?? (m_ToolsUsage = new PartToolsUsage()); }
        }
    }

    /// <summary>
    /// The tools (tool number and geometry) the programs of a part use. Between <see cref="BeginUpdate"/>
    /// and <see cref="EndUpdate"/> the changes are gathered and <see cref="Changed"/> is raised once at the end.
    /// </summary>
    public class PartToolsUsage
    {
        private readonly List<Tuple<int, int>> m_Tools = new List<Tuple<int, int>>();
        private int m_UpdateLevel;
        private bool m_HasPendingChange;

        /// <summary>Raised when the used tools changed (after the last <see cref="EndUpdate"/> of an update).</summary>
        public event EventHandler Changed;

        /// <summary>The used tools: tool number (Item1) and geometry (Item2).</summary>
        public IReadOnlyList<Tuple<int, int>> Tools
        {
            get { return m_Tools; }
        }

        /// <summary>True while an update runs.</summary>
        public bool IsUpdating
        {
            get { return m_UpdateLevel > 0; }
        }

        /// <summary>Starts an update: changes are notified once, at its end.</summary>
        public void BeginUpdate()
        {
            m_UpdateLevel++;
        }

        /// <summary>Ends an update; the last end notifies the changes made during it.</summary>
        public void EndUpdate()
        {
            if (m_UpdateLevel > 0)
            {
                m_UpdateLevel--;
            }
            if (m_UpdateLevel == 0 && m_HasPendingChange)
            {
                m_HasPendingChange = false;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Records a used tool; a tool already recorded with the same geometry is not added twice.</summary>
        public void Add(int _ToolNumber, int _Geometry)
        {
            Tuple<int, int> tool = Tuple.Create(_ToolNumber, _Geometry);
            if (m_Tools.Contains(tool))
            {
                return;
            }
            m_Tools.Add(tool);
            NotifyChange();
        }

        /// <summary>True when the tool number is recorded (with any geometry).</summary>
        public bool Contains(int _ToolNumber)
        {
            return m_Tools.Exists(_Tool => _Tool.Item1 == _ToolNumber);
        }

        private void NotifyChange()
        {
            if (IsUpdating)
            {
                m_HasPendingChange = true;
            }
            else
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
