using System;

namespace ISOPlot2D.Annotations
{
    /// <summary>
    /// Code annotation: the marked method raises PropertyChanged for the property named by its
    /// argument (read by code analysis, no effect at run time).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        public NotifyPropertyChangedInvocatorAttribute(string _ParameterName)
        {
            ParameterName = _ParameterName;
        }

        public string ParameterName { get; private set; }
    }
}
