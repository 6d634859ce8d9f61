/*
 * Treats two zone states as equal when they refer to the same TextZone, ignoring offsets; both
 * states and their TextZone must be non-null.
 */
namespace ISOTextEditor.Commands
{
  using System.Collections.Generic;

  public class ReadOnlyZoneOffsetsComparer : EqualityComparer<TextZoneState>
  {
    public override bool Equals( TextZoneState _A, TextZoneState _B )
    {
      return _A.TextZone == _B.TextZone;
    }


    public override int GetHashCode( TextZoneState _TextZoneState )
    {
      return _TextZoneState.TextZone.GetHashCode();
    }
  }
}
