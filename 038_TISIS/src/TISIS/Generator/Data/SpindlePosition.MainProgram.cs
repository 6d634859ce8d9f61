// The main program's speed test (027 DocumentAnalyzer.TestLimitUsedSpeedMaximal,
// TestLimitUsedSpeedMaximal) reads a spindle's generated positions as a turning profile: the
// position's X and Z, its interpolation mode, whether a tool change engages there, and the path
// (with its line) and text range it was generated from.
namespace TISIS.Generator.Data
{
    using System.Xml.Serialization;

    public partial class SpindlePosition
    {
        /// <summary>A tool change engages the tool at this position.</summary>
        [XmlIgnore]
        public bool IsToolChangementEngaged { get; set; }

        /// <summary>Interpolation mode of the move to this position.</summary>
        [XmlIgnore]
        public EnumPath Mode { get; set; }

        /// <summary>X of the position.</summary>
        [XmlIgnore]
        public double X { get; set; }

        /// <summary>Z of the position.</summary>
        [XmlIgnore]
        public double Z { get; set; }

        /// <summary>The path the position was generated from.</summary>
        [XmlIgnore]
        public GeneratorPath Path { get; set; }

        /// <summary>The text range the position was generated from.</summary>
        [XmlIgnore]
        public GeneratorRange Range { get; set; }
    }

    /// <summary>Interpolation modes of a generated move.</summary>
    public enum EnumPath
    {
        InterpolationLin = 1,
    }

    /// <summary>A generated path: its line, and whether the tool is engaged in the material on it.</summary>
    public class GeneratorPath
    {
        public GeneratorPathLine Line { get; set; }

        public bool IsEngaged { get; set; }
    }

    /// <summary>The program line of a generated path.</summary>
    public class GeneratorPathLine
    {
        public int Number { get; set; }
    }

    /// <summary>The text range a generated position comes from.</summary>
    public class GeneratorRange
    {
        public string Text { get; set; }
    }
}
