/*
 * Fills a hobbing-mode function from the syntax context elements parsed for a G952 block. A first
 * pass walks every context key and matches it against ten hobbing-mode meanings in a fixed order.
 * For a matching key it converts the first code element to int or double with
 * GetFunctionParameter, assigns it to the matching property and marks that element as used. A
 * second pass then gives each of the ten parameters that the function still reports as undefined
 * the value GetDefaultFunctionParameter returns for its meaning.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
   /// <summary>
   /// EvoDECO16ISO-10 CLASS DEFINITION
   /// </summary>
   public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
   {
      #region DecodeG952Function
      /// <summary>
      /// Copies a syntaxAnalyser codeElement in a function with the aim of be interpretated at interpreter or simulator
      /// </summary>
      /// <param name="_Function">function where it's necessary to set the properties thanks to the parameters of syntaxCodeElement</param>
      /// <param name="_SyntaxCodeElements">list of syntax context code elements</param>
      /// <param name="_ProgramContext">programContext of the iniciated process</param>
      public override void DecodeG952Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         // The direct cast throws InvalidCastException when the caller passes any other
         // IInterpretableFunction, so this override works only for functions built as HobbingMode.
         HobbingMode __Function = (HobbingMode)_Function;
         // Keys are visited in dictionary order and each key sets at most one property, so order
         // matters only when two keys match the same meaning; then the later key overwrites the
         // earlier value.
         foreach (var __SyntaxContextElement in _SyntaxCodeElements)
         {
            // The else-if chain stops at the first meaning a key matches, so a key that matches
            // none of the ten is passed over and its elements stay unmarked.
            if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_FILE))
            {
               // Only the first element of the key's list is read, and First throws on an empty
               // list; any further elements under the same key are neither read nor marked.
               __Function.File = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               // Setting IsUsed records that this element was consumed by this decoder.
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_CHAIN))
            {
               __Function.Chain = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_LOCK))
            {
               __Function.Lock = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_START))
            {
               __Function.Start = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_STARTGEAR))
            {
               // StartGear, EndGear and PostDeburring are read as double, while the other seven
               // parameters are converted to int.
               __Function.StartGear = GetFunctionParameter<double>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_STARTOFFSET))
            {
               __Function.StartOffset = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_ENDGEAR))
            {
               __Function.EndGear = GetFunctionParameter<double>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_ENDOFFSET))
            {
               __Function.EndOffset = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_GEAROVERRIDECHSW))
            {
               __Function.GearOverrideChangeSwitch = GetFunctionParameter<int>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
            else if (SyntaxAnalyser.IsSyntaxContextMeaning(__SyntaxContextElement.Key, (int)eSyntaxContextType.HOBBINGMODE_POSTDEBURRING))
            {
               __Function.PostDeburring = GetFunctionParameter<double>(__SyntaxContextElement.Key, __SyntaxContextElement.Value.First());
               __SyntaxContextElement.Value.First().IsUsed = true;
            }
         }

         // The defaults pass runs after the loop so that values decoded from the block are
         // assigned first; only parameters whose Is...Defined flag is false at this point are
         // overwritten with the default for their meaning. For example, if IsFileDefined is false
         // here, File takes the HOBBINGMODE_FILE default even when other parameters were decoded
         // from the block.
         if (!__Function.IsFileDefined)
            __Function.File = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_FILE);
         if (!__Function.IsChainDefined)
            __Function.Chain = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_CHAIN);
         if (!__Function.IsLockDefined)
            __Function.Lock = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_LOCK);
         if (!__Function.IsStartDefined)
            __Function.Start = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_START);
         if (!__Function.IsStartGearDefined)
            __Function.StartGear = GetDefaultFunctionParameter<double>((int)eSyntaxContextType.HOBBINGMODE_STARTGEAR);
         if (!__Function.IsStartOffsetDefined)
            __Function.StartOffset = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_STARTOFFSET);
         if (!__Function.IsEndGearDefined)
            __Function.EndGear = GetDefaultFunctionParameter<double>((int)eSyntaxContextType.HOBBINGMODE_ENDGEAR);
         if (!__Function.IsEndOffsetDefined)
            __Function.EndOffset = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_ENDOFFSET);
         if (!__Function.IsGearOverrideChangeSwitchDefined)
            __Function.GearOverrideChangeSwitch = GetDefaultFunctionParameter<int>((int)eSyntaxContextType.HOBBINGMODE_GEAROVERRIDECHSW);
         // Each default is requested with the same type argument the loop used for that parameter,
         // so PostDeburring again takes a double, matching its decoded form.
         if (!__Function.IsPostDeburringDefined)
            __Function.PostDeburring = GetDefaultFunctionParameter<double>((int)eSyntaxContextType.HOBBINGMODE_POSTDEBURRING);
      }
      #endregion
   }
}
