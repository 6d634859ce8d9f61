/*
 * Describes one tool: its number, tool and presetter geometry along X, Y and Z, ghost channel
 * flags, rotation settings and torque axis. Both constructors end in the parameterised one. Clone
 * rebuilds a tool through that constructor, then copies the ghost channel list item by item, so
 * the copy owns its own list.
 */
using System;
using System.Collections.Generic;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
    public partial class Tool : ICloneable
    {
        public Tool() : this(0) { }

        /// <summary>
        /// Every parameter is optional and _TorqueAxis comes before _RotationRatio. RotationRatio
        /// defaults to 1.0, everything else to zero or false, and GhostChannels always starts as a
        /// new empty list.
        /// </summary>
        public Tool(int _Number = 0, double _ToolGeomX = 0, double _ToolGeomY = 0, double _ToolGeomZ = 0, double _PresetterGeomX = 0, double _PresetterGeomY = 0, double _PresetterGeomZ = 0, bool _IsRotating = false, int _TorqueAxis = 0, double _RotationRatio = 1.0)
        {
            this.Number = _Number;
            this.ToolGeomX = _ToolGeomX;
            this.ToolGeomY = _ToolGeomY;
            this.ToolGeomZ = _ToolGeomZ;
            this.PresetterGeomX = _PresetterGeomX;
            this.PresetterGeomY = _PresetterGeomY;
            this.PresetterGeomZ = _PresetterGeomZ;
            this.GhostChannels = new List<bool>();
            this.IsRotating = _IsRotating;
            this.RotationRatio = _RotationRatio;
            this.AxisTorqueManagement = _TorqueAxis;
        }

        public int Number { get; set; }
        public double ToolGeomX { get; set; }
        public double ToolGeomY { get; set; }
        public double ToolGeomZ { get; set; }
        public double PresetterGeomX { get; set; }
        public double PresetterGeomY { get; set; }
        public double PresetterGeomZ { get; set; }
        public List<bool> GhostChannels { get; set; }
        public bool IsRotating { get; set; }
        public double RotationRatio { get; set; }
        public int AxisTorqueManagement { get; set; }

        public object Clone()
        {
            var _Clone = new Tool(this.Number, this.ToolGeomX, this.ToolGeomY, this.ToolGeomZ, this.PresetterGeomX, this.PresetterGeomY, this.PresetterGeomZ, this.IsRotating, this.AxisTorqueManagement, this.RotationRatio);

            // GhostChannels must not be null here; each bool goes into the clone's own list, so
            // later edits to one list leave the other unchanged.
            foreach (var _GhostChannel in this.GhostChannels)
            {
                _Clone.GhostChannels.Add(_GhostChannel);
            }

            return _Clone;
        }
    }
}
