using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class ToolIndexing
    {
        /// <summary>Gives the function the decoded parameter: sets the parameter property whose parameter has the same name.</summary>
        public void AddParameter(FunctionParameter _Parameter)
        {
            foreach (PropertyInfo l_Property in this.GetType().GetProperties())
            {
                if (!l_Property.CanWrite || l_Property.GetIndexParameters().Length != 0 || !l_Property.PropertyType.IsInstanceOfType(_Parameter))
                {
                    continue;
                }
                FunctionParameter l_Current = l_Property.GetValue(this) as FunctionParameter;
                if (l_Current != null && l_Current.ParameterName == _Parameter.ParameterName)
                {
                    l_Property.SetValue(this, _Parameter);
                    return;
                }
            }
        }
    }
}
