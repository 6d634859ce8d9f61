/*
 * Maps the named parameters found on one analysed line onto a
 * G923_PP_SwissDECO_PartManipulatorManagement cycle, as part of the SwissDeco36TB_10_ISO language
 * class. The method walks the line's code elements and picks a branch by comparing each element's
 * key with strings fetched from StringResources. On a match it passes the first element's value to
 * ParameterSetter under that same key. It then sets a BothHolder63 flag on that element, with the
 * flag's value read from EmbeddedDataReader. Keys that match no branch are passed over without
 * effect.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
  using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
  using Singletons;
  using System.Linq;

  #region public class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
  public partial class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
  {
    #region private void ApplyManipulatorParameters(Functions.IInterpretableFunction aInterpretableFunction, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> aCodeElementsInLine, ISOAnalyzer.Data.ProgramContext aProgramContext)
    /// <summary>
    /// aCodeElementsInLine maps a parameter key to the code elements found for it; the function has
    /// to be the G923 cycle type, and every key that reaches a branch needs a non-empty list.
    /// </summary>
    private void ApplyManipulatorParameters(Functions.IInterpretableFunction aInterpretableFunction, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> aCodeElementsInLine, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext aProgramContext)
    {
      // An explicit cast: a function of any other type throws InvalidCastException here, before
      // any parameter is set, while a null reference is not rejected by the cast itself.
      var LocalCycle = (Cycles.G923_PP_SwissDECO_PartManipulatorManagement)aInterpretableFunction;
      // At most one branch runs per entry: the first one whose resource string equals the key. If
      // two message ids yielded the same text, only the earlier branch could ever be reached.
      foreach (var Element in aCodeElementsInLine)
      {
        // string.Equals is ordinal and case-sensitive, so a key that differs only in letter case
        // matches no branch. Every branch repeats the same two steps with its own message id and
        // embedded-data id. The first branch reads 76428, and each later branch reads 4 further
        // on, up to 76488 for the sixteenth.
        if (Element.Key.Equals(StringResources.GetMessage(9074)))
        {
          // Only the first code element in the list is read, and any further elements under the
          // same key are ignored. An empty list makes First() throw InvalidOperationException. The
          // value is wrapped, converted by GetFunctionParameter<int> using the key, and stored on
          // the cycle under the same resource string the key was matched against.
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9074), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          // Runs only after SetParameter returns, so if the conversion throws, the flag is left
          // unchanged. The flag is true when the embedded integer is non-zero; for example, a read
          // of 0 gives false and a read of 3 gives true.
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76428) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9077)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9077), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76432) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9080)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9080), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76436) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9083)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9083), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76440) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9086)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9086), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76444) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(7801)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(7801), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76448) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9092)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9092), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76452) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9095)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9095), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76456) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9614)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9614), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76460) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9098)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9098), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76464) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9101)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9101), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76468) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(9003)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(9003), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76472) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(1480)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(1480), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76476) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(8329)))
        {
          // This is the one branch that converts with GetFunctionParameter<double> instead of int,
          // so this key's value keeps its fractional part; every other branch produces an integer.
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(8329), GetFunctionParameter<double>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76480) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(8332)))
        {
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(8332), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76484) != 0);
        }
        else if (Element.Key.Equals(StringResources.GetMessage(8335)))
        {
          // This is the last branch; a key that matches none of the sixteen is skipped silently,
          // leaving both the cycle and the element's flag untouched.
          ParameterSetter.SetParameter(DateRange.AsCycle(LocalCycle), StringResources.GetMessage(8335), GetFunctionParameter<int>(Element.Key, ParameterValueWrapper.Wrap(Element.Value.First())));
          BothHolder63.SetFlag(Element.Value.First(), EmbeddedDataReader.GetInt(76488) != 0);
        }
      }
    }
    #endregion
  }
  #endregion
}
