using System;
using System.Runtime.Serialization;

namespace ISOTracer.Data.ViewerInfo
{
    /// <summary>
    /// Image view placement saved with the project: scale and offset on each axis.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ImageViewerPlacementInformation")]
    public class ImageViewerPlacementInformation : ViewerPlacementInformationBase
    {
        /// <summary>
        /// Scale X
        /// </summary>
        [DataMember(Name = "ScaleX")]
        public double ScaleX { get; set; }

        /// <summary>
        /// Scale Y
        /// </summary>
        [DataMember(Name = "ScaleY")]
        public double ScaleY { get; set; }

        /// <summary>
        /// Offset X
        /// </summary>
        [DataMember(Name = "OffsetX")]
        public double OffsetX { get; set; }

        /// <summary>
        /// Offset Y
        /// </summary>
        [DataMember(Name = "OffsetY")]
        public double OffsetY { get; set; }
    }
}
