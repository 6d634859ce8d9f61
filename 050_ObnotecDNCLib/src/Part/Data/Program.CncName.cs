using System.Globalization;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
  /// <summary>
  /// The name the main program's FOCAS loader gives the program's name on the CNC: its program
  /// number as text (the loader reads it back with Convert.ToInt32).
  /// </summary>
  public partial class Program
  {
    [XmlIgnore]
    public string MachineName => Number.ToString(CultureInfo.InvariantCulture);
  }
}
