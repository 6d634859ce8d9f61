/*
 * Adapts the shared PTO language base to this machine's dialect in three ways: it adds three spare
 * program variables, adds G codes to the per-channel function tables, and binds each function type
 * to a decoder method. Each table override first takes the base result and then adds to it.
 * Channel key 0 holds codes valid on every channel and key 1 the main channel, so a code already
 * present under the same key makes Add throw. Each Decode method takes a function with its parsed
 * code elements, reads the first element of each entry and stores its value on the function under
 * the same word address. G920 also derives a simultaneous-axes mask and records channel-spindle
 * synchronisation pairs on the workplan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using System.Diagnostics;
using System.Xml.Schema;
using System.Resources;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    public partial class SwissDECO36TB_10 : PtoLanguageBase
    {
		#region Constructor
        public SwissDECO36TB_10(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        { }
		#endregion

        #region ProgramVariables
        /// <summary>
        /// Runs the base initialisation first, then registers three spare variables: boolean,
        /// integer and real. Each is passed zero for all five numeric arguments and gets an English
        /// description resource.
        /// </summary>
        public override void InitProgramVariables(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);

            this.AddVariable(_Variables, VariablesNames.Instance.GetVariableName(VariablesEnum.SparesBoolean), 0, 0, 0, 0, 0, Data.LanguageStringsResources.EN_BooleanSpareVeriable);
            this.AddVariable(_Variables, VariablesNames.Instance.GetVariableName(VariablesEnum.SparesInteger), 0, 0, 0, 0, 0, Data.LanguageStringsResources.EN_IntegerSpareVeriable);
            this.AddVariable(_Variables, VariablesNames.Instance.GetVariableName(VariablesEnum.SparesFloat), 0, 0, 0, 0, 0, Data.LanguageStringsResources.EN_RealSpareVariable);
        }
        #endregion

		#region Functions
        #region First pass functions
        /// <summary>
        /// Adds G905 to every channel from 1 to _NbChannel, while channel 0 is left as the base
        /// built it. A channel missing from the base result receives the ltMainChannel dictionary
        /// object itself. When several channels are missing, they therefore share one dictionary,
        /// and an entry added later to one of them appears in all of them. With _NbChannel of 0 the
        /// loop does nothing.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> ltResult = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            IDictionary<string, IInterpretableFunction> ltMainChannel = CreateDictionaryFunction();
            ltMainChannel.Add("G905", new MCF905_ToolIndexingOnTurret());


            for (int i = 1; i <= _NbChannel; i++)
            {
                if (!ltResult.ContainsKey(i))
                {
                    ltResult.Add(i, ltMainChannel);
                }
                else
                {
                    // An existing channel table gets each entry added individually, and Add throws
                    // ArgumentException if that channel already has a G905 entry.
                    foreach(KeyValuePair<string, IInterpretableFunction> functionPair in ltMainChannel)
                    {
                        ltResult[i].Add(functionPair.Key, functionPair.Value);
                    }
                }
            }

            return ltResult;
        }
        #endregion

        #region Second  pass functions
        /// <summary>
        /// Uses the same key convention as the other tables: key 0 is shared by every channel and
        /// key 1 is the main channel. Entries placed in the three local tables are merged into the
        /// base result with Add. The result is a Dictionary, so the base must already hold keys 0
        /// and 1 for any added entry; otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> ltAllAuxFunctions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            IDictionary<string, IInterpretableFunction> ltChannelAll = CreateDictionaryFunction();
            IDictionary<string, IInterpretableFunction> ltMainChannel = CreateDictionaryFunction();
            IDictionary<string, IInterpretableFunction> ltMcf = CreateDictionaryFunction();


            foreach(KeyValuePair<string, IInterpretableFunction> functionPair in ltChannelAll)
            {
                ltAllAuxFunctions[ 0].Add(functionPair.Key, functionPair.Value);    // For all channels
            }

            foreach (KeyValuePair<string, IInterpretableFunction> functionPair in ltMainChannel)
            {
                ltAllAuxFunctions[1].Add(functionPair.Key, functionPair.Value);    //  For the main channel
            }

            // ltMcf entries also land on key 0, so they share the all-channels table with
            // ltChannelAll, and the same code in both would make Add throw.
            foreach (KeyValuePair<string, IInterpretableFunction> functionPair in ltMcf)
            {
                ltAllAuxFunctions[0].Add(functionPair.Key, functionPair.Value);    
            }

            return ltAllAuxFunctions;
        }
        #endregion
        #region Decoding functions
        /// <summary>
        /// Builds the decoding tables. G919 goes to the main channel (key 1), G903 and G908 go to
        /// key 0 for every channel, and G920 and G934 go to each channel from 2 to _NbChannel. The
        /// base result must already contain key 0, key 1 and every channel number up to _NbChannel,
        /// because the indexers throw KeyNotFoundException otherwise. With _NbChannel = 3, channels
        /// 2 and 3 each get G920 and G934; with 1, the secondary loop is skipped.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> ltAllMainFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> ltChannelAll = CreateDictionaryFunction();
            Dictionary<string, IInterpretableFunction> ltChannelMain = CreateDictionaryFunction();
            Dictionary<string, IInterpretableFunction> ltChannelSecondary = CreateDictionaryFunction();
            Dictionary<string, IInterpretableFunction> ltMCF = CreateDictionaryFunction();


            ltChannelMain.Add("G919", new G919_ConditionalExtractionPart());
            ltChannelSecondary.Add("G920", new G920_SwissDECO_AxesUsing());
            ltChannelSecondary.Add("G934", new G934_TB_ToolIndexingOnTurret());

            ltChannelAll.Add("G903", new G903_SwissDECO_ToolIndexing());
            ltChannelAll.Add("G908", new G908_SwissDECO_CoolantManagement());


            foreach (KeyValuePair<string, IInterpretableFunction> functionPair in ltChannelMain)    
            {
                ltAllMainFunctions[1].Add(functionPair.Key, functionPair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> functionPair in ltChannelAll)     // For all channel
            {
                ltAllMainFunctions[0].Add(functionPair.Key, functionPair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> functionPair in ltMCF)            //For the MCF channel
            {
                ltAllMainFunctions[0].Add(functionPair.Key, functionPair.Value);
            }

            // Every secondary channel receives the same two function instances created above, not
            // copies of them, because the dictionary values are references.
            for(int i =2; i<= _NbChannel;i++)                                                       // For the other channels
            {
                foreach (KeyValuePair<string, IInterpretableFunction> functionPair in ltChannelSecondary)
                {
                    ltAllMainFunctions[i].Add(functionPair.Key, functionPair.Value);
                }
            }

            return ltAllMainFunctions;
        }

        #endregion

        /// <summary>
        /// Adds nine type-to-decoder entries to the base map. Dictionary.Add throws
        /// ArgumentException if the base already maps one of these types, so each function type can
        /// have only one decoder.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> Result = base.GetLanguageSpecificFunctionDecoders();

            Result.Add(typeof(G900_ChannelBackSpindle_InitializationProgram), DecodeG900BackSpindlePTOFunction);
            Result.Add(typeof(G902_SwissDECO_CheckOperationSensor), DecodeG902SDECO_CheckOperationSensor);
            Result.Add(typeof(G903_SwissDECO_ToolIndexing), DecodeG903ToolIndexing);
            Result.Add(typeof(G905_TB_ToolIndexingOnTurret), DecodeG905TBToolIndexingOnTurret);
            Result.Add(typeof(G908_SwissDECO_CoolantManagement), DecodeG908CoolantManagement);
            Result.Add(typeof(G919_ConditionalExtractionPart), DecodeG919ConditonalExtractionPart);
            Result.Add(typeof(G920_SwissDECO_AxesUsing), DecodeG920AxesUsing);
            Result.Add(typeof(G923_SwissDECO_PartManipulatorManagement), DecodeG923PartManipulatorManagement);
            Result.Add(typeof(G924_TakenPart), DecodeG924TakenPart);

            return Result;
        }

        #region functions decoders
        /// <summary>
        /// The cast is the only step. It checks that the function is a G900 and throws
        /// InvalidCastException otherwise, and none of the code elements are read.
        /// </summary>
        protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G900_ChannelBackSpindle_InitializationProgram TargetedFunction = (G900_ChannelBackSpindle_InitializationProgram)_Function;
        }

        /// <summary>
        /// Scans every entry of the block and acts only on the spindle-number word, ignoring other
        /// addresses. As in all decoders here, only the first element of each entry's list is used,
        /// and First throws InvalidOperationException on an empty list.
        /// </summary>
        private void DecodeG902SDECO_CheckOperationSensor(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G902_SwissDECO_CheckOperationSensor TargetedFunction = (G902_SwissDECO_CheckOperationSensor)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.SpindleNbr)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.SpindleNbr, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));

                    // The same element also gives the direction. The operation flag is false only
                    // when the word reads as G902_Operation.CW, and true for any other value. If
                    // the word yields no enum value, GetValueOrDefault falls back to the enum's
                    // zero value.
                    TargetedFunction.SetOperation(CodeElement.Value.First().Word.As<G902_Operation>().GetValueOrDefault() != G902_Operation.CW);
                }
            }
        }

        /// <summary>
        /// Reads S, CSA and WordAddress.F as int, and the feed, maximum speed, ENSPA and the X, Y
        /// and Z end positions as double. The tool is checked against the turret's tool list before
        /// it is stored. Because the check throws a SyntaxException, any words enumerated after an
        /// unknown tool are left unset.
        /// </summary>
        private void DecodeG903ToolIndexing(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G903_SwissDECO_ToolIndexing TargetedFunction = (G903_SwissDECO_ToolIndexing)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.Tool)
                {
                    // Check if tool is present in list of logical part of real turret
                    if (!TargetedFunction.IsPresentInToolList(GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit)))
                    {
                        throw new SyntaxException("L'outil demandé n'est plus présent dans la turret", CodeElement.Value.First());
                    }

                    TargetedFunction.SetFunctionParameter(WordAddress.Tool, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.SpeedRotation)
                {
                    // Save inttial speed and change speed because of mian function for this programme before exchange

                    DescriptionList.Add(WordAddress.SpeedRotation, "Speed before exchange");
                    DescriptionList.Add(WordAddress.FeedRate, "Feedrate before exchange");

                    // Both parasite elements are built from the S word's element, after the two
                    // description entries are added. A block without an S word therefore creates
                    // neither of them, even if it has a feed word. The new S value is stored only
                    // after them.
                    CreateParasiteCodeElement(WordAddress.SpeedRotation, GlobalVariable.SpeedSpindle, _Function, CodeElement.Value.First());
                    CreateParasiteCodeElement(WordAddress.FeedRate, GlobalVariable.Feedrate, _Function, CodeElement.Value.First()); 
                    

                    TargetedFunction.SetFunctionParameter(WordAddress.SpeedRotation, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));

                }
                else if (CodeElement.Value.First().Key == WordAddress.FeedRate)
                {
                    // The feed word stores only the programmed feed; the saved feed for the
                    // exchange comes from the parasite element above.
                    TargetedFunction.SetFunctionParameter(WordAddress.FeedRate, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.MaxSpeed)
                {
                    //  no description in document
                    TargetedFunction.SetFunctionParameter(WordAddress.MaxSpeed, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.XFinalMove)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.XFinalMove, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.YFinalMove)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.YFinalMove, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.ZFinalMove)
                {
                    // Z is read as a double, like X and Y.
                    TargetedFunction.SetFunctionParameter(WordAddress.ZFinalMove, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.CSA)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.CSA, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.ENSPA) //Spindle enable servo
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.ENSPA, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.F)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.F, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
            }
        }

        /// <summary>
        /// Reads Cc as double, and the tool, secondary-turret flag, maximum speed, Y end and guide
        /// positions and turret-spindle enable as int. Unlike G903, no tool-list check is made
        /// here, and unknown addresses are skipped.
        /// </summary>
        private void DecodeG905TBToolIndexingOnTurret(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G905_TB_ToolIndexingOnTurret TargetedFunction = (G905_TB_ToolIndexingOnTurret)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.Cc)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.Cc, GetFunctionParameter<double>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if(CodeElement.Value.First().Key == WordAddress.Tool)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.Tool, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.ActivateSeconaryTurret)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.ActivateSeconaryTurret, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.MaxSpeed)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.MaxSpeed, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.YFinalPosition)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.YFinalPosition, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.YGuidePosition)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.YGuidePosition, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.EnableTurretSpindle)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.EnableTurretSpindle, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
            }

        }

        /// <summary>
        /// Reads the spindle number, Cc, the four high-position and four mixed-position coolant jet
        /// words, the xy distance mode and ini, all as int. A word outside this chain is ignored.
        /// </summary>
        private void DecodeG908CoolantManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G908_SwissDECO_CoolantManagement TargetedFunction = (G908_SwissDECO_CoolantManagement)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.SpindleNbr)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.SpindleNbr, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }                                                   
                else if (CodeElement.Value.First().Key == WordAddress.Cc)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.Cc, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.HighPositionCoolantJet)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.HighPositionCoolantJet, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.HighPositionCoolantJet1)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.HighPositionCoolantJet1, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.HighPositionCoolantJet2)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.HighPositionCoolantJet2, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.HighPositionCoolantJet3)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.HighPositionCoolantJet3, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.MixPositionCoolantJet)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.MixPositionCoolantJet, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.MixPositionCoolantJet1)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.MixPositionCoolantJet1, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.MixPositionCoolantJet2)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.MixPositionCoolantJet2, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.MixPositionCoolantJet3)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.MixPositionCoolantJet3, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.xyDistanceMesureMode)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.xyDistanceMesureMode, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.ini)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.ini, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
            }
        }

        /// <summary>
        /// Only the spindle number is taken from the block; any other word is ignored.
        /// </summary>
        private void DecodeG919ConditonalExtractionPart(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G919_ConditionalExtractionPart TargetedFunction = (G919_ConditionalExtractionPart)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.SpindleNbr)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.SpindleNbr, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
            }
        }

        /// <summary>
        /// Reads the axes designation as a binary mask and records warnings for spindle-contact and
        /// spindle-distance words. It then forces the simultaneous-axes value K positive before
        /// checking parallel moves. Finally, on channel 1 only, it turns the set bits of K into
        /// channel-spindle pairs on the workplan.
        /// </summary>
        private void DecodeG920AxesUsing(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G920_SwissDECO_AxesUsing TargetedFunction = (G920_SwissDECO_AxesUsing)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.AxesDesignation)
                {
                    // Joins the code text of every sub-element under the first sub-instruction and
                    // removes spaces, giving a string of binary digits. For example, sub-elements
                    // 1, 0, 1, 0, 1, 1 give "101011".
                    string axesString = CodeElement.Value.First().Instruction.SubInstructions.First().SubInstructions.Aggregate(
                        new StringBuilder(),
                        (_Current, _Element) => _Current.Append(_Element.Word.GetRole(ElementRole.Code)))
                        .ToString().Replace(" ", "");

                    // The last three digits form the GSX part, parsed base 2, so "101011" gives
                    // "011" = 3. A string shorter than three characters makes Substring throw
                    // ArgumentOutOfRangeException, and any character other than 0 or 1 makes
                    // Convert.ToInt32 throw FormatException.
                    int gsxActive = Convert.ToInt32(axesString.Substring(axesString.Length - 3), 2);

                    // When the GSX part is zero, as in "1000", nothing is stored and K keeps
                    // whatever value it already had.
                    if (gsxActive > 0)
                    {
                        if(axesString.Length > 3)
                        {
                            //on change bien d'axe
                            Debug.WriteLine("axesPart = " + axesString.Substring(0, axesString.Length - 3));
                            // The digits before the GSX part become K, so "101011" gives "101" =
                            // 5, and the GSX check is then set to 0.
                            int axesPart = Convert.ToInt32(axesString.Substring(0, axesString.Length - 3), 2);

                            // Check if GSX is CX -> MCF on gsx0
                            TargetedFunction.SetFunctionParameter(WordAddress.SimultaneousAxesOfK, axesPart);
                            TargetedFunction.SetSimultaneousAxisCheck(SimultaneousMove.GSX, 0);
                        }
                        else
                        {
                            // With exactly three digits there is no leading part, so the GSX value
                            // itself becomes K; for example, "010" gives 2.
                            TargetedFunction.SetFunctionParameter(WordAddress.SimultaneousAxesOfK, gsxActive);
                            TargetedFunction.SetSimultaneousAxisCheck(SimultaneousMove.GSX, 0);
                        }
                    }
                }
                else if (CodeElement.Value.First().Key == WordAddress.SpindleContactGsx0)
                {
                    // The message is suffixed with K minus the channel's axis count plus one, so K
                    // = 5 with 3 axes gives 3. K is read as stored so far, so the figure depends
                    // on whether the axes designation entry was enumerated before this word.
                    Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException ex = new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException(LanguageResource.GetString("SyntaxG920_GsxOnSpindleNumberScreenred") + (_Function.GetFunctionParameter<int>(WordAddress.SimultaneousAxesOfK) - _Function.Channel.AxesList.Count + 1).ToString(), CodeElement.Value.First().Instruction.Word.GetVariableInstructionKey());
                    // Vue qu'on est au premier passge, on fait une exception DePreexec pour arrêter la décodification du prog.
                    PreExecutionsException ex1 = new PreExecutionsException(ex);
                    // The wrapped exception is recorded through AddWarningList and not thrown, so
                    // the remaining words of the block are still decoded.
                    AddWarningList(ref ex1, CodeElement.Value.First().Instruction.Word.GetVariableInstructionKey());
                }
                else if (CodeElement.Value.First().Key == WordAddress.SpindleDistance)
                {
                    // Same pattern with a fixed message: a spindle-distance word yields a recorded
                    // warning and decoding continues.
                    Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException ex = new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions.SyntaxException(LanguageResource.GetString("SyntaxG920_GsxManagementRequieredButNoParameter"), CodeElement.Value.First().Instruction.Word.GetVariableInstructionKey());
                    // Vue qu'on est au premier passge, on fait une exception DePreexec pour arrêter la décodification du prog.
                    PreExecutionsException ex1 = new PreExecutionsException(ex);
                    AddWarningList(ref ex1, CodeElement.Value.First().Instruction.Word.GetVariableInstructionKey());
                }
            }

            // K is read back after every word has been processed. A positive K skips the loop
            // below entirely.
            int simultaneousAxes = _Function.GetFunctionParameter<int>(WordAddress.SimultaneousAxesOfK);


            // Each pass increments the local copy and stores that local value plus one as K. While
            // the local value is still zero or less, an Err_KWithP warning is recorded; the first
            // positive value runs CheckParallelAxesMove and ends the loop. K = 0 gives one pass
            // that stores 2. K = -2 gives two warning passes storing 0 and then 1, and a third
            // pass that stores 2 and checks.
            while (simultaneousAxes <= 0 && (simultaneousAxes + 1) < 4096)
            {
                simultaneousAxes++;
                try
                {
                    _Function.SetFunctionParameter(WordAddress.SimultaneousAxesOfK, simultaneousAxes + 1);
                    if (simultaneousAxes <= 0)
                    {
                        SyntaxException exception = new SyntaxException(LanguageResources.LanguageResource.GetString("Err_KWithP"));
                        PreExecutionsException warning = new PreExecutionsException(exception);
                        AddWarningList(ref warning, null);
                    }
                    else
                    {
                        CheckParallelAxesMove(_Function);
                    }
                }
                catch (PreExecutionsException Exception)
                {
                    // A non-warning exception whose specialised code is a software or depth limit
                    // only ends the loop, leaving K as last stored. Every other
                    // PreExecutionsException, warnings included, is rethrown to the caller.
                    if (!Exception.Warning && null != Exception.SpecializedException)
                    {
                        if (Exception.SpecializedException.Code == ErrorCode.Err_SoftwareLimit || Exception.SpecializedException.Code == ErrorCode.Err_DepthLimit)
                        {
                            break;
                        }
                    }

                    throw Exception;
                }
            }

            // Only the main channel records synchronised spindles from K.
            if (_Function.Channel.Number == 1)
            {
                // K written in base 2 has its least significant bit last, so 5 gives "101".
                string axesString1 = Convert.ToString(_Function.GetFunctionParameter<int>(WordAddress.SimultaneousAxesOfK), 2);

                // loop to find spindle number (add in Worplan.ListFunctionsSynchronizedSpindles)
                for (int i = axesString1.Length; i >= 1; i--)
                {
                    // Scanning from the last character, a '1' at index i - 1 stands for spindle
                    // Length + 1 - i, so bit 0 is spindle 1. "101" yields spindles 1 and 3, giving
                    // the pairs {1, 1} and {1, 3}.
                    if (axesString1[i - 1] == '1')
                    {

                        // Each pair lists the channel number first and the spindle number second.
                        IList<int> ltSynchronizedChannelsSpindle = new List<int>() { _Function.Channel.Number, axesString1.Length + 1 - i };

                        if (!_Function.Workplan.ListFunctionsSynchronizedSpindles.Contains(ltSynchronizedChannelsSpindle))
                        {
                            _Function.Workplan.ListFunctionsSynchronizedSpindles.Add(ltSynchronizedChannelsSpindle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the nine G923 words: positioning frequency, taken part, position, W, waiting
        /// distance, positioning compensation and the three aspiration words, all as int. An
        /// address outside this chain is ignored.
        /// </summary>
        private void DecodeG923PartManipulatorManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G923_SwissDECO_PartManipulatorManagement TargetedFunction = (G923_SwissDECO_PartManipulatorManagement)_Function;

            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.FrequencyPositioning)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.FrequencyPositioning, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.TakenPart)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.TakenPart, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.Position)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.Position, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.W)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.W, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.DistWaitingTime)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.DistWaitingTime, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.FreqPosiCompencetion)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.FreqPosiCompencetion, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.comAspiration)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.comAspiration, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.waitingTimeAspiration)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.waitingTimeAspiration, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.comAsprationOut)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.comAsprationOut, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
            }
        }

        /// <summary>
        /// Reads the spindle number, taken part and functions to execute as int; other words in the
        /// block are ignored.
        /// </summary>
        private void DecodeG924TakenPart(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G924_TakenPart TargetedFunction = (G924_TakenPart)_Function;
            foreach (var CodeElement in _SyntaxCodeElements)
            {
                if (CodeElement.Value.First().Key == WordAddress.SpindleNbr)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.SpindleNbr, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.TakenPart)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.TakenPart, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
                else if (CodeElement.Value.First().Key == WordAddress.FunctionsToExecute)
                {
                    TargetedFunction.SetFunctionParameter(WordAddress.FunctionsToExecute, GetFunctionParameter<int>(CodeElement.Value.First(), EnumUnit.WithStepUnit));
                }
            }
        }

        #endregion
        #endregion

    }
}
