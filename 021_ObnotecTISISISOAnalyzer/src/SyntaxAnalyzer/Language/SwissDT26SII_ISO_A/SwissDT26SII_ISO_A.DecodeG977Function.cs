using System.Collections.Generic;
using System.Linq;

//Interpreters
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        #region G977
        public void DecodeG977Function(IInterpretableFunction _Function,  IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The caller must pass a Pecking instance. Any other function type makes this cast
            // throw InvalidCastException before any parameter is read.
            Pecking mc = (Pecking)_Function;
            // Each dictionary key names one cycle parameter, so a parameter is applied at most
            // once per call. Keys that match none of the resource strings below are ignored and
            // leave the cycle untouched.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> kvp in _SyntaxCodeElements)
            {
                // Only the first element of each list is used. An empty list makes First() throw
                // InvalidOperationException, so the syntax analyser must supply at least one
                // element for every key it adds.
                List<SyntaxAnalyserCodeElement> parameter = kvp.Value;
                // Parameter names are compared against localized resource strings by ordinal
                // string equality. A key must match the resource text exactly, including case.
                if (kvp.Key == StringResources.ReadString(4852))
                {
                    // The numeric type requested here (double or int) must match the type used for
                    // the same name in the defaults section. The defaults section must also read
                    // the same resource id as this branch, or a given value and its default would
                    // be tracked under different names.
                    mc.SetPeckParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(4855))
                {
                    mc.SetG987yPeckParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(2876))
                {
                    mc.SetG987pPeckParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9000))
                {
                    mc.SetG983AngleParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9089))
                {
                    mc.SetRetractParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(8338))
                {
                    // Cycle type, return type, helix peck type and cycles number are read as int,
                    // so these values are converted to integers rather than kept as doubles.
                    mc.SetCycleType(GetFunctionParameter<int>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9074))
                {
                    mc.SetReturnType(GetFunctionParameter<int>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                if (kvp.Key == StringResources.ReadString(9080))
                {
                    mc.SetHelixPeckType(GetFunctionParameter<int>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9083))
                {
                    mc.SetXAbsOffsetParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(7801))
                {
                    mc.SetYAbsOffsetParameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9098))
                {
                    mc.SetTwistAngle1Parameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9101))
                {
                    mc.SetTwistAngle2Parameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(9003))
                {
                    mc.SetCyclesNumberParameter(GetFunctionParameter<int>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(1480))
                {
                    mc.SetXAbsOffset2Parameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
                else if (kvp.Key == StringResources.ReadString(8329))
                {
                    mc.SetYAbsOffset2Parameter(GetFunctionParameter<double>(kvp.Key, parameter.First().Value));
                    //Must set the IG attribute here because the parameter is then interpolated and the value is lost
                    parameter.First().IsGeometry = true;
                }
            }
            // Defaults are applied only after the loop, so a value given in the program always
            // takes precedence. Each WasSet check relies on the matching setter in the loop having
            // recorded that the parameter was set. Default values are not marked as geometry,
            // because they have no code element.
            if (!mc.PeckParameterWasSet())
            {
                // The default is looked up by the same resource string used for matching in the
                // loop. For example, if the program omits the peck parameter, the optional value
                // registered under that name in ISO_Constants is used here.
                mc.SetPeckParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(4852)));
            }
            if (!mc.G987yPeckParameterWasSet())
            {
                mc.SetG987yPeckParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(4855)));
            }
            if (!mc.G987pPeckParameterWasSet())
            {
                mc.SetG987pPeckParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(2876)));
            }
            // This check uses G983AnglePeckParameterWasSet, while the setter is
            // SetG983AngleParameter. Both refer to the angle parameter read under resource id 9000
            // in the loop.
            if (!mc.G983AnglePeckParameterWasSet())
            {
                mc.SetG983AngleParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(9000)));
            }
            if (!mc.RetractParameterWasSet())
            {
                mc.SetRetractParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(9089)));
            }
            if (!mc.CycleTypeWasSet())
            {
                mc.SetCycleType(ISO_Constants.GetOptionalValue<int>(StringResources.ReadString(8338)));
            }
            if (!mc.ReturnTypeWasSet())
            {
                mc.SetReturnType(ISO_Constants.GetOptionalValue<int>(StringResources.ReadString(9074)));
            }
            if (!mc.HelixPeckTypeWasSet())
            {
                mc.SetHelixPeckType(ISO_Constants.GetOptionalValue<int>(StringResources.ReadString(9080)));
            }
            // XMiddlePointOffsetWasSet pairs with SetXAbsOffsetParameter and resource id 9083. In
            // the same way, the Y offset and the second X and Y offsets below pair with their
            // AbsOffset setters.
            if (!mc.XMiddlePointOffsetWasSet())
            {
                mc.SetXAbsOffsetParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(9083)));
            }
            if (!mc.YMiddlePointOffsetWasSet())
            {
                mc.SetYAbsOffsetParameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(7801)));
            }
            if (!mc.TwistAngle1WasSet())
            {
                mc.SetTwistAngle1Parameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(9098)));
            }
            if (!mc.TwistAngle2WasSet())
            {
                mc.SetTwistAngle2Parameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(9101)));
            }
            // Cycles number is an int parameter, so its default is requested as int. This keeps it
            // consistent with the type used when the program supplies the value.
            if (!mc.CyclesNumberWasSet())
            {
                mc.SetCyclesNumberParameter(ISO_Constants.GetOptionalValue<int>(StringResources.ReadString(9003)));
            }
            if (!mc.XMiddlePointOffset2WasSet())
            {
                mc.SetXAbsOffset2Parameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(1480)));
            }
            if (!mc.YMiddlePointOffset2WasSet())
            {
                mc.SetYAbsOffset2Parameter(ISO_Constants.GetOptionalValue<double>(StringResources.ReadString(8329)));
            }
        }
        #endregion
    }
}
