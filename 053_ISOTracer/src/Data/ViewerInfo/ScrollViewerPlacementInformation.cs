/*
 * A serializable record of a scroll viewer's state: vertical and horizontal scroll offsets and a
 * zoom factor, each stored under a fixed data-member name.
 */
using System;
using System.Runtime.Serialization;

namespace ISOTracer.Data.ViewerInfo
{
    /// <summary>
    /// It is listed as a KnownType on the base class, so it can be serialized wherever the base
    /// type is declared.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ScrollViewerPlacementInformation")]
    public class ScrollViewerPlacementInformation : ViewerPlacementInformationBase
    {
        /// <summary>
        /// Vertical scroll offset
        /// </summary>
        [DataMember(Name = "VerticalScrollOffset")]
        public double VerticalScrollOffset { get; set; }

        /// <summary>
        /// Horizontal scroll offset
        /// </summary>
        [DataMember(Name = "HorizontalScrollOffset")]
        public double HorizontalScrollOffset { get; set; }

        /// <summary>
        /// Zoom factor
        /// </summary>
        [DataMember(Name = "ZoomFactor")]
        public double ZoomFactor { get; set; }
    }
}
