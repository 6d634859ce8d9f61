using System;

namespace RFID.Transponder.Annotations
{
  /// <summary>
  /// Marker only: the method raises PropertyChanged for the property named by its argument.
  /// </summary>
  [AttributeUsage (AttributeTargets.Method)]
  public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
  {
    public NotifyPropertyChangedInvocatorAttribute () { }

    public NotifyPropertyChangedInvocatorAttribute (string _ParameterName)
    {
      ParameterName = _ParameterName;
    }

    public string ParameterName { get; private set; }
  }
}
