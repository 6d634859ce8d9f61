/*
 * Fills an end-of-bar test command for this language from the parsed syntax elements of one
 * program block. ApplyBarFunctions casts the incoming function to TMCISOLanguageBase.EndOfBarTest
 * and sets its function index. It then copies each recognised address value into the matching
 * command property and flags that element as used. Finally, it fills every property still without
 * a value from the language's default parameter values, so the command leaves with all nine
 * settings filled.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        private void ApplyBarFunctions(IInterpretableFunction comm,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> listOfSyntaxElements,
            ProgramContext context)
        {
            // A direct cast, so an InvalidCastException is thrown if the caller passes any other
            // function type.
            TMCISOLanguageBase.EndOfBarTest command = (TMCISOLanguageBase.EndOfBarTest)comm;

            // The index is looked up by the code name "TMC3", not kept as a fixed number.
            command.Function = GetFunctionIndex("TMC3");
            
            // The dictionary keys are compared one by one against the language's address
            // constants. A key matching none of them falls through the switch with no effect, and
            // its elements stay unmarked.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> syntaxElement in listOfSyntaxElements)
                switch (syntaxElement.Key)
                {
                    // Only the first element in each key's list is read and marked used; further
                    // occurrences of the same address are left untouched. An empty list makes
                    // First() throw.
                    case var _ when syntaxElement.Key == conFindInputReferencePCZ:
                        command.SelectZ = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conFindInputReferenceAxis1:
                        command.FindInputReferenceAxis1 = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conFindInputReferenceAxis2:
                        command.FindInputReferenceAxis2 = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conFindInputReferenceAxis3:
                        command.FindInputReferenceAxis3 = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conFindInputReferenceAxis4:
                        command.FindInputReferenceAxis4 = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conFindInputReferenceAxis5:
                        command.FindInputReferenceAxis5 = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conFindInputReferenceAxis6:
                        command.FindInputReferenceAxis6 = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    // The tool number is the one value parsed as int; all the others are parsed as
                    // double.
                    case var _ when syntaxElement.Key == conEndOfBarToolNumber:
                        command.ToolNumber = GetFunctionParameter<int>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                    case var _ when syntaxElement.Key == conEndOfBarFeed:
                        command.Feed = GetFunctionParameter<double>(syntaxElement.Key,
                            syntaxElement.Value.First());
                        syntaxElement.Value.First().IsUsed = true;
                        break;
                }

            // This runs only after the whole loop, so a value parsed from the block always takes
            // precedence. The default applies only where the property is still empty, for example
            // when the address never appeared in the block.
            if (!command.SelectZ.HasValue)
                command.SelectZ = GetDefaultParameterValue<double>(conFindInputReferencePCZ);
            if (!command.FindInputReferenceAxis1.HasValue)
                command.FindInputReferenceAxis1 = GetDefaultParameterValue<double>(conFindInputReferenceAxis1);
            if (!command.FindInputReferenceAxis2.HasValue)
                command.FindInputReferenceAxis2 = GetDefaultParameterValue<double>(conFindInputReferenceAxis2);
            if (!command.FindInputReferenceAxis3.HasValue)
                command.FindInputReferenceAxis3 = GetDefaultParameterValue<double>(conFindInputReferenceAxis3);
            if (!command.FindInputReferenceAxis4.HasValue)
                command.FindInputReferenceAxis4 = GetDefaultParameterValue<double>(conFindInputReferenceAxis4);
            if (!command.FindInputReferenceAxis5.HasValue)
                command.FindInputReferenceAxis5 = GetDefaultParameterValue<double>(conFindInputReferenceAxis5);
            if (!command.FindInputReferenceAxis6.HasValue)
                command.FindInputReferenceAxis6 = GetDefaultParameterValue<double>(conFindInputReferenceAxis6);
            // The default is read with the same int type used for parsing, to match the property.
            if (!command.ToolNumber.HasValue)
                command.ToolNumber = GetDefaultParameterValue<int>(conEndOfBarToolNumber);
            if (!command.Feed.HasValue)
                command.Feed = GetDefaultParameterValue<double>(conEndOfBarFeed);
        }
    }
}
