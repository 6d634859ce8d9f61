/*
 * Represents a numbered fixation point that owns a list of attachment points plus presetter and
 * B-axis settings, each created fresh by the constructor. Clone builds a point with the same
 * number, replaces its settings with clones of the source's and clones every attachment point, so
 * no list or settings object is shared with the source.
 */
using System;
using System.Collections.Generic;


namespace Obnotec.DNCLib.ThpArticleModel.Data
{
    public partial class ToolHolderFixationPoint : ICloneable
    {
        public ToolHolderFixationPoint() : this(0) { }

        public ToolHolderFixationPoint(int _Number = 0)
        {
            this.AttachmentPoints = new List<ToolHolderAttachmentPoint>();
            this.PresetterConfig = new PresetterConfig();
            this.Number = _Number;
            this.BAxisConfig = new BAxisConfig();
        }

        public int Number { get; set; }
        public List<ToolHolderAttachmentPoint> AttachmentPoints { get; set; }
        public PresetterConfig PresetterConfig { get; set; }
        public BAxisConfig BAxisConfig { get; set; }

        public object Clone()
        {
            var _Clone = new ToolHolderFixationPoint(this.Number);
            // PresetterConfig, BAxisConfig and AttachmentPoints must be non-null here, since their
            // public setters accept null and Clone uses all three.
            _Clone.PresetterConfig = (PresetterConfig)this.PresetterConfig.Clone();
            var _ToolHolderFixationPoint = _Clone;
            _ToolHolderFixationPoint.BAxisConfig = (BAxisConfig)this.BAxisConfig.Clone();

            foreach (ToolHolderAttachmentPoint _Attachement in this.AttachmentPoints)
            {
                _Clone.AttachmentPoints.Add((ToolHolderAttachmentPoint)_Attachement.Clone());
            }

            return _Clone;
        }
    }
}
