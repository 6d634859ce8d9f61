/*
 * Copies parameter words gathered by the syntax analyzer onto a G971_PP_GrooveTurning function.
 * The method walks each key of the parameter map and compares it with names looked up by id from
 * ServiceLocator.StringResources. For a matching name, it converts the first code element of that
 * key's list to int or double through GetFunctionParameter. It stores that value with
 * ServiceLocator.ParameterSetter on the object that ServiceLocator.DateRange.AsCycle returns for
 * the function. It then marks the same element through ServiceLocator.BothHolder63.SetFlag, using
 * a boolean read from ServiceLocator.EmbeddedDataReader, and keys that match none of the names are
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
  public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
  {
    /// <summary>
    /// Callers must pass a function whose runtime type is G971_PP_GrooveTurning. Every list under a
    /// recognised key must hold at least one element, or First() throws InvalidOperationException
    /// and the remaining keys are not applied. Entries are applied in the dictionary's enumeration
    /// order, so an exception partway through leaves the earlier parameters and flags already set.
    /// </summary>
    private void ApplyGrooveTurningParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
    {
      // The explicit cast throws InvalidCastException for any other function type, while a null
      // function passes the cast as null.
      G971_PP_GrooveTurning grooveTurning = (G971_PP_GrooveTurning) function;
      // Enumerating by hand inside using disposes the enumerator when the loop ends or throws,
      // just as a foreach would.
      using (IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = parameters.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          // Each entry pairs a parameter name with the code elements found for it. Only the first
          // element is ever read below, so any further elements under the same name are neither
          // converted nor flagged.
          KeyValuePair<string, List<SyntaxAnalyserCodeElement>> current = enumerator.Current;
          // Names are compared with ordinal string equality, so a difference in case or spacing
          // means no match. Each comparison fetches its resource string again. For example, a key
          // matching the last name, id 3165, costs 8 failed lookups in the first chain, 1 in the
          // 9080 test and 15 in the last chain, plus one more for the SetParameter call: 25
          // lookups in all.
          if (current.Key == ServiceLocator.StringResources.GetMessage(4852))
          {
            // Each branch repeats two steps. GetFunctionParameter converts the wrapped first
            // element to the branch's type, here int. SetParameter then stores the value under the
            // same resource name on the cycle view of grooveTurning. The name is fetched again
            // rather than taken from current.Key, but after a match both strings are equal.
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(4852), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            // The flag written onto the element is fixed per branch: it is true when the embedded
            // integer at that branch's offset is non-zero. Offsets rise by 4 per branch, so branch
            // n, counting from 1, reads 22960 + 4 × (n − 1). The fourth branch, for id 9000,
            // therefore reads 22972.
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22960) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(4855))
          {
            // The generic argument fixes each name's type. The int names are ids 4852, 9000, 9086,
            // 9095, 9101, 9003 and 8332, and the other seventeen, including this one, are read as
            // double.
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(4855), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22964) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(2876))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(2876), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22968) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9000))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9000), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22972) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9089))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9089), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22976) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(8338))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(8338), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22980) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9074))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9074), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22984) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9077))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9077), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22988) != 0);
          }
          // This starts a new if instead of continuing the else-if chain above. The 9080 test
          // therefore runs for every entry, including one that already matched an earlier branch,
          // and it stands as a single-branch group of its own.
          if (current.Key == ServiceLocator.StringResources.GetMessage(9080))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9080), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22992) != 0);
          }
          // Another fresh if heads the last chain of fifteen names, running from 9083 to 3165.
          // These comparisons also run after a match in either earlier group, but within this
          // chain only the first matching branch executes. This branch is the tenth overall and
          // reads offset 22996.
          if (current.Key == ServiceLocator.StringResources.GetMessage(9083))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9083), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(22996) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9086))
          {
            // Read as int, so the value stored under this name and the flag offset 23000 come from
            // the eleventh slot.
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9086), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23000) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(7801))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(7801), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23004) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9092))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9092), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23008) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9095))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9095), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23012) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9614))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9614), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23016) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9098))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9098), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23020) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9101))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9101), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23024) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(9003))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(9003), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23028) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(1480))
          {
            // This is the nineteenth branch overall, so its flag comes from 22960 + 4 × 18 =
            // 23032.
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(1480), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23032) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(8329))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(8329), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23036) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(8332))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(8332), this.GetFunctionParameter<int>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23040) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(8335))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(8335), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23044) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(2879))
          {
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(2879), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23048) != 0);
          }
          else if (current.Key == ServiceLocator.StringResources.GetMessage(3165))
          {
            // This is the twenty-fourth and last branch, reading offset 23052. An entry whose key
            // matches none of the twenty-four names changes neither the cycle nor its code
            // elements, and the loop moves on to the next key.
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(grooveTurning), ServiceLocator.StringResources.GetMessage(3165), this.GetFunctionParameter<double>(current.Key, ServiceLocator.ParameterValueWrapper.Wrap(current.Value.First())));
            ServiceLocator.BothHolder63.SetFlag(current.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(23052) != 0);
          }
        }
      }
    }
  }
}
