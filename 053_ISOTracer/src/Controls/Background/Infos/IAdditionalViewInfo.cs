/*
 * Contract for extra viewer data, tagged with the background type it describes.
 */
using ISOTracer.Data.Background;

namespace ISOTracer.Controls.Background.Infos
{
    public interface IAdditionalViewInfo
    {
        EnumBackgroundType BackgroundType { get; }
    }
}
