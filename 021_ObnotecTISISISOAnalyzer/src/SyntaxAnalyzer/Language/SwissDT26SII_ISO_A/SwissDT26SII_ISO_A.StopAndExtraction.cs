/*
 * Fills parameter values of three parsed function objects from a dictionary that maps parameter
 * keys to the code elements read from a program block. Each method casts the generic function to
 * its concrete type and walks the dictionary. For each recognized key, it converts the first
 * element to int or double through GetFunctionParameter and marks that element as used. The first
 * two methods then give any property that Is_Injected reports as not set a default derived from
 * its key through CoordinatesValueConverter; the third passes its values to the function's Cycle
 * and sets no defaults.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
   using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
   public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
   {
      #region Métodos de Parser
      /// <summary>
      /// Only the H, V and V0 keys are read, all as integers; any other key is skipped and its
      /// elements keep their IsUsed state. The cast throws InvalidCastException if the function is
      /// not a StopAnticipated.
      /// </summary>
      private  void ApplyIntegerCodeParameters(IInterpretableFunction p_clsFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> p_clsSyntaxAnalyserCodeElement, ProgramContext p_clsContext)
      {
        TMCISOLanguageBase.StopAnticipated l_clsG515_Header = (TMCISOLanguageBase.StopAnticipated)p_clsFunction;

        foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_clsSAC in p_clsSyntaxAnalyserCodeElement)
        {
          if (l_clsSAC.Key.Equals(T541_Font035.H011_Value))
          {
            // Only the first element of the list is converted and marked used; First throws
            // InvalidOperationException on an empty list, and any further elements under the same
            // key stay unmarked.
            l_clsG515_Header.HValue = this.GetFunctionParameter<int>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }
          else if (l_clsSAC.Key.Equals(T541_Font035.V011_Value))
          {
            l_clsG515_Header.VValue = this.GetFunctionParameter<int>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }
          else if (l_clsSAC.Key.Equals(T541_Font035.V002_Value))
          {
            l_clsG515_Header.V0Value = this.GetFunctionParameter<int>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }


        }


        // En caso de no haber indicado ningún parámetro en el bloque de definición del ciclo, se establece el parámetro por defecto
        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.HValue))
          l_clsG515_Header.HValue = CoordinatesValueConverter.ConvertCoordinatesValue(T541_Font035.H011_Value);

        // Each property is checked separately, so a block that gives only H still gets defaults
        // for V and V0, while a value read in the loop is kept.
        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.VValue))
          l_clsG515_Header.VValue = CoordinatesValueConverter.ConvertCoordinatesValue(T541_Font035.V011_Value);

        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.V0Value))
          l_clsG515_Header.V0Value = CoordinatesValueConverter.ConvertCoordinatesValue(T541_Font035.V002_Value);


      }

      /// <summary>
      /// Follows the same pattern as ApplyIntegerCodeParameters, but for an
      /// ExtractionPartInitialization with four keys: H and V are read as doubles, T and ALL as
      /// integers. A function of any other type makes the cast throw.
      /// </summary>
      private  void ApplyMixedCodeParameters(IInterpretableFunction p_clsFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> p_clsSyntaxAnalyserCodeElement, ProgramContext p_clsContext)
      {
        TMCISOLanguageBase.ExtractionPartInitialization l_clsG515_Header = (TMCISOLanguageBase.ExtractionPartInitialization)p_clsFunction;

        foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_clsSAC in p_clsSyntaxAnalyserCodeElement)
        {
          if (l_clsSAC.Key.Equals(T541_Font035.H011_Value))
          {
            l_clsG515_Header.HValue = this.GetFunctionParameter<double>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }
          else if (l_clsSAC.Key.Equals(T541_Font035.V011_Value))
          {
            l_clsG515_Header.VValue = this.GetFunctionParameter<double>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }

          else if (l_clsSAC.Key.Equals(T541_Font035.L002_TValue))
          {
            l_clsG515_Header.TValue = this.GetFunctionParameter<int>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }
          else if (l_clsSAC.Key.Equals(T541_Font035.L113_ALLValue))
          {
            l_clsG515_Header.ALLValue = this.GetFunctionParameter<int>(l_clsSAC.Key, l_clsSAC.Value.First().ToString());
            l_clsSAC.Value.First().IsUsed = true;
          }

        }


        // En caso de no haber indicado ningún parámetro en el bloque de definición del ciclo, se establece el parámetro por defecto
        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.HValue))
          l_clsG515_Header.HValue = CoordinatesValueConverter.ConvertCoordinatesDoubleValue(T541_Font035.H011_Value);

        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.VValue))
          l_clsG515_Header.VValue = CoordinatesValueConverter.ConvertCoordinatesDoubleValue(T541_Font035.V011_Value);

        // T and ALL hold integers, so their defaults come from ConvertCoordinatesValue, while H
        // and V above use ConvertCoordinatesDoubleValue to match their double type.
        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.TValue))
          l_clsG515_Header.TValue = CoordinatesValueConverter.ConvertCoordinatesValue(T541_Font035.L002_TValue);

        if (!TMCISOLanguageBase.Reference.Is_Injected(l_clsG515_Header.ALLValue))
          l_clsG515_Header.ALLValue = CoordinatesValueConverter.ConvertCoordinatesValue(T541_Font035.L113_ALLValue);


      }

      /// <summary>
      /// Unlike the two methods above, values are not stored on the function's own properties but
      /// are passed by key to its Cycle through SetFunctionParameter, T as an integer and PROGRAM
      /// as a double. No default is applied when either key is absent.
      /// </summary>
      private  void ApplyCycleParameters(IInterpretableFunction p_clsFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> p_clsSyntaxAnalyserCodeElement, ProgramContext p_clsContext)
      {
        G923_PP_BASE_BasicExtractor_Management l_clsG515_Header = (G923_PP_BASE_BasicExtractor_Management)p_clsFunction;

        foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_clsSAC in p_clsSyntaxAnalyserCodeElement)
        {
          if (l_clsSAC.Key.Equals(T541_Font035.L002_TValue))
          {
            // The dictionary key is reused as the parameter name on the Cycle, so the Cycle
            // receives exactly the key string the parser found.
            l_clsG515_Header.Cycle.SetFunctionParameter(l_clsSAC.Key, this.GetFunctionParameter<int>(l_clsSAC.Key, l_clsSAC.Value.First().ToString()));
            l_clsSAC.Value.First().IsUsed = true;
          }
          else if (l_clsSAC.Key.Equals(T541_Font035.L100_PROGRAMValue))
          {
            l_clsG515_Header.Cycle.SetFunctionParameter(l_clsSAC.Key, this.GetFunctionParameter<double>(l_clsSAC.Key, l_clsSAC.Value.First().ToString()));
            l_clsSAC.Value.First().IsUsed = true;
          }

        }


      }

      #endregion




    }
    }
