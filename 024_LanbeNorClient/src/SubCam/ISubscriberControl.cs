/*
 * A subscriber control combines IPublishing and IDisposable with operations that change the
 * current image and filter.
 */
using System;
using LanbeNor.CameraIService;

namespace LanbeNor.Client.SubCam
{
    public interface ISubscriberControl : IPublishing, IDisposable
    {
        void ChangeCurrentImage();
        void ChangeFilter();
    }
}
