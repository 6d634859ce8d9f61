/*
 * Maps the parsed parameters of a G933_Threading call onto its cycle. Each entry of the parameter
 * dictionary is matched by its symbol against strings read from ServiceLocator.StringResources. A
 * match stores the value of the entry's first element as a double or int parameter. It then sets a
 * flag on that same element from an embedded Int32. Symbols that match no string are skipped, so
 * only recognised parameters reach the cycle.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language {
  public partial class PtoLanguageBase : ISOLanguageBase {
    #region Private Methods

    /// <summary>
    /// The caller must pass a function whose runtime type is G933_Threading, or the cast below
    /// throws InvalidCastException. The method works only through side effects on the
    /// ParameterSetter target and on the code elements, and it returns nothing.
    /// </summary>
    private void TranslateCodeElements(IInterpretableFunction function,
        IDictionary<string, List<SyntaxAnalyserCodeElement>> functionParameters, ProgramContext context) {
      // The same cast object is handed to DateRange.AsCycle in every branch, so all parameters of
      // one call land on the cycle derived from this one function.
      var gCode = (G933_Threading)function;
      // Parameters are applied in the dictionary's enumeration order. Duplicate symbols cannot
      // occur because they are dictionary keys.
      foreach (var param in functionParameters) {
        var symbolP = param.Key;
        var elements = param.Value;

        // Each branch follows the same two steps. GetFunctionParameter converts the wrapped first
        // element to the requested type under the symbol name, and SetParameter stores it on the
        // cycle. Only elements.First() is read, so further elements in the list are ignored. An
        // empty list makes First() throw InvalidOperationException.
        if (symbolP == ServiceLocator.StringResources.ReadString(4852)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          // The flag comes from the Int32 at offset 16308, and any nonzero value gives true.
          // Across the branches the offsets run 16308, 16312, … 16356, four bytes apart, so each
          // symbol reads its own consecutive Int32.
          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16308) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(4855)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16312) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(2876)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16316) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(9000)) {
          // This branch and the next one read the value as int, while the other eleven branches
          // read it as double. Changing the type argument changes how the element is converted
          // before it is stored.
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<int>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16320) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(9089)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<int>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16324) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(8338)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16328) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(9074)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16332) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(9077)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16336) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(9080)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16340) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(9083)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16344) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(7801)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16348) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(2879)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16352) != 0);
        } else if (symbolP == ServiceLocator.StringResources.ReadString(3165)) {
          ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gCode), symbolP, GetFunctionParameter<double>(
              symbolP, ServiceLocator.ParameterValueWrapper.Wrap(elements.First())));

          // This is the last of thirteen branches. A symbol equal to none of the thirteen resource
          // strings falls through, and nothing is set or flagged for it.
          ServiceLocator.BothHolder63.SetFlag(elements.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16356) != 0);
        }
      }
    }
    #endregion
  }
}
