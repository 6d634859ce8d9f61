namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Sub-diameter of a geometry, written as a clause of the ISO tool line (Part.ISO writer).
    /// </summary>
    public class SubDiameter
    {
        public double Diameter { get; set; }

        public double Length { get; set; }

        public double Angle { get; set; }

        public int Digit { get; set; }
    }
}
