using System.Collections.Generic;
using System.Reflection;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>The parameters ExtractionPartInitialization.cs looks up by name.</summary>
    public partial class ExtractionPartInitialization
    {
        /// <summary>Parameters of the function that were given, by the name of their property.</summary>
        private IDictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter> Parameters
        {
            get
            {
                Dictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter> l_Parameters = new Dictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter>();
                foreach (PropertyInfo l_Property in this.GetType().GetProperties())
                {
                    if (typeof(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter).IsAssignableFrom(l_Property.PropertyType) && l_Property.GetIndexParameters().Length == 0)
                    {
                        Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter l_Parameter = l_Property.GetValue(this) as Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter;
                        if (l_Parameter != null && l_Parameter.HasValue)
                        {
                            l_Parameters[l_Property.Name] = l_Parameter;
                        }
                    }
                }
                return l_Parameters;
            }
        }
    }
}
