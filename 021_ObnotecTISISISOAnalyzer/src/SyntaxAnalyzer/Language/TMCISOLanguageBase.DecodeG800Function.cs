/*
 * Fills the variable-initialization settings of a G800 function from parsed syntax elements, then
 * gives every setting still left unset a default value. The function is cast to
 * VariableInitializationPartBase, and the code-element dictionary is walked by parameter key. For
 * each known key, the first element's text is converted with GetFunctionParameter, stored in the
 * matching nullable property, and that element is marked decoded. A second pass then fills each
 * property that is still null with GetDefaultDoubleParameter or GetDefaultIntParameter, using the
 * same key.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language

{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// _Function must be a VariableInitializationPartBase or a subtype of it. Keys not named in
        /// the switch leave their elements untouched and not marked decoded, so later stages can
        /// still see them.
        /// </summary>
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast rather than "as", so a function of any other type throws
            // InvalidCastException here instead of failing later with a null.
            var g800Function = (Functions.TMCISOLanguageBase.VariableInitializationPartBase)_Function;
            // Dictionary order does not matter, because each key writes its own property and no
            // case reads another.
            foreach (var codeElement in _SyntaxCodeElements)
            {
                switch (codeElement.Key)
                {
                    case "VBS523":
                        // Only the first element under a key is read. A repeated parameter's later
                        // elements stay undecoded, and an empty list makes First() throw.
                        g800Function.VBSUse = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        // Setting IsDecoded records that this element was consumed by the G800
                        // decoding.
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBS525":
                        g800Function.VBSStrategy = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBS294":
                        g800Function.VBSReactionTime = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBS900":
                        g800Function.VBSClosingSpeed = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBS908":
                        g800Function.VBSWorkAngle = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBS833":
                        g800Function.VBSDotedEdge = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBS907":
                        g800Function.VBSMinimumForce = this.GetFunctionParameter<double>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    // VBSKAx and VBSKE1 are converted as int, while every other key here is
                    // converted as double. This mirrors the int defaults used for the same keys
                    // below.
                    case "VBSKAx":
                        g800Function.VBSAxis = this.GetFunctionParameter<int>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    case "VBSKE1":
                        g800Function.VBSEdge = this.GetFunctionParameter<int>(
                            codeElement.Key,
                            codeElement.Value.First().ElementValue);
                        codeElement.Value.First().IsDecoded = true;
                        break;
                    // VBS324 applies only to the derived VariableInitializationPart. For other
                    // subtypes the case does nothing, and the element stays undecoded.
                    case "VBS324":
                        if (g800Function is Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart)
                        {
                            (g800Function as Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart).GoASInitialOpeningAngle = this.GetFunctionParameter<double>(
                                codeElement.Key,
                                codeElement.Value.First().ElementValue);
                            codeElement.Value.First().IsDecoded = true;
                        }

                        break;
                }
            }

            // Defaults apply only where the loop set nothing. For example, if VBS525 arrived with
            // value 2, VBSStrategy stays 2 and is not overwritten. If it was absent, VBSStrategy
            // takes the default for "VBS525".
            if (!g800Function.VBSUse.HasValue)
            {
                g800Function.VBSUse = GetDefaultDoubleParameter("VBS523");
            }

            if (!g800Function.VBSStrategy.HasValue)
            {
                g800Function.VBSStrategy = GetDefaultDoubleParameter("VBS525");
            }

            if (!g800Function.VBSReactionTime.HasValue)
            {
                g800Function.VBSReactionTime = GetDefaultDoubleParameter("VBS294");
            }

            if (!g800Function.VBSClosingSpeed.HasValue)
            {
                g800Function.VBSClosingSpeed = GetDefaultDoubleParameter("VBS900");
            }

            if (!g800Function.VBSWorkAngle.HasValue)
            {
                g800Function.VBSWorkAngle = GetDefaultDoubleParameter("VBS908");
            }

            if (!g800Function.VBSDotedEdge.HasValue)
            {
                g800Function.VBSDotedEdge = GetDefaultDoubleParameter("VBS833");
            }

            if (!g800Function.VBSMinimumForce.HasValue)
            {
                g800Function.VBSMinimumForce = GetDefaultDoubleParameter("VBS907");
            }

            // Integer settings draw their fallback from GetDefaultIntParameter, keyed the same way
            // as in the switch.
            if (!g800Function.VBSAxis.HasValue)
            {
                g800Function.VBSAxis = GetDefaultIntParameter("VBSKAx");
            }

            if (!g800Function.VBSEdge.HasValue)
            {
                g800Function.VBSEdge = GetDefaultIntParameter("VBSKE1");
            }

            // The same type test as in the switch, so only a VariableInitializationPart gets an
            // opening-angle default. Other subtypes have no such property to fill.
            if (g800Function is Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart)
            {
                var variableInitializationPart = g800Function as Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart;
                if (!variableInitializationPart.GoASInitialOpeningAngle.HasValue)
                {
                    variableInitializationPart.GoASInitialOpeningAngle = GetDefaultDoubleParameter("VBS324");
                }
            }
        }
    }
}
