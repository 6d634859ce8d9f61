/*
 * Specialises the two-channel Asia machine ISO language for one machine. It loads preset program
 * variables from an embedded table, adds extra G and M function entries per channel on top of the
 * base tables, and registers decoders that turn D and K parameters into function properties. Each
 * override first calls the base implementation and then extends the collection it returns. Base
 * entries must therefore already exist for the G channel keys used here, and must not share keys
 * with these additions, because Dictionary.Add throws on a duplicate. The decoders are keyed by
 * function type, matching the types placed in the G tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Singletons;

using Obnotec.ISIS.ISOAnalyzer.Data;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.GTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;



namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13V3_6
{
   public class SwissGt13V3_6ISO : TMCISOLanguageAsiaMachine2Channel
   {

      public SwissGt13V3_6ISO(int _NbChannel, FeaturesManagementBase _Features)
         : base(_NbChannel, _Features)
      {
      }

      #region Initialisation des variables de programme

      /// <summary>
      /// Runs base initialisation first, so these presets are written after any the base sets.
      /// </summary>
      public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
      {
         base.InitProgramVariables(_Variables, _Unit);
         double div = 1;

         // Only G20 changes the divisor. Every other unit keeps 1, so a flagged stored value of
         // 7200 stays 7200, or 7200 / 25.4 ≈ 283.46 under G20.
         if (_Unit == EnumUnit.G20)
            div = 25.4;

         // Marks the preset values that are scaled by the unit factor
         bool[] dividedByUnit =
         {
            false, false, false, false, false, true,  true,  true,
            true,  true,  true,  false, true,  false, true,  false,
            true,  false, false, true,  true,  true,  true,  true,
            false, false, false, false, false, true,  false, false,
            false, false, true,  true,  true,  true,  false, true,
            true,  false, false, false, true,  true,  true,  false,
            true,  true,  true,  true,  true,  true,  true,  false,
            true
         };

         // Each of the 57 flags selects one 16-byte record starting at 43500: an int32 variable
         // identifier at +0, an int32 passed with the value to CreateValue at +4, and a double at
         // +8. Record 2, for instance, starts at 43500 + 2 * 16 = 43532, and its double is at
         // 43540. Adding a flag reads one more record.
         for (int i = 0; i < dividedByUnit.Length; i++)
         {
            int offset = 43500 + i * 16;
            double value = EmbeddedDataReader.ReadDouble(offset + 8);
            // Only the double is scaled; both ints are used as stored.
            if (dividedByUnit[i])
               value /= div;

            InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(offset), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(offset + 4), value));
         }
      }

      #endregion

      #region G

      /// <summary>
      /// Adds G entries on top of the base per-channel tables. G904 goes to one channel and a
      /// resource-named entry to another. G923, G945 and a further resource-named entry go to a
      /// stepped range of channels. Both channel keys, the range start and the step are read from
      /// embedded data.
      /// </summary>
      protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
      {
         // ISO merge traitement
         Dictionary<int, Dictionary<string, IInterpretableFunction>> gmain = base.GetLanguageSpecificGMainFunctions(_NbChannel);

         Dictionary<string, IInterpretableFunction> ciGFonctionSpecific = new Dictionary<string, IInterpretableFunction>();
         Dictionary<string, IInterpretableFunction> secondChannelFunctions = new Dictionary<string, IInterpretableFunction>();

         //On ajoute aussi les liste pour tous les canaief
         Dictionary<string, IInterpretableFunction> gFonctionExtension = new Dictionary<string, IInterpretableFunction>();

         ciGFonctionSpecific[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.G}904"] = new CounterSpindleWorkingGangGTMachine();
         secondChannelFunctions[StringResources.ReadString(12218)] = CheckBox.Create();

         gFonctionExtension[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.G}923"] = new G923_PP_BASE_BasicExtractor_Management();
         gFonctionExtension[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.G}945"] = new G945_PP_CTGT_CleaningBackSpindleManagement();
         gFonctionExtension[StringResources.ReadString(12246)] = GenericFunctionFactory.Create();

         // Indexing gmain throws KeyNotFoundException if the base did not create that channel key,
         // and Add throws if the key string is already registered there.
         foreach (var item in ciGFonctionSpecific)
            gmain[EmbeddedDataReader.ReadInt32(44412)].Add(item.Key, item.Value);

         foreach (var item in secondChannelFunctions)
            gmain[EmbeddedDataReader.ReadInt32(44416)].Add(item.Key, item.Value);

         // The upper bound is inclusive. The same three function objects are added to every
         // channel visited, so those channels share them rather than holding copies.
         for (int i = EmbeddedDataReader.ReadInt32(44420); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(44424))
            foreach (var item in gFonctionExtension)
               gmain[i].Add(item.Key, item.Value);

         return gmain;
      }

      #endregion

      #region Décodage fonctions

      /// <summary>
      /// Add throws if the base already holds a decoder for any of these four types. Each decoder
      /// casts its argument to the type it is registered under here.
      /// </summary>
      protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
      {
         Dictionary<Type, FunctionDecoder> functionalIndexer = base.GetLanguageSpecificFunctionDecoders();

         functionalIndexer.Add(typeof(CounterSpindleWorkingGangGTMachine), new FunctionDecoder(DecodeG904Function));
         functionalIndexer.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), new FunctionDecoder(DecodeG908Function01));
         functionalIndexer.Add(typeof(G923_PP_BASE_BasicExtractor_Management), new FunctionDecoder(DecodeG923Function01));
         functionalIndexer.Add(typeof(G945_PP_CTGT_CleaningBackSpindleManagement), new FunctionDecoder(DecodeG945Function01));

         return functionalIndexer;
      }

      #endregion

      #region M

      /// <summary>
      /// Picks one of two factory sets for M121, M122, M123, M150 and M221, depending on short
      /// communication mode. It then adds three resource-named entries and merges the whole set
      /// into every even channel from 2 up to _NbChannel.
      /// </summary>
      protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
      {
         // ISO merge traitement
         Dictionary<int, IDictionary<string, IInterpretableFunction>> GAux = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

         Dictionary<string, IInterpretableFunction> MAuxFunction = new Dictionary<string, IInterpretableFunction>();

         if (_Features.IsShortCommunicationMode())
         {
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}121"] = SingletonHolder28.CreateEnabledFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}122"] = SingletonHolder28.CreateEnabledFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}123"] = SingletonHolder28.CreateEnabledFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}150"] = SingletonHolder28.CreateEnabledFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}221"] = SingletonHolder28.CreateEnabledFunction();
         }
         else
         {
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}121"] = TokenHolder57.CreateAlternateMAuxFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}122"] = TokenHolder57.CreateAlternateMAuxFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}123"] = TokenHolder57.CreateAlternateMAuxFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}150"] = TokenHolder57.CreateAlternateMAuxFunction();
            MAuxFunction[$"{ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.M}221"] = TokenHolder57.CreateAlternateMAuxFunction();
         }

         // These three keys come from string resources and are added in both modes.
         MAuxFunction[StringResources.ReadString(11071)] = SingletonHolder0275.CreateSpindleFunction();
         MAuxFunction[StringResources.ReadString(8356)] = Holder27.CreateAuxFunctionB();
         MAuxFunction[StringResources.ReadString(12253)] = StaticHolder0152.CreateAuxFunctionC();

         // With _NbChannel = 5 the loop visits channels 2 and 4; with 1 it visits none.
         for (int canal = 2; canal <= _NbChannel; canal += 2)
         {
            // A missing channel gets a new case-insensitive dictionary built from the set. An
            // existing channel receives each entry through Add, which throws if the base already
            // has that key. In both cases the function objects are shared across channels.
            if (!GAux.IsIndexDefined(canal))
               GAux.CreateItemAt(canal, new CaseInsensitiveDictionary<IInterpretableFunction>(MAuxFunction));
            else
            {
               foreach (var item in MAuxFunction)
                  GAux[canal].Add(item.Key, item.Value);
            }
         }

         return GAux;
      }

      #endregion

      #region Decodage programme

      /// <summary>
      /// Reads only D parameters; other keys are ignored. It stores the D value, then maps known
      /// codes onto one of four properties. 1000–1007 set CreuxDansLaBroche to 1–8, so D1003 gives
      /// 4. 1010–1013 set ChangementOutil to 0–3, 1020–1023 set OutilEquipementOutil to 0–3, and
      /// 1030–1033 set OutilEquipementNoOutil to 0–3. Any other code sets only D.
      /// </summary>
      void DecodeG908Function01(IInterpretableFunction _Instanciator, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _DescriptionProgram)
      {
         // The hard cast relies on the registration pairing this decoder with
         // G908_PP_BASE_ASIA_CoolantManagement; any other instance type would throw
         // InvalidCastException.
         G908_PP_BASE_ASIA_CoolantManagement _Instance = (G908_PP_BASE_ASIA_CoolantManagement)_Instanciator;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> param in _Parameters)
         {
            if (param.Key.EqualsCI(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.D))
            {
               // Only the first element of the parameter list is evaluated; First() throws on an
               // empty list.
               _Instance.SetProperty(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.D, GetFunctionParameter<int>(param.Key, param.Value.First().EvaluateToDouble()));

               switch (GetFunctionParameter<int>(param.Key, param.Value.First().EvaluateToDouble()).Value)
               {
                  case 1000:
                     _Instance.SetProperty("CreuxDansLaBroche", 1);
                     break;
                  case 1001:
                     _Instance.SetProperty("CreuxDansLaBroche", 2);
                     break;
                  case 1002:
                     _Instance.SetProperty("CreuxDansLaBroche", 3);
                     break;
                  case 1003:
                     _Instance.SetProperty("CreuxDansLaBroche", 4);
                     break;
                  case 1004:
                     _Instance.SetProperty("CreuxDansLaBroche", 5);
                     break;
                  case 1005:
                     _Instance.SetProperty("CreuxDansLaBroche", 6);
                     break;
                  case 1006:
                     _Instance.SetProperty("CreuxDansLaBroche", 7);
                     break;
                  case 1007:
                     _Instance.SetProperty("CreuxDansLaBroche", 8);
                     break;
                  case 1010:
                     _Instance.SetProperty("ChangementOutil", 0);
                     break;
                  case 1011:
                     _Instance.SetProperty("ChangementOutil", 1);
                     break;
                  case 1012:
                     _Instance.SetProperty("ChangementOutil", 2);
                     break;
                  case 1013:
                     _Instance.SetProperty("ChangementOutil", 3);
                     break;
                  case 1020:
                     _Instance.SetProperty("OutilEquipementOutil", 0);
                     break;
                  case 1021:
                     _Instance.SetProperty("OutilEquipementOutil", 1);
                     break;
                  case 1022:
                     _Instance.SetProperty("OutilEquipementOutil", 2);
                     break;
                  case 1023:
                     _Instance.SetProperty("OutilEquipementOutil", 3);
                     break;
                  case 1030:
                     _Instance.SetProperty("OutilEquipementNoOutil", 0);
                     break;
                  case 1031:
                     _Instance.SetProperty("OutilEquipementNoOutil", 1);
                     break;
                  case 1032:
                     _Instance.SetProperty("OutilEquipementNoOutil", 2);
                     break;
                  case 1033:
                     _Instance.SetProperty("OutilEquipementNoOutil", 3);
                     break;
               }
            }
         }
      }

      /// <summary>
      /// Handles D and K independently for each parameter, so a program giving both sets both, and
      /// other letters are skipped. D is stored, and 1020–1023 map to Cmd 0–3, so D1022 gives Cmd
      /// 2. Other D codes leave Cmd unset.
      /// </summary>
      void DecodeG923Function01(IInterpretableFunction _Instanciator, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _DescriptionProgram)
      {
         G923_PP_BASE_BasicExtractor_Management _Instance = (G923_PP_BASE_BasicExtractor_Management)_Instanciator;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> param in _Parameters)
         {
            if (param.Key.EqualsCI(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.D))
            {
               _Instance.SetProperty(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.D, GetFunctionParameter<int>(param.Key, param.Value.First().EvaluateToDouble()));

               switch (GetFunctionParameter<int>(param.Key, param.Value.First().EvaluateToDouble()).Value)
               {
                  case 1020:
                     _Instance.SetProperty("Cmd", 0);
                     break;
                  case 1021:
                     _Instance.SetProperty("Cmd", 1);
                     break;
                  case 1022:
                     _Instance.SetProperty("Cmd", 2);
                     break;
                  case 1023:
                     _Instance.SetProperty("Cmd", 3);
                     break;
               }
            }

            // K is read as a double, unlike D, which goes through the int path.
            if (param.Key.EqualsCI(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.K))
               _Instance.SetProperty(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.K, GetFunctionParameter<double>(param.Key, param.Value.First().EvaluateToDouble()));
         }
      }

      /// <summary>
      /// Follows the G923 pattern with different codes: 1820–1822 map to Cmd 0–2, so D1821 gives
      /// Cmd 1 and D1823 sets only D. K is again stored as a double.
      /// </summary>
      void DecodeG945Function01(IInterpretableFunction _Instanciator, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _DescriptionProgram)
      {
         // As in the other decoders, the cast depends on the type this decoder is registered under
         // in GetLanguageSpecificFunctionDecoders.
         G945_PP_CTGT_CleaningBackSpindleManagement _Instance = (G945_PP_CTGT_CleaningBackSpindleManagement)_Instanciator;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> param in _Parameters)
         {
            if (param.Key.EqualsCI(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.D))
            {
               _Instance.SetProperty(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.D, GetFunctionParameter<int>(param.Key, param.Value.First().EvaluateToDouble()));

               switch (GetFunctionParameter<int>(param.Key, param.Value.First().EvaluateToDouble()).Value)
               {
                  case 1820:
                     _Instance.SetProperty("Cmd", 0);
                     break;
                  case 1821:
                     _Instance.SetProperty("Cmd", 1);
                     break;
                  case 1822:
                     _Instance.SetProperty("Cmd", 2);
                     break;
               }
            }

            if (param.Key.EqualsCI(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.K))
               _Instance.SetProperty(ISOAnalyzer.SyntaxAnalyzer.Resources.Letters.K, GetFunctionParameter<double>(param.Key, param.Value.First().EvaluateToDouble()));
         }
      }
      #endregion
   }
}
