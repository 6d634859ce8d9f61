using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Values the move, mode and locking functions keep on objects of the data model (Obnotec.ISIS.ISOAnalyzer.Data)
    /// whose classes do not declare them; each value lives as long as its object.
    /// </summary>
    internal static class AttachedValues
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, object>> s_Values = new ConditionalWeakTable<object, Dictionary<string, object>>();

        /// <summary>Value of that name kept on the object; the default of its type when none was set.</summary>
        internal static T Get<T>(object _Owner, string _Name)
        {
            Dictionary<string, object> l_Values;
            object l_Value;
            if (s_Values.TryGetValue(_Owner, out l_Values) && l_Values.TryGetValue(_Name, out l_Value))
                return (T)l_Value;
            return default(T);
        }

        /// <summary>Keeps the value under that name on the object.</summary>
        internal static void Set<T>(object _Owner, string _Name, T _Value)
        {
            s_Values.GetOrCreateValue(_Owner)[_Name] = _Value;
        }
    }
}
