/*
 * Reads the named arguments of one G800 block into an initialization object, and fills any
 * argument the block leaves out with a default. The method goes through the block's syntax
 * elements by key. When a key matches one of the resource strings, it parses the first element's
 * evaluation into a nullable field of that name, as a double or an int, and sets the element's
 * interpreted flag. A second pass then gives each field that is still empty a default, found by
 * the same key. The field XM149 is handled only when the object is the derived
 * VariableInitializationPart.
 */
using InitializePart = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Singletons;

    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// The result is written into _Function itself, so the caller keeps using the object it
        /// passed in. Every field listed below has a value when the method returns without an
        /// exception.
        /// </summary>
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so an object that is not a VariableInitializationPartBase throws
            // InvalidCastException here, before any element is read.
            var DecodedFunction = (VariableInitializationPartBase)_Function;
            foreach (var Element in _SyntaxCodeElements)
            {
                // Each key is matched against the else-if chain from top to bottom, and a key that
                // matches no branch is skipped without error. Dictionary keys are unique, so each
                // field is set at most once in this loop.
                if (Element.Key == StringResources.ReadString(4852))
                {
                    // Only the first element under a key is parsed and flagged, and any later
                    // elements in that list are left as they are. An empty list throws
                    // InvalidOperationException from First().
                    DecodedFunction.XM8 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    // The interpreted flag comes from an embedded integer, where any nonzero value
                    // means true. Each branch reads its own offset, spaced four bytes apart.
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58904) != 0;
                }
                else if (Element.Key == StringResources.ReadString(4855))
                {
                    DecodedFunction.XM9 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58908) != 0;
                }
                else if (Element.Key == StringResources.ReadString(2876))
                {
                    DecodedFunction.XM10 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58912) != 0;
                }
                else if (Element.Key == StringResources.ReadString(9000))
                {
                    DecodedFunction.XM11 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58916) != 0;
                }
                else if (Element.Key == StringResources.ReadString(9089))
                {
                    DecodedFunction.XM12 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58920) != 0;
                }
                else if (Element.Key == StringResources.ReadString(8338))
                {
                    DecodedFunction.XM13 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58924) != 0;
                }
                else if (Element.Key == StringResources.ReadString(9077))
                {
                    DecodedFunction.XM17 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58928) != 0;
                }
                else if (Element.Key == StringResources.ReadString(9080))
                {
                    // XM18 and XM19 are parsed as int, unlike the double fields above, so their
                    // defaults further down come from GetDefaultIntParameter.
                    DecodedFunction.XM18 = GetFunctionParameter<int>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58932) != 0;
                }
                else if (Element.Key == StringResources.ReadString(9083))
                {
                    DecodedFunction.XM19 = GetFunctionParameter<int>(Element.Key, Element.Value.First().Evaluation);
                    Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58936) != 0;
                }
                else if (DecodedFunction is InitializePart.VariableInitializationPart)
                {
                    if (Element.Key == StringResources.ReadString(9074))
                    {
                        ((InitializePart.VariableInitializationPart)DecodedFunction).XM149 = GetFunctionParameter<double>(Element.Key, Element.Value.First().Evaluation);
                        Element.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(58940) != 0;
                    }
                }
            }

            // The defaults run after the loop and only where HasValue is false, so a value parsed
            // from the block is never overwritten. For example, if the block supplies only XM8,
            // then XM9 to XM19 are each filled from their defaults.
            if (!DecodedFunction.XM8.HasValue)
            {
                DecodedFunction.XM8 = GetDefaultDoubleParameter(StringResources.ReadString(4852));
            }

            if (!DecodedFunction.XM9.HasValue)
            {
                DecodedFunction.XM9 = GetDefaultDoubleParameter(StringResources.ReadString(4855));
            }

            if (!DecodedFunction.XM10.HasValue)
            {
                DecodedFunction.XM10 = GetDefaultDoubleParameter(StringResources.ReadString(2876));
            }

            if (!DecodedFunction.XM11.HasValue)
            {
                DecodedFunction.XM11 = GetDefaultDoubleParameter(StringResources.ReadString(9000));
            }

            if (!DecodedFunction.XM12.HasValue)
            {
                DecodedFunction.XM12 = GetDefaultDoubleParameter(StringResources.ReadString(9089));
            }

            if (!DecodedFunction.XM13.HasValue)
            {
                DecodedFunction.XM13 = GetDefaultDoubleParameter(StringResources.ReadString(8338));
            }

            if (!DecodedFunction.XM17.HasValue)
            {
                DecodedFunction.XM17 = GetDefaultDoubleParameter(StringResources.ReadString(9077));
            }

            // This is the int counterpart of the double defaults, kept in line with the int
            // parsing of XM18 and XM19 in the loop.
            if (!DecodedFunction.XM18.HasValue)
            {
                DecodedFunction.XM18 = GetDefaultIntParameter(StringResources.ReadString(9080));
            }

            if (!DecodedFunction.XM19.HasValue)
            {
                DecodedFunction.XM19 = GetDefaultIntParameter(StringResources.ReadString(9083));
            }

            // This repeats the type check from the loop, so XM149 gets a default only on the
            // derived type, which is the only type that has that field.
            if (DecodedFunction is InitializePart.VariableInitializationPart)
            {
                InitializePart.VariableInitializationPart DecodedVariableInitializationPart = (InitializePart.VariableInitializationPart)DecodedFunction;
                if (!DecodedVariableInitializationPart.XM149.HasValue)
                {
                    DecodedVariableInitializationPart.XM149 = GetDefaultDoubleParameter(StringResources.ReadString(9074));
                }
            }
        }

    }
}
