/*
 * Extends the Fanuc type C ISO analyzer with the function tables, decoders and variables of a
 * Swiss ST26 dialect. Each Get...Functions override starts from the base table and adds entries:
 * cycle macros under key 0, and extra G and M functions under channels 3, 7, 11 and so on, up to
 * the channel count. GetLanguageSpecificFunctionDecoders pairs each added macro type with a Decode
 * method. That method fills the function from the block's address letters and falls back to
 * GetVariableValue for letters the block lacks. InitProgramVariables zeroes a band of numbered
 * variables after the base setup, and SetToolParameters puts a tool-set function ahead of the
 * block's other auxiliary functions.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using PositionCutting = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle.PositionCutting;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissST26
{
   public partial class SwissST26ISO : ISOFanucTypeC
   {
      /// <summary>
      /// Adds no state of its own; the channel count and feature set go straight to the base, which
      /// uses them when it builds the function tables.
      /// </summary>
      public SwissST26ISO(int _NbChannel, FeaturesManagementBase _Features)
         : base(_NbChannel, _Features)
      { }

      /// <summary>
      /// Adds the dialect's auxiliary G macros to every fourth channel, starting at 3, on top of
      /// the table the base returns for _NbChannel channels.
      /// </summary>
      protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
      {
         Dictionary<int, IDictionary<string, IInterpretableFunction>> aResult = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

         // Holds one instance of each macro. The same instance is added to every selected channel,
         // so channels share these objects rather than getting copies.
         Dictionary<string, IInterpretableFunction> lVarGLangSp = new Dictionary<string, IInterpretableFunction>();

         lVarGLangSp.Add("PP_MWS", new Functions.Macros.SwissSt26Cycle.DefinePartReturnStation());
         lVarGLangSp.Add("PP_ST26_Twister", new Functions.Macros.SwissSt26Cycle.SwissSt26Twister());

         // The channel index starts at 3 and steps by 4: with _NbChannel = 8 the loop visits 3 and
         // 7, and with _NbChannel below 3 it visits none. Indexing aResult this way needs the base
         // to have created an entry for each visited channel, or the lookup throws.
         for (int nChannel = 3; nChannel <= _NbChannel; nChannel += 4)
         {
            foreach (KeyValuePair<string, IInterpretableFunction> item in lVarGLangSp)
            {
               // Adds through the key/value-pair overload of the dictionary, so a key the base
               // already put in this channel is not silently replaced the way the indexer in the M
               // table would replace it.
               aResult[nChannel].Add(item);
            }
         }

         return aResult;
      }

      /// <summary>
      /// Builds the M-function table the same way as the G table. The first group of four entries
      /// depends on whether the feature set reports the 5-axis machine, and later groups apply
      /// regardless.
      /// </summary>
      protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
      {
         Dictionary<int, IDictionary<string, IInterpretableFunction>> aResult = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

         Dictionary<string, IInterpretableFunction> lVarMLangSp = new Dictionary<string, IInterpretableFunction>();

         // With the 5-axis feature, the four C and T2 keys go to the 5-axis function class.
         // Without it, they go to NOPFunction, so those M codes still resolve to an entry instead
         // of going unrecognized.
         if (_Features.IsMachine5AxesAvailable)
         {
            lVarMLangSp.Add(EnumMFunction.EN_MF_C_OFF.ToString(), new Functions.Program.Machine5AxesFunctions.MF_C_Off());
            lVarMLangSp.Add(EnumMFunction.EN_MF_C_ON.ToString(), new Functions.Program.Machine5AxesFunctions.MF_C_Off());
            lVarMLangSp.Add(EnumMFunction.EN_MF_T2_OFF.ToString(), new Functions.Program.Machine5AxesFunctions.MF_C_Off());
            lVarMLangSp.Add(EnumMFunction.EN_MF_T2_ON.ToString(), new Functions.Program.Machine5AxesFunctions.MF_C_Off());
         }
         else
         {
            lVarMLangSp.Add(EnumMFunction.EN_MF_C_OFF.ToString(), new Functions.Program.NOPFunction());
            lVarMLangSp.Add(EnumMFunction.EN_MF_C_ON.ToString(), new Functions.Program.NOPFunction());
            lVarMLangSp.Add(EnumMFunction.EN_MF_T2_OFF.ToString(), new Functions.Program.NOPFunction());
            lVarMLangSp.Add(EnumMFunction.EN_MF_T2_ON.ToString(), new Functions.Program.NOPFunction());
         }

         // These nine keys are present whatever the features are. Only three function classes
         // serve them, and the pairings are taken as written.
         lVarMLangSp.Add(EnumMFunction.EN_MF_PP_MODE_SMOOTH.ToString(), new Functions.Program.MF_PP_MODE_SMOOTH()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T5_OFF.ToString(), new Functions.Program.MF_T5_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T6_OFF.ToString(), new Functions.Program.MF_T6_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_PP_COMPENSATION_OFF.ToString(), new Functions.Program.MF_T5_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T9_ON.ToString(), new Functions.Program.MF_T6_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T11_ON.ToString(), new Functions.Program.MF_T5_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T13_ON.ToString(), new Functions.Program.MF_T6_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T15_ON.ToString(), new Functions.Program.MF_T5_Off()); 
         lVarMLangSp.Add(EnumMFunction.EN_MF_T19_OFF.ToString(), new Functions.Program.MF_T6_Off()); 

         // Uses the same 3, 7, 11, … channel sequence as the G auxiliary table, but here it
         // tolerates a channel the base did not create.
         for (int nChannel = 3; nChannel <= _NbChannel; nChannel += 4)
         {
            if (!aResult.ContainsKey(nChannel))
            {
               // A new channel gets its own copy of the dictionary, so a later change to one
               // channel's table does not show up in another. The function instances inside are
               // still shared.
               aResult.Add(nChannel, new Dictionary<string, IInterpretableFunction>(lVarMLangSp));
            }
            else
            {
               // For an existing channel, the indexer assignment adds each key or overwrites a
               // base entry with the same key, so this dialect's M mapping takes precedence over
               // the base one.
               foreach (KeyValuePair<string, IInterpretableFunction> item in lVarMLangSp)
               {
                  aResult[nChannel][item.Key] = item.Value;
               }
            }
         }

         return aResult;
      }

      /// <summary>
      /// Runs the base variable setup first and then adds this dialect's numbered variables, all
      /// starting at 0.0. The later assignments rely on the base having prepared the Variables
      /// collection.
      /// </summary>
      public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
      {
         base.InitProgramVariables(_Variables, _Unit);

         // Steps by 4 from 336 through 356, which gives 336, 340, 344, 348, 352 and 356. Unlike
         // the two loops below, this one uses Add rather than the indexer.
         for (int aP = 336; aP <= 356; aP += 4)
         {
            _Variables.Variables.Add(aP, new Variable(aP, 0.0));
         }

         // Steps by 4 from 340 while the value is at most 361, so it ends at 360 and covers 340
         // through 360. Every one of these numbers except 360 was already created by the loop
         // above. The indexer simply sets them to 0.0 again and creates 360.
         for (int aQ = 340; aQ <= 361; aQ += 4)
         {
            _Variables.Variables[aQ] = new Variable(aQ, 0.0);
         }

         // Covers 344 through 364 in steps of 4, overlapping the two bands above. The indexer
         // resets 344 through 360 and creates 364, so after the three loops every multiple of 4
         // from 336 to 364 holds 0.0.
         for (int aR = 344; aR <= 364; aR += 4)
         {
            _Variables.Variables[aR] = new Variable(aR, 0.0);
         }

         // Continues the step-of-4 numbering from 368 to 392. Each of these variables gets a
         // description text as well as its 0.0 start value.
         _Variables.Variables[368] = new Variable(368, 0.0, "Maximum number of filling in the part return chute");
         _Variables.Variables[372] = new Variable(372, 0.0, "Number of fillings in the part return chute");
         _Variables.Variables[376] = new Variable(376, 0.0, "New feed position");
         _Variables.Variables[380] = new Variable(380, 0.0, "Flag of ‘complete’ simulation for the user");
         _Variables.Variables[384] = new Variable(384, 0.0, "Y-axis jump length");
         _Variables.Variables[388] = new Variable(388, 0.0, "correction for printing “file full” signal");
         _Variables.Variables[392] = new Variable(392, 0.0, "Time management matrix for \"stock shortage\" table");
      }

      /// <summary>
      /// Registers the dialect's cycle macros under key 0 of the main G table, and registers the
      /// G964 variant of the twister macro on channels 3, 7, 11, … up to _NbChannel.
      /// </summary>
      protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
      {
         Dictionary<int, Dictionary<string, IInterpretableFunction>> aResult = base.GetLanguageSpecificGMainFunctions(_NbChannel);

         Dictionary<string, IInterpretableFunction> lVarGLangSp = new Dictionary<string, IInterpretableFunction>();
         // This second group is merged into key 0 by exactly the same loop as the first, so the
         // split has no effect on where the entries land.
         Dictionary<string, IInterpretableFunction> lVarGLangSpUnitDep = new Dictionary<string, IInterpretableFunction>();
         Dictionary<string, IInterpretableFunction> aOverrider = new Dictionary<string, IInterpretableFunction>();

         lVarGLangSp.Add("PartVariables", new PartVariables());
         lVarGLangSp.Add("InitialCutting", new InitialCutting());
         // PositionCutting resolves through the alias at the top of the file to the SwissSt26Cycle
         // macro class. The decoder registered for this type further down uses the same class.
         lVarGLangSp.Add("PositionCutting", new PositionCutting());
         lVarGLangSp.Add("PartFeeding", new PartFeeding());
         lVarGLangSp.Add("EndOfBarTest", new EndOfBarTest());

         lVarGLangSpUnitDep.Add("PartPickOff", new PartPickOff());
         lVarGLangSpUnitDep.Add("TemperatureCompensationSensing", new TemperatureCompensationSensing());

         // Uses the same key as the auxiliary twister entry added in
         // GetLanguageSpecificGAuxFunctions, but this entry goes into the main G table with the
         // G964 class.
         aOverrider.Add("PP_ST26_Twister", new G964_PP_ST26_Twister());

         foreach (KeyValuePair<string, IInterpretableFunction> item in lVarGLangSp)
         {
            // Dictionary.Add throws on a duplicate key, so none of these names may already be
            // present under key 0 in the base table. If key 0 is missing altogether, the indexer
            // throws first.
            aResult[0].Add(item.Key, item.Value);
         }

         foreach (KeyValuePair<string, IInterpretableFunction> item in lVarGLangSpUnitDep)
         {
            aResult[0].Add(item.Key, item.Value);
         }

         // Here aResult holds concrete Dictionary values, so a channel the base did not create, or
         // a key it already holds, makes this loop throw.
         for (int nChannel = 3; nChannel <= _NbChannel; nChannel += 4)
         {
            foreach (KeyValuePair<string, IInterpretableFunction> item in aOverrider)
            {
               aResult[nChannel].Add(item.Key, item.Value);
            }
         }

         return aResult;
      }

      /// <summary>
      /// Maps each macro type added above to the method that reads its parameters from a block. The
      /// method groups convert to FunctionDecoder because they share its three-argument shape.
      /// Adding a type the base already maps would throw.
      /// </summary>
      protected override Dictionary<System.Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
      {
         Dictionary<System.Type, FunctionDecoder> aResult = base.GetLanguageSpecificFunctionDecoders();

         aResult.Add(typeof(PartVariables), DecodePartVariablesFunction);
         aResult.Add(typeof(InitialCutting), DecodeInitialCuttingFunction);
         aResult.Add(typeof(PositionCutting), DecodePositionCuttingFunction);
         aResult.Add(typeof(PartFeeding), DecodePartFeedingFunction);
         aResult.Add(typeof(EndOfBarTest), DecodeEndOfBarTestFunction);
         aResult.Add(typeof(PartPickOff), DecodePartPickOffFunction);
         aResult.Add(typeof(TemperatureCompensationSensing), DecodeTemperatureCompensationSensingFunction);
         // The G964 twister class is mapped here. The auxiliary SwissSt26Twister registered in the
         // G auxiliary table gets no decoder in this method.
         aResult.Add(typeof(G964_PP_ST26_Twister), DecodeG964Function);

         return aResult;
      }

      /// <summary>
      /// Sets the tool offsets.
      /// </summary>
      /// <param name="_ProgramContext">The program context.</param>
      /// <param name="_Block">The block.</param>
      /// <param name="_SyntaxAnalyserCodeElement">The syntax analyzer code element.</param>
      /// <param name="_CodeElements">Syntax code elements.</param>
      /// <param name="_AuxFunctions">Function list.</param>
      public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
      {
         // The tool-set function is built from the current element's right operand. Its Id is the
         // operand's tool-offset-number parameter, read as an integer.
         ToolSetFunction aTSFunction = new ToolSetFunction();

         aTSFunction.Block = _Block;
         aTSFunction.Principal = true;
         aTSFunction.RightOperand = _SyntaxAnalyserCodeElement.RightOperand;
         aTSFunction.Id = GetFunctionParameter<int>(EnumAddressCode.TOOL_OFFSET_NUMBER, _SyntaxAnalyserCodeElement.RightOperand);

         // Lets the geometry decoder read the X address from the whole block before the function
         // is queued, so ToolGeometryX is already set when the list is processed.
         DecodeGeometryTool(aTSFunction, _CodeElements, _ProgramContext);
         // Inserting at index 0 puts the tool change ahead of every auxiliary function already
         // collected for this block.
         _AuxFunctions.Insert(0, aTSFunction);
      }

      /// <summary>
      /// Fills ToolGeometryX from the block's X address. Only the first X element is read and
      /// flagged as used, so any further X elements stay unflagged for other consumers. If the
      /// block has no X address, the value comes from GetVariableValue for X instead.
      /// </summary>
      public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lItem in _SyntaxCodeElements)
         {
            if (lItem.Key.ICEquals(EnumAddressCode.AXIS_X)) //Tool geometry X
            {
               _Function.ToolGeometryX = GetFunctionParameter<int>(EnumAddressCode.AXIS_X, lItem.Value.First().RightOperand);
               lItem.Value.First().IsUsed = true;
            }
         }
         if (!_Function.IsToolGeometryXDefined)
         {
            _Function.ToolGeometryX = GetVariableValue<int>(EnumAddressCode.AXIS_X);
         }
      }

      /// <summary>
      /// Uses the pattern shared by all the Decode methods here: scan every address in the block,
      /// read the first element of each recognised letter into its property, and flag that element
      /// as used. After the scan, each property still undefined is filled from GetVariableValue for
      /// the same letter. For this macro the letters are E, H, T, R and N, all read as double.
      /// </summary>
      void DecodeTemperatureCompensationSensingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         TemperatureCompensationSensing aFunction = (TemperatureCompensationSensing)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("E"))
            {
               aFunction.PartToolZOffsetVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("H"))
            {
               aFunction.PickUpPositionYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("T"))
            {
               aFunction.SensingDistanceXVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("R"))
            {
               aFunction.FeedingPositionXVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("N"))
            {
               aFunction.SensingDistanceYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }

         // The fallbacks run only after the whole scan. That way a letter present anywhere in the
         // block wins over the stored variable, whatever its order in the dictionary.
         if (!aFunction.IsPartToolZOffsetVariableDefined)
         {
            aFunction.PartToolZOffsetVariable = GetVariableValue<double>("E");
         }
         if (!aFunction.IsPickUpPositionYVariableDefined)
         {
            aFunction.PickUpPositionYVariable = GetVariableValue<double>("H");
         }
         if (!aFunction.IsSensingDistanceXVariableDefined)
         {
            aFunction.SensingDistanceXVariable = GetVariableValue<double>("T");
         }
         if (!aFunction.IsFeedingPositionXVariableDefined)
         {
            aFunction.FeedingPositionXVariable = GetVariableValue<double>("R");
         }
         if (!aFunction.IsSensingDistanceYVariableDefined)
         {
            aFunction.SensingDistanceYVariable = GetVariableValue<double>("N");
         }
      }

      void DecodePartVariablesFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         PartVariables aFunction = (PartVariables)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("T"))
            {
               // Unlike most of the other decoders, this one writes through Set...Value methods
               // rather than assigning properties. The Is...Defined checks below are what tell the
               // fallback whether a letter was set.
               aFunction.SetLoopCounterVariableValue(GetFunctionParameter<int>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("F"))
            {
               aFunction.SetDxIVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("Y"))
            {
               aFunction.SetYiVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals(EnumAddressCode.AXIS_X))
            {
               aFunction.SetPart3XVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("M"))
            {
               aFunction.SetPart3YVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("R"))
            {
               aFunction.SetPart3ZVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("N"))
            {
               aFunction.SetUnloadingZoneXVersion2VariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("Q"))
            {
               aFunction.SetBarrelFloorStopVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("I"))
            {
               aFunction.SetMaximumNumberFillingsVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals(EnumAddressCode.TOOL_OFFSET_NUMBER))
            {
               aFunction.SetNumberFillingsVariableValue(GetFunctionParameter<int>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("D"))
            {
               aFunction.SetParameterDVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("V"))
            {
               aFunction.SetParameterVVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("W"))
            {
               aFunction.SetParameterWVariableValue(GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand));
               keyValue.Value.First().IsUsed = true;
            }
         }

         // Each fallback reads the stored value for the same letter used in the scan, so T feeds
         // the loop counter, F feeds DxI, and so on. A macro call that omits a letter therefore
         // still gets a value for every field.
         if (!aFunction.IsLoopCounterVariableDefined)
         {
            aFunction.SetLoopCounterVariableValue(GetVariableValue<int>("T"));
         }
         if (!aFunction.IsDxIVariableDefined)
         {
            aFunction.SetDxIVariableValue(GetVariableValue<double>("F"));
         }
         if (!aFunction.IsYiVariableDefined)
         {
            aFunction.SetYiVariableValue(GetVariableValue<double>("Y"));
         }
         if (!aFunction.IsPart3XVariableDefined)
         {
            aFunction.SetPart3XVariableValue(GetVariableValue<double>(EnumAddressCode.AXIS_X));
         }
         if (!aFunction.IsPart3YVariableDefined)
         {
            aFunction.SetPart3YVariableValue(GetVariableValue<double>("M"));
         }
         if (!aFunction.IsPart3ZVariableDefined)
         {
            aFunction.SetPart3ZVariableValue(GetVariableValue<double>("R"));
         }
         if (!aFunction.IsUnloadingZoneXVersion2VariableDefined)
         {
            aFunction.SetUnloadingZoneXVersion2VariableValue(GetVariableValue<double>("N"));
         }
         if (!aFunction.IsBarrelFloorStopVariableDefined)
         {
            aFunction.SetBarrelFloorStopVariableValue(GetVariableValue<double>("Q"));
         }
         if (!aFunction.IsMaximumNumberFillingsVariableDefined)
         {
            aFunction.SetMaximumNumberFillingsVariableValue(GetVariableValue<double>("I"));
         }
         // The fallback keeps the integer type used in the scan, so the number of fillings stays
         // an int whether it came from the block or from the stored variable.
         if (!aFunction.IsNumberFillingsVariableDefined)
         {
            aFunction.SetNumberFillingsVariableValue(GetVariableValue<int>(EnumAddressCode.TOOL_OFFSET_NUMBER));
         }
         if (!aFunction.IsParameterDVariableDefined)
         {
            aFunction.SetParameterDVariableValue(GetVariableValue<double>("D"));
         }
         if (!aFunction.IsParameterVVariableDefined)
         {
            aFunction.SetParameterVVariableValue(GetVariableValue<double>("V"));
         }
         if (!aFunction.IsParameterWVariableDefined)
         {
            aFunction.SetParameterWVariableValue(GetVariableValue<double>("W"));
         }
      }

      /// <summary>
      /// Reads only F, into the X retraction value. Other letters in the block are left unflagged
      /// for whatever processes the block next.
      /// </summary>
      void DecodeInitialCuttingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         InitialCutting aFunction = (InitialCutting)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("F"))
            {
               aFunction.RetractionXVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }

         // With no F in the block, the retraction value comes from the stored F variable.
         if (!aFunction.IsRetractionXVariableDefined)
         {
            aFunction.RetractionXVariable = GetVariableValue<double>("F");
         }
      }

      /// <summary>
      /// Reads only H, into the Y pick-up position, with the stored H variable as fallback.
      /// </summary>
      void DecodePositionCuttingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         PositionCutting aFunction = (PositionCutting)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("H"))
            {
               aFunction.PickUpPositionYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }

         if (!aFunction.IsPickUpPositionYVariabled)
         {
            aFunction.PickUpPositionYVariable = GetVariableValue<double>("H");
         }
      }

      /// <summary>
      /// This scan uses separate if statements instead of an else-if chain. Each key can match at
      /// most one letter, so the result is the same: H, I, B, D and G each fill one double field
      /// from their first element.
      /// </summary>
      void DecodePartFeedingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         PartFeeding aFunction = (PartFeeding)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("H"))
            {
               aFunction.PickUpPositionYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            if (keyValue.Key.ICEquals("I"))
            {
               aFunction.FeedingPositionXVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            if (keyValue.Key.ICEquals("B"))
            {
               aFunction.FeedingPositionYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            if (keyValue.Key.ICEquals("D"))
            {
               aFunction.CloseComponentInPositiveXDirectionValue = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            if (keyValue.Key.ICEquals("G"))
            {
               aFunction.ParameterGVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }

         // The five fallbacks mirror the five letters above and fill any field the block left
         // undefined from the stored variable of the same letter.
         if (!aFunction.IsPickUpPositionYVariabled)
         {
            aFunction.PickUpPositionYVariable = GetVariableValue<double>("H");
         }
         if (!aFunction.IsFeedingPositionXVariabled)
         {
            aFunction.FeedingPositionXVariable = GetVariableValue<double>("I");
         }
         if (!aFunction.IsFeedingPositionYVariabled)
         {
            aFunction.FeedingPositionYVariable = GetVariableValue<double>("B");
         }
         if (!aFunction.IsCloseComponentInPositiveXDirectionVariabled)
         {
            aFunction.CloseComponentInPositiveXDirectionValue = GetVariableValue<double>("D");
         }
         if (!aFunction.IsParameterGVariabled)
         {
            aFunction.ParameterGVariable = GetVariableValue<double>("G");
         }
      }

      /// <summary>
      /// Reads ten letters, all as doubles: T, F, H, P, I, B, D, G, L and W, each into one
      /// end-of-bar field. Letters the block lacks are filled from the stored variables afterwards.
      /// </summary>
      void DecodeEndOfBarTestFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         EndOfBarTest aFunction = (EndOfBarTest)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("T"))
            {
               aFunction.SensingDistanceXVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("F"))
            {
               aFunction.FeedingAxisZVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("H"))
            {
               aFunction.FeedingPositionYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("P"))
            {
               aFunction.OldTransferDiameterVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("I"))
            {
               aFunction.BarEndWarningRetractPositionYVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("B"))
            {
               aFunction.PartFeedStopDistanceVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("D"))
            {
               aFunction.BarEndWarningFeedStopDistanceVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("G"))
            {
               aFunction.PartFeedStopDistanceFromWithdrawalPositionVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("L"))
            {
               aFunction.ParameterLVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("W"))
            {
               aFunction.ParameterWVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }

         // All ten fallbacks run after the scan, each guarded by its own defined flag, so only the
         // fields missing from the block are read from stored variables.
         if (!aFunction.IsSensingDistanceXVariabled)
         {
            aFunction.SensingDistanceXVariable = GetVariableValue<double>("T");
         }
         if (!aFunction.IsFeedingAxisZVariabled)
         {
            aFunction.FeedingAxisZVariable = GetVariableValue<double>("F");
         }
         if (!aFunction.IsFeedingPositionYVariabled)
         {
            aFunction.FeedingPositionYVariable = GetVariableValue<double>("H");
         }
         if (!aFunction.IsOldTransferDiameterVariabled)
         {
            aFunction.OldTransferDiameterVariable = GetVariableValue<double>("P");
         }
         if (!aFunction.IsBarEndWarningRetractPositionYVariabled)
         {
            aFunction.BarEndWarningRetractPositionYVariable = GetVariableValue<double>("I");
         }
         if (!aFunction.IsPartFeedStopDistanceVariabled)
         {
            aFunction.PartFeedStopDistanceVariable = GetVariableValue<double>("B");
         }
         if (!aFunction.IsBarEndWarningFeedStopDistanceVariabled)
         {
            aFunction.BarEndWarningFeedStopDistanceVariable = GetVariableValue<double>("D");
         }
         if (!aFunction.IsPartFeedStopDistanceFromWithdrawalPositionVariabled)
         {
            aFunction.PartFeedStopDistanceFromWithdrawalPositionVariable = GetVariableValue<double>("G");
         }
         if (!aFunction.IsParameterLVariabled)
         {
            aFunction.ParameterLVariable = GetVariableValue<double>("L");
         }
         if (!aFunction.IsParameterWVariabled)
         {
            aFunction.ParameterWVariable = GetVariableValue<double>("W");
         }
      }

      /// <summary>
      /// Reads only H, into the Z feeding position, with the stored H variable as fallback.
      /// </summary>
      private void DecodePartPickOffFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         PartPickOff aFunction = (PartPickOff)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("H"))
            {
               aFunction.FeedingPositionZVariable = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }

         if (!aFunction.IsFeedingPositionZVariabled)
         {
            aFunction.FeedingPositionZVariable = GetVariableValue<double>("H");
         }
      }

      /// <summary>
      /// Stores each recognised letter into the function's Parameters collection, keyed by the same
      /// letter or address code. M, K, Q and U are read as int, and all other letters as double.
      /// This decoder has no fallback step, so a letter absent from the block leaves Parameters
      /// without a value for it.
      /// </summary>
      public void DecodeG964Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         G964_PP_ST26_Twister aFunction = (G964_PP_ST26_Twister)_Function;

         foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
         {
            if (keyValue.Key.ICEquals("T"))
            {
               aFunction.Parameters["T"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("M"))
            {
               aFunction.Parameters["M"] = GetFunctionParameter<int>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("H"))
            {
               aFunction.Parameters["H"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("K"))
            {
               aFunction.Parameters["K"] = GetFunctionParameter<int>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("R"))
            {
               aFunction.Parameters["R"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("N"))
            {
               aFunction.Parameters["N"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("Q"))
            {
               aFunction.Parameters["Q"] = GetFunctionParameter<int>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("U"))
            {
               aFunction.Parameters["U"] = GetFunctionParameter<int>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("P"))
            {
               aFunction.Parameters["P"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("J"))
            {
               aFunction.Parameters["J"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("S"))
            {
               aFunction.Parameters["S"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals(EnumAddressCode.TOOL_OFFSET_NUMBER))
            {
               aFunction.Parameters[EnumAddressCode.TOOL_OFFSET_NUMBER] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("B"))
            {
               aFunction.Parameters["B"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("G"))
            {
               aFunction.Parameters["G"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("L"))
            {
               aFunction.Parameters["L"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
            else if (keyValue.Key.ICEquals("W"))
            {
               aFunction.Parameters["W"] = GetFunctionParameter<double>(keyValue.Key, keyValue.Value.First().RightOperand);
               keyValue.Value.First().IsUsed = true;
            }
         }
      }
   }
}
