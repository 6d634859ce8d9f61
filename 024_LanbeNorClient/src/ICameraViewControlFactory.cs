/*
 * Declares a factory that builds view controls for a Subscriber and for a MainClient.
 */
using LanbeNor.Client.SubCam;

namespace LanbeNor.Client
{
    public interface ICameraViewControlFactory
    {
        ISubscriberControl CreateSubscriberControl(Subscriber _Subscriber);
        IMainClientControl CreateMainClientControl(MainClient _MainClient);
    }
}
