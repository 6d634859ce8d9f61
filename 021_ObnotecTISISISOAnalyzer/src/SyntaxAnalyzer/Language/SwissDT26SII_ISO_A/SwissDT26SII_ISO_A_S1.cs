/*
 * Fills the parameters of two variable-initialization functions from parsed code elements grouped
 * by key. Each method casts the incoming function to its concrete type and walks the dictionary.
 * For every key equal to one of a fixed set of resource strings, it passes the first element of
 * that key's list to a ServiceLocator setter, then sets a flag on that same element from an
 * embedded integer. A second pass then gives a parameter a default built from the same key string
 * whenever its paired check, passed through ServiceLocator.SelfHolder0052.Negate, returns false.
 * All reads and writes go through ServiceLocator members.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    /// <summary>
    /// Lenguaje Fanuc
    /// </summary>
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Handles six keys, all parsed with GetFunctionParameter&lt;double&gt;. Key 4852 feeds
        /// SelfInstanceHolder089, key 4855 feeds DwellDoubleSetterB, and so on down the branch
        /// chain.
        /// </summary>
        private void ApplyDwellVariableInitialization(IInterpretableFunction iFunction, IDictionary<string,  List<SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            // The direct cast throws InvalidCastException if iFunction is of any other type, so
            // only VariableInitializationDwell instances may be routed here.
            VariableInitializationDwell dwellFunction = (VariableInitializationDwell) iFunction;
            
            // Dictionary keys are unique, so each setter is called at most once in this loop. The
            // order of iteration does not matter, because every branch writes a different setter.
            foreach (var cES in codeElements)
            {
                // Keys are compared with string ==, which is ordinal and case-sensitive. A key
                // matching none of the branches is skipped without error.
                if (cES.Key == ServiceLocator.StringResources.GetMessage(4852))
                {
                    // Only the first element of the list is used, and an empty list makes First()
                    // throw InvalidOperationException. The element is wrapped by
                    // ParameterValueWrapper and converted to double, with the key passed along to
                    // GetFunctionParameter.
                    ServiceLocator.SelfInstanceHolder089.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    // The flag set on the consumed element is true when the embedded integer is
                    // nonzero. Each branch reads its own argument, stepping by 4 from 51804 up to
                    // 51824.
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51804) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    ServiceLocator.DwellDoubleSetterB.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51808) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(2876))
                {
                    ServiceLocator.DwellDoubleSetterC.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51812) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(9000))
                {
                    ServiceLocator.TokenHolder33.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51816) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(9089))
                {
                    ServiceLocator.InstanceHolder0623.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51820) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(8338))
                {
                    ServiceLocator.SingletonHolder063.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51824) != 0);
                }
            }
            
            // This pass runs only after the loop, so any value set from the code elements is
            // already in place when the check runs. Each check pairs with the setter for the same
            // key; for example, InstanceHolder1106 pairs with SelfInstanceHolder089 for key 4852.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder1106.Invoke(dwellFunction)))
            {
                ServiceLocator.SelfInstanceHolder089.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(4852)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder894.Invoke(dwellFunction)))
            {
                ServiceLocator.DwellDoubleSetterB.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(4855)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.DwellPresenceCheckC.Invoke(dwellFunction)))
            {
                ServiceLocator.DwellDoubleSetterC.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(2876)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.TokenHolder52.Invoke(dwellFunction)))
            {
                ServiceLocator.TokenHolder33.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(9000)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.SingletonHolder0255.Invoke(dwellFunction)))
            {
                ServiceLocator.InstanceHolder0623.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(9089)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder0253.Invoke(dwellFunction)))
            {
                ServiceLocator.SingletonHolder063.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(8338)));
            }
        }

        /// <summary>
        /// Follows the same two-pass scheme as the dwell method, but over three keys. Key 4852 is
        /// parsed as double, while keys 4855 and 2876 are parsed as int.
        /// </summary>
        private void ApplyElementVariableInitialization(IInterpretableFunction iFunction, IDictionary<string,  List<SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            // Despite the name dwellFunction, this holds a VariableInitializationElement, and the
            // cast throws InvalidCastException for any other type.
            VariableInitializationElement dwellFunction = (VariableInitializationElement) iFunction;
            
            foreach (var cES in codeElements)
            {
                if (cES.Key == ServiceLocator.StringResources.GetMessage(4852))
                {
                    ServiceLocator.InstanceHolder0106.Invoke(dwellFunction, GetFunctionParameter<double>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51828) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    // This key is parsed with GetFunctionParameter<int>, unlike the same key in
                    // the dwell method, so InstanceHolder089 receives an int. Its flag argument
                    // continues the step-of-4 sequence, from 51828 to 51836.
                    ServiceLocator.InstanceHolder089.Invoke(dwellFunction, GetFunctionParameter<int>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51832) != 0);
                }
                else if (cES.Key == ServiceLocator.StringResources.GetMessage(2876))
                {
                    ServiceLocator.StaticHolder020.Invoke(dwellFunction, GetFunctionParameter<int>(cES.Key, ServiceLocator.ParameterValueWrapper.Wrap(cES.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(cES.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(51836) != 0);
                }
            }
            
            // Only key 4852 falls back to InstanceHolder0745.CreateDefaultValue. The two int
            // parameters fall back to InstanceHolder0774.CreateDefaultToolSet instead.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.TokenHolder94.Invoke(dwellFunction)))
            {
                ServiceLocator.InstanceHolder0106.Invoke(dwellFunction, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(4852)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder0155.Invoke(dwellFunction)))
            {
                // The default is built from the same resource string that the loop matched for
                // this setter, so a key given in the code elements and a key that falls back both
                // end up on the same parameter.
                ServiceLocator.InstanceHolder089.Invoke(dwellFunction, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(4855)));
            }
            
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.ElementPresenceCheckC.Invoke(dwellFunction)))
            {
                ServiceLocator.StaticHolder020.Invoke(dwellFunction, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(2876)));
            }
        }
    }
}
