namespace Obnotec.DNCLib.Part.Data
{
    // The tool print's names for a geometry's diameter and description.
    public partial class Geometry
    {
        /// <summary>Diameter of the geometry: twice its <see cref="Radius"/>.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Diameter => 2 * Radius;

        /// <summary>Text describing the geometry (<see cref="Comment"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Description => Comment;
    }
}
