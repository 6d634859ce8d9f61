// The settings of a program that the main program's document analyzer
// (027 PTODocumentAnalyzer.CreateISOAnalyser) hands to the ISO analyzer's program definition:
// its cycle limitations, its counters and its rigid tapping multipliers. The program keeps them
// in memory (not in the PTO file); no reader in the sources fills them, so they start empty.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
  public partial class Program
  {
    private readonly Dictionary<int, int> m_CyclesLimitations = new Dictionary<int, int>();
    private readonly Dictionary<int, int> m_Counters = new Dictionary<int, int>();
    private readonly Dictionary<int, double> m_RigidTappings = new Dictionary<int, double>();

    /// <summary>Limitation of each cycle of the program, by cycle number.</summary>
    [XmlIgnore]
    public Dictionary<int, int> CyclesLimitations => m_CyclesLimitations;

    /// <summary>Value of each counter of the program, by counter number.</summary>
    [XmlIgnore]
    public Dictionary<int, int> Counters => m_Counters;

    /// <summary>Multiplier of each rigid tapping of the program, by tapping number.</summary>
    [XmlIgnore]
    public Dictionary<int, double> RigidTappings => m_RigidTappings;

    /// <summary>A copy of the program's cycle limitations (<see cref="CyclesLimitations"/>).</summary>
    public Dictionary<int, int> GetCyclesLimitations()
    {
      return new Dictionary<int, int>(m_CyclesLimitations);
    }

    /// <summary>A copy of the program's counters (<see cref="Counters"/>).</summary>
    public Dictionary<int, int> GetCounters()
    {
      return new Dictionary<int, int>(m_Counters);
    }

    /// <summary>A copy of the program's rigid tapping multipliers (<see cref="RigidTappings"/>).</summary>
    public Dictionary<int, double> GetRigidTappings()
    {
      return new Dictionary<int, double>(m_RigidTappings);
    }
  }
}
