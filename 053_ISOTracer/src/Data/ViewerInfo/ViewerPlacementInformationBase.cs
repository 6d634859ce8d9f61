/*
 * An empty abstract contract root whose KnownType attributes let serializers handle both placement
 * subclasses through the base type.
 */
using System;
using System.Runtime.Serialization;

namespace ISOTracer.Data.ViewerInfo
{
    [Serializable]
    [DataContract(Name = "ViewerPlacementInformation")]
    [KnownType(typeof(ImageViewerPlacementInformation))]
    [KnownType(typeof(ScrollViewerPlacementInformation))]
    public abstract class ViewerPlacementInformationBase
    {
    }
}
