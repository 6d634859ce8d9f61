namespace RFID.Transponder.Tags.ISO.ISO15693
{
  public partial class ISO15693Card
  {
    /// <summary>
    /// The card of a tag the reader reported under _Uuid.
    /// </summary>
    public ISO15693Card (string _Uuid)
    {
      Uuid = _Uuid;
    }

    /// <summary>
    /// Forgets the message read from the tag.
    /// </summary>
    public void Reset ()
    {
      Tag = null;
      IsConfigurated = false;
    }
  }
}
