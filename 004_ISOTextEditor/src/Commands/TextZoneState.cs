/*
 * Pairs a text zone with the start and end document offsets recorded for it.
 */
namespace ISOTextEditor.Commands
{
  using ISOTextEditor.Data;

  public partial class TextZoneState
  {
    public TextZone TextZone { get; set; }
    public int StartOffset { get; set; }
    public int EndOffset { get; set; }
  }
}
