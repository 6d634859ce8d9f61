/*
 * Copies coolant settings from a decomposed ISO block into the EvoDECO coolant management cycle.
 * Each dictionary key is compared with a fixed set of resource texts. A match selects the
 * parameter name to set and an embedded integer whose non-zero value becomes a flag on the key's
 * first code element. Keys that match no resource text are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
  /// <summary>
  /// Coding and language used by EvoDECO 10/10 11.2.10.24
  /// </summary>
  public partial class EvoDECO10ISO_10 : TMCChannelLanguage.TMCISOLanguageSwissMachine4Channel
  {
    /// <summary>
    ///   Transfers the coolant parameters of the block to the coolant management cycle.
    /// </summary>
    /// <param name="cncFunction">The CNC function to interpret.</param>
    /// <param name="decomposedBlockList">List of decomposed ISO CNC code elements in the block.</param>
    /// <param name="programContext">Program context where the CNC function is called.</param>
    private void AddCoolantCommands(IInterpretableFunction cncFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> decomposedBlockList, ProgramContext programContext)
    {
      // Prepare output cycles (to control the call of the functions)
      G908_PP_EvoDECO_CoolantManagement currentCycle = (G908_PP_EvoDECO_CoolantManagement)cncFunction;

      // Each key is handled on its own, and only the first code element in its list is read. An
      // empty list makes First() throw InvalidOperationException.
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> currentElement in decomposedBlockList)
      {
        int messageId;
        int flagId;

        // Keys are compared with ordinal, case-sensitive equality against resource texts, and the
        // first matching branch wins. Flag ids rise by 4 per branch, from 36144 to 36184; for
        // example, the third branch, 7801, pairs with 36152.
        if (currentElement.Key == StringResources.GetMessage(4852))
        {
          messageId = 4852;
          flagId = 36144;
        }
        else if (currentElement.Key == StringResources.GetMessage(9086))
        {
          messageId = 9086;
          flagId = 36148;
        }
        else if (currentElement.Key == StringResources.GetMessage(7801))
        {
          messageId = 7801;
          flagId = 36152;
        }
        else if (currentElement.Key == StringResources.GetMessage(9092))
        {
          messageId = 9092;
          flagId = 36156;
        }
        else if (currentElement.Key == StringResources.GetMessage(9095))
        {
          messageId = 9095;
          flagId = 36160;
        }
        else if (currentElement.Key == StringResources.GetMessage(9614))
        {
          messageId = 9614;
          flagId = 36164;
        }
        else if (currentElement.Key == StringResources.GetMessage(9101))
        {
          messageId = 9101;
          flagId = 36168;
        }
        else if (currentElement.Key == StringResources.GetMessage(9003))
        {
          messageId = 9003;
          flagId = 36172;
        }
        else if (currentElement.Key == StringResources.GetMessage(1480))
        {
          messageId = 1480;
          flagId = 36176;
        }
        else if (currentElement.Key == StringResources.GetMessage(8329))
        {
          messageId = 8329;
          flagId = 36180;
        }
        else if (currentElement.Key == StringResources.GetMessage(8332))
        {
          messageId = 8332;
          flagId = 36184;
        }
        else
        {
          // A key with no matching text sets no parameter and leaves the element's flag unchanged.
          continue;
        }

        // The parameter name is looked up again from messageId, so it is the same text as the
        // matched key. The value is the element converted to Int32.
        ParameterSetter.SetParameter(
          DateRange.AsCycle(currentCycle),
          StringResources.GetMessage(messageId),
          GetFunctionParameter<Int32>(currentElement.Key, ParameterValueWrapper.Wrap(currentElement.Value.First())));
        // The flag is true exactly when the embedded integer for flagId is non-zero. If the
        // parameter call above throws, this line is never reached.
        BothHolder63.SetFlag(currentElement.Value.First(), EmbeddedDataReader.GetInt(flagId) != 0);
      }
    }
  }
}
