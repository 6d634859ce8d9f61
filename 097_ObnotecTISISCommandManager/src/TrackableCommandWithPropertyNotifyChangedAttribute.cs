using System;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Marks a property whose setter records its change as a command and raises PropertyChanged.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class TrackableCommandWithPropertyNotifyChangedAttribute : Attribute
  {
  }
}
