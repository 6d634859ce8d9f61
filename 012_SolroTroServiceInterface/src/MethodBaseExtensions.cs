using System.Reflection;

namespace SolroTro.ServiceInterface
{
    /// <summary>
    /// Name of the property whose accessor is the given method: "set_PowerOnTime" and
    /// "get_PowerOnTime" both give "PowerOnTime"; any other method keeps its own name.
    /// </summary>
    internal static class MethodBaseExtensions
    {
        public static string GetPropertyName(this MethodBase _Method)
        {
            string name = _Method.Name;
            if (name.StartsWith("set_") || name.StartsWith("get_"))
            {
                return name.Substring(4);
            }

            return name;
        }
    }
}
