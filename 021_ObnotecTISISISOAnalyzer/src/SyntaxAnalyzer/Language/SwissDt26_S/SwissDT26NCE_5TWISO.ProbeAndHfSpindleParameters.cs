/*
 * Copies selected entries of a parsed parameter map into the local variables of two cycle objects.
 * Each method casts the function to its cycle type and walks every map entry. When an entry's key
 * starts with one of a fixed set of localized prefixes, it converts the first code element's named
 * value to an int via GetFunctionParameter, stores it under the bare prefix and marks that element
 * as used. Entries matching no prefix are left unmarked.
 */
#pragma warning disable
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        private void ApplyProbeCycleParameters(Functions.IInterpretableFunction function
             , System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>> parameters
             , Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // A direct cast, so a function of any other type throws InvalidCastException before
            // any parameter is read.
            var cycle = (Cycles.G947_PP_ManagementProbes)function;
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>>> enumerator = parameters.GetEnumerator();
            // The try/finally disposes the enumerator even when a conversion or First() throws
            // partway through the map.
            try
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    // The else-if chain means the first matching prefix wins, so each entry adds
                    // at most one local variable.
                    if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(217)))
                    {
                        // The variable is keyed by the prefix, not the full entry key, so an entry
                        // whose key merely begins with the prefix still lands under the bare
                        // prefix. Only the first element of the list is read, and First() throws
                        // on an empty list.
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(217), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        // Marking happens after the add, so an element whose conversion throws
                        // stays unused.
                        entry.Value.First().IsUsed = true;
                    }
                    else if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(218)))
                    {
                        // Same conversion as above for the second prefix.
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(218), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        entry.Value.First().IsUsed = true;
                    }
                    else if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(219)))
                    {
                        // Same conversion for the third prefix, which is tested only when the
                        // first two do not match.
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(219), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        entry.Value.First().IsUsed = true;
                    }
                }
            }
            finally
            {
                // Disposal releases the enumerator once the walk ends, whether it finished or
                // threw.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        private void ApplyHfSpindleCycleParameters(Functions.IInterpretableFunction function
             , System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>> parameters
             , Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // Same cast rule as the other method; here the map is matched against four prefixes,
            // two of them shared with the method above.
            var cycle = (Cycles.G948_PP_ManagementHFSpindles)function;
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<SyntaxAnalyserCodeElement>>> enumerator = parameters.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    // Prefix order matters: an entry matching several prefixes is handled by the
                    // earliest test only.
                    if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(217)))
                    {
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(217), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        entry.Value.First().IsUsed = true;
                    }
                    else if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(218)))
                    {
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(218), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        entry.Value.First().IsUsed = true;
                    }
                    else if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(200)))
                    {
                        // This prefix is checked only after the two shared ones fail to match.
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(200), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        entry.Value.First().IsUsed = true;
                    }
                    else if (entry.Key.StartsWith(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(213)))
                    {
                        // The last prefix tested; an entry reaching past it is skipped with its
                        // elements left unmarked.
                        cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(213), GetFunctionParameter<int>(entry.Key, entry.Value.First().GetValueNamed()));
                        entry.Value.First().IsUsed = true;
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    // As above, the enumerator is released whether the walk completed or threw.
                    enumerator.Dispose();
                }
            }
        }
    }
}
