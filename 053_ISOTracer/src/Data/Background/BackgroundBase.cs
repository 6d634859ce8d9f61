/*
 * Abstract base for drawable backgrounds: the data contract writes only Name, LocalPath is kept
 * out of serialized output, and each subclass supplies Draw.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Controls;
using ISOTracer.Drawing;

namespace ISOTracer.Data.Background
{
    [Serializable]
    [DataContract(Name = "Background")]
    public abstract class BackgroundBase : IDrawable
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }
        [IgnoreDataMember]
        public string LocalPath { get; set; }
        public abstract void Draw(Drawing.Components.DrawingComponent _DrawingComponent);
    }
}
