// The operation edit dialog (027) starts its drawing channel as a copy of the
// editor's machine channel, then adds the active axes to the copy without touching the original.
using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public partial class Channel
    {
        /// <summary>
        /// Takes every value of <paramref name="_Source"/>; the axis, spindle and position collections are
        /// copied into new collections (their items are shared), so adding to this channel leaves the source as it is.
        /// </summary>
        public void CopyFrom(Channel _Source)
        {
            Name = _Source.Name;
            LastSpindleNumber = _Source.LastSpindleNumber;
            ChannelNumber = _Source.ChannelNumber;
            NotUsedChannel = _Source.NotUsedChannel;
            Axes = _Source.Axes == null ? null : new Dictionary<string, Axis>(_Source.Axes);
            Spindles = _Source.Spindles == null ? null : new Dictionary<string, Spindle>(_Source.Spindles);
            MaterialSpindleName = _Source.MaterialSpindleName;
            MaterialSpindle = _Source.MaterialSpindle;
            Positions = _Source.Positions == null ? null : new List<PositionCalculator>(_Source.Positions);
            ToolsReferencePoint = _Source.ToolsReferencePoint;
            SpindleReference = _Source.SpindleReference;
            Course = _Source.Course;
            LockElements = _Source.LockElements == null ? null : new List<MachineActions.LockElement>(_Source.LockElements);
        }
    }
}
