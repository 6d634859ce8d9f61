using System.Drawing;

namespace MeldeRix
{
    /// <summary>
    /// How the viewer background blends from the start to the end colour.
    /// </summary>
    public enum ColorGradientType
    {
        Linear,
        Diagonal,
        Spherical,
        Pyramidal,
        Vertical,
    }

    /// <summary>
    /// Background colour gradient of the viewer: a type and the two colours it blends.
    /// </summary>
    public class ColorGradient
    {
        public ColorGradient(ColorGradientType gradientType, Color startColor, Color endColor)
        {
            GradientType = gradientType;
            StartColor = startColor;
            EndColor = endColor;
        }

        public ColorGradientType GradientType { get; set; }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }
    }
}
