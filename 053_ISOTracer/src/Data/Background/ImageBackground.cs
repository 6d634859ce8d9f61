/*
 * Background that draws its bitmap stretched over the drawing component's full width and height.
 */
using System;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media.Imaging;
using ISOTracer.Drawing.Components;
namespace ISOTracer.Data.Background
{
    [Serializable]
    [DataContract(Name = "ImageBackground")]
    public class ImageBackground : BackgroundBase
    {
        /// <summary>
        /// Not part of the data contract, so a deserialized instance has no image until one is
        /// assigned again.
        /// </summary>
        [IgnoreDataMember]
        public BitmapSource Image { get; set; }

        public override void Draw(DrawingComponent _DrawingComponent)
        {
            _DrawingComponent.DrawingContext.DrawImage(this.Image, new Rect(0, 0, _DrawingComponent.Width, _DrawingComponent.Height));
        }
    }
}
