using System;

namespace TISIS.i40.Annotations
{
  /// <summary>
  /// Marks a method that raises INotifyPropertyChanged.PropertyChanged for the property named by
  /// its string parameter (or, without one, by the calling member).
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
  {
    public NotifyPropertyChangedInvocatorAttribute() { }

    public NotifyPropertyChangedInvocatorAttribute(string parameterName)
    {
      ParameterName = parameterName;
    }

    public string ParameterName { get; private set; }
  }
}
