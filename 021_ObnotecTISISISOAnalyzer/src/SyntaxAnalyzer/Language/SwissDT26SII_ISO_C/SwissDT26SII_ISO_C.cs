/*
 * Extends TMCISOLanguageAsiaMachine2Channel by seeding program variables from embedded data,
 * adding G main functions and M auxiliary functions to the per-channel tables, and registering
 * parameter decoders for the G908, G923 and G945 functions. Each override calls the base first and
 * then adds to the dictionary it returns, so the base must already hold the groups these methods
 * index. Decoders are found by function type. Each decoder casts the function it receives, walks
 * the letter-keyed parameters, and stores the integer read from the first element in a field or
 * appends it to a list. Function objects built here are created once and the same references are
 * added to every channel group.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_C
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Singletons;
  using Obnotec.TISIS.ISOAnalyzer.Cycles;
  using Obnotec.TISIS.ISOAnalyzer.Data;
  using Obnotec.TISIS.ISOAnalyzer.Data.Features;
  using Obnotec.TISIS.ISOAnalyzer.Functions;
  using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
  using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
  using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
  using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

  /// <summary>
  /// Machine-specific language layer whose overrides only add to what the base class builds and
  /// never remove entries.
  /// </summary>
  public class SwissDT26SII_ISO_C : TMCISOLanguageAsiaMachine2Channel
  {
    #region Constructors & Destructors

    /// <summary>
    /// Adds no state of its own; both arguments go unchanged to the base constructor.
    /// </summary>
    public SwissDT26SII_ISO_C(int _NbChannel, FeaturesManagementBase _Features)
      : base(_NbChannel, _Features)
    {
    }

    #endregion Constructors & Destructors

    #region Public Methods

    /// <summary>
    /// Writes a fixed table of program variables on top of the base settings, scaling some of the
    /// values by a unit-dependent divisor.
    /// </summary>
    public override void InitProgramVariables(VariableSettings _Variables, ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
    {
      // The base setup runs first, so every variable written below is set after whatever the base
      // configured.
      base.InitProgramVariables(_Variables, _Unit);

      // Axes Variables Setting.
      double convertToRadius = EmbeddedDataReader.GetDouble(52488);
      // Imperial programs replace the embedded divisor with 25.4, the number of millimetres in an
      // inch. A stored 50.8 is then passed on as 2.0.
      if (ISIS.ISOAnalyzer.Data.EnumUnit.Imperial == _Unit)
      {
        convertToRadius = 25.4;
      }

      // Each entry reads three embedded values: an int index at offset n, an int kind at n+4 and a
      // double value at n+8. The next entry starts at n+16, as 52508 → 52524 shows.
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52508), EmbeddedDataReader.GetInt(52512), EmbeddedDataReader.GetDouble(52516));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52524), EmbeddedDataReader.GetInt(52528), EmbeddedDataReader.GetDouble(52532));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52540), EmbeddedDataReader.GetInt(52544), EmbeddedDataReader.GetDouble(52548));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52556), EmbeddedDataReader.GetInt(52560), EmbeddedDataReader.GetDouble(52564));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52572), EmbeddedDataReader.GetInt(52576), EmbeddedDataReader.GetDouble(52580));
      // From here some entries divide their value by convertToRadius and others pass it unchanged.
      // Which ones are divided is fixed per line, so moving a value between lines changes its
      // scaling.
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52588), EmbeddedDataReader.GetInt(52592), EmbeddedDataReader.GetDouble(52596) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52604), EmbeddedDataReader.GetInt(52608), EmbeddedDataReader.GetDouble(52612) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52620), EmbeddedDataReader.GetInt(52624), EmbeddedDataReader.GetDouble(52628) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52636), EmbeddedDataReader.GetInt(52640), EmbeddedDataReader.GetDouble(52644) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52652), EmbeddedDataReader.GetInt(52656), EmbeddedDataReader.GetDouble(52660) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52668), EmbeddedDataReader.GetInt(52672), EmbeddedDataReader.GetDouble(52676) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52684), EmbeddedDataReader.GetInt(52688), EmbeddedDataReader.GetDouble(52692) / convertToRadius);
      // This entry and several later ones keep the raw embedded value, unaffected by the unit
      // choice.
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52700), EmbeddedDataReader.GetInt(52704), EmbeddedDataReader.GetDouble(52708));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52716), EmbeddedDataReader.GetInt(52720), EmbeddedDataReader.GetDouble(52724) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52732), EmbeddedDataReader.GetInt(52736), EmbeddedDataReader.GetDouble(52740));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52748), EmbeddedDataReader.GetInt(52752), EmbeddedDataReader.GetDouble(52756));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52764), EmbeddedDataReader.GetInt(52768), EmbeddedDataReader.GetDouble(52772) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52780), EmbeddedDataReader.GetInt(52784), EmbeddedDataReader.GetDouble(52788));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52796), EmbeddedDataReader.GetInt(52800), EmbeddedDataReader.GetDouble(52804));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52812), EmbeddedDataReader.GetInt(52816), EmbeddedDataReader.GetDouble(52820) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52828), EmbeddedDataReader.GetInt(52832), EmbeddedDataReader.GetDouble(52836) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52844), EmbeddedDataReader.GetInt(52848), EmbeddedDataReader.GetDouble(52852) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52860), EmbeddedDataReader.GetInt(52864), EmbeddedDataReader.GetDouble(52868) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52876), EmbeddedDataReader.GetInt(52880), EmbeddedDataReader.GetDouble(52884) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52892), EmbeddedDataReader.GetInt(52896), EmbeddedDataReader.GetDouble(52900));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52908), EmbeddedDataReader.GetInt(52912), EmbeddedDataReader.GetDouble(52916));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52924), EmbeddedDataReader.GetInt(52928), EmbeddedDataReader.GetDouble(52932));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52940), EmbeddedDataReader.GetInt(52944), EmbeddedDataReader.GetDouble(52948));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52956), EmbeddedDataReader.GetInt(52960), EmbeddedDataReader.GetDouble(52964));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52972), EmbeddedDataReader.GetInt(52976), EmbeddedDataReader.GetDouble(52980) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(52988), EmbeddedDataReader.GetInt(52992), EmbeddedDataReader.GetDouble(52996));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53004), EmbeddedDataReader.GetInt(53008), EmbeddedDataReader.GetDouble(53012));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53020), EmbeddedDataReader.GetInt(53024), EmbeddedDataReader.GetDouble(53028));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53036), EmbeddedDataReader.GetInt(53040), EmbeddedDataReader.GetDouble(53044));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53052), EmbeddedDataReader.GetInt(53056), EmbeddedDataReader.GetDouble(53060) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53068), EmbeddedDataReader.GetInt(53072), EmbeddedDataReader.GetDouble(53076) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53084), EmbeddedDataReader.GetInt(53088), EmbeddedDataReader.GetDouble(53092) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53100), EmbeddedDataReader.GetInt(53104), EmbeddedDataReader.GetDouble(53108) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53116), EmbeddedDataReader.GetInt(53120), EmbeddedDataReader.GetDouble(53124) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53132), EmbeddedDataReader.GetInt(53136), EmbeddedDataReader.GetDouble(53140) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53148), EmbeddedDataReader.GetInt(53152), EmbeddedDataReader.GetDouble(53156) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53164), EmbeddedDataReader.GetInt(53168), EmbeddedDataReader.GetDouble(53172) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53180), EmbeddedDataReader.GetInt(53184), EmbeddedDataReader.GetDouble(53188) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53196), EmbeddedDataReader.GetInt(53200), EmbeddedDataReader.GetDouble(53204));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53212), EmbeddedDataReader.GetInt(53216), EmbeddedDataReader.GetDouble(53220) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53228), EmbeddedDataReader.GetInt(53232), EmbeddedDataReader.GetDouble(53236) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53244), EmbeddedDataReader.GetInt(53248), EmbeddedDataReader.GetDouble(53252));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53260), EmbeddedDataReader.GetInt(53264), EmbeddedDataReader.GetDouble(53268));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53276), EmbeddedDataReader.GetInt(53280), EmbeddedDataReader.GetDouble(53284));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53292), EmbeddedDataReader.GetInt(53296), EmbeddedDataReader.GetDouble(53300));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53308), EmbeddedDataReader.GetInt(53312), EmbeddedDataReader.GetDouble(53316) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53324), EmbeddedDataReader.GetInt(53328), EmbeddedDataReader.GetDouble(53332) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53340), EmbeddedDataReader.GetInt(53344), EmbeddedDataReader.GetDouble(53348) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53356), EmbeddedDataReader.GetInt(53360), EmbeddedDataReader.GetDouble(53364));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53372), EmbeddedDataReader.GetInt(53376), EmbeddedDataReader.GetDouble(53380) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53388), EmbeddedDataReader.GetInt(53392), EmbeddedDataReader.GetDouble(53396) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53404), EmbeddedDataReader.GetInt(53408), EmbeddedDataReader.GetDouble(53412) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53420), EmbeddedDataReader.GetInt(53424), EmbeddedDataReader.GetDouble(53428) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53436), EmbeddedDataReader.GetInt(53440), EmbeddedDataReader.GetDouble(53444) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53452), EmbeddedDataReader.GetInt(53456), EmbeddedDataReader.GetDouble(53460) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53468), EmbeddedDataReader.GetInt(53472), EmbeddedDataReader.GetDouble(53476));
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53484), EmbeddedDataReader.GetInt(53488), EmbeddedDataReader.GetDouble(53492) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53500), EmbeddedDataReader.GetInt(53504), EmbeddedDataReader.GetDouble(53508) / convertToRadius);
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53516), EmbeddedDataReader.GetInt(53520), EmbeddedDataReader.GetDouble(53524) / convertToRadius);
      // Last entry of the table; its value is scaled like most of the entries before it.
      SetProgramVariable(_Variables, EmbeddedDataReader.GetInt(53532), EmbeddedDataReader.GetInt(53536), EmbeddedDataReader.GetDouble(53540) / convertToRadius);
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Get List of MainFunctions.
    /// </summary>
    /// <param name="_NbChannel"></param>
    /// <returns></returns>
    protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
    {
      // Starts from the base table keyed by channel number and group key; everything below is
      // added into these same inner dictionaries.
      Dictionary<int, Dictionary<string, IInterpretableFunction>> mainFunctGroups = base.GetLanguageSpecificGMainFunctions(_NbChannel);

      // Generate Commun Function
      Dictionary<string, IInterpretableFunction> counterSpindleGMainFunctions = new Dictionary<string, IInterpretableFunction>();
      // Holds functions that go to one group only, picked by an embedded key at the loop below.
      Dictionary<string, IInterpretableFunction> coolantGMainFunctions = new Dictionary<string, IInterpretableFunction>();
      // Functions placed here are added to every channel from 1 to _NbChannel.
      Dictionary<string, IInterpretableFunction> commonChGMainFunctions = new Dictionary<string, IInterpretableFunction>();

      // The counter-spindle function goes only to the group chosen at the first loop below.
      counterSpindleGMainFunctions.Add("G904", new G904_PP_DT_Counter_Spindle_WG_Management());
      coolantGMainFunctions.Add("G908", new G908_PP_BASE_ASIA_CoolantManagement());
      // G923 and G945 go to every channel, together with the cleaning-stop function keyed by a
      // resource string.
      commonChGMainFunctions.Add("G923", new G923_PP_BASE_BasicExtractor_Management());
      commonChGMainFunctions.Add("G945", new G945_PP_DT_CleaningBackSpindleManagement());
      // Holder89.CreateCleaningStopFunction is called once, so all channels share that one object.
      commonChGMainFunctions.Add(StringResources.GetMessage(12246), Holder89.CreateCleaningStopFunction());

      foreach (KeyValuePair<string, IInterpretableFunction> function in counterSpindleGMainFunctions)
      {
        // Indexing throws KeyNotFoundException if the base table lacks this embedded group key.
        // Dictionary.Add throws ArgumentException if the base already registered the same G code
        // there.
        mainFunctGroups[EmbeddedDataReader.GetInt(53548)].Add(function.Key, function.Value);
      }

      foreach (KeyValuePair<string, IInterpretableFunction> function in coolantGMainFunctions)
      {
        // Coolant functions go to the group picked by a second embedded key. It may be the same
        // group as the counter-spindle one; the keys differ, so both fit.
        mainFunctGroups[EmbeddedDataReader.GetInt(53552)].Add(function.Key, function.Value);
      }

      // Add the commons Main functions to all the channels.
      for (int iChannel = 1; iChannel <= _NbChannel; iChannel++)
      {
        // Unlike the M auxiliary setup, there is no ContainsKey check here. The base must already
        // provide a group for each channel 1.._NbChannel, or the indexer throws.
        foreach (KeyValuePair<string, IInterpretableFunction> function in commonChGMainFunctions)
        {
          // The same instance is added to each channel. With _NbChannel = 2, channels 1 and 2 both
          // reference one G923 object.
          mainFunctGroups[iChannel].Add(function.Key, function.Value);
        }
      }

      // Returns the base dictionary with the entries added in place, not a copy.
      return mainFunctGroups;
    }

    /// <summary>
    /// Override the decoding methods for specific AuxFunctions.
    /// </summary>
    /// <returns></returns>
    protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
    {
      // The map is keyed by the runtime type of a function object; the matching FunctionDecoder is
      // the delegate used to fill that object's parameters.
      Dictionary<Type, FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();

      // The G904 decoder is registered under CounterSpindleWorkingGangDTMachine. The decoder is
      // chosen by that type, not by the G code string.
      functionDecoders.Add(typeof(CounterSpindleWorkingGangDTMachine), new FunctionDecoder(this.DecodeG904Function));
      functionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), new FunctionDecoder(this.DecodeG908Function));
      functionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), new FunctionDecoder(this.DecodeG923Function));
      // Add throws ArgumentException if the base map already holds any of these types.
      functionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), new FunctionDecoder(this.DecodeG945Function));

      // Returns the base map with these four decoders added.
      return functionDecoders;
    }

    /// <summary>
    /// Get Auxiliar functions.
    /// </summary>
    /// <returns></returns>
    protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
    {
      // Starts from the base M auxiliary table, which may or may not hold a group for each
      // channel.
      Dictionary<int, IDictionary<string, IInterpretableFunction>> mAuxFunctGroups = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

      // Add M-functions for all channels.
      Dictionary<string, IInterpretableFunction> commonChMAuxFunctions = new Dictionary<string, IInterpretableFunction>();

      // Add the functions according to the existence of Pinza Tol.
      if (_Features.IsPinzaTolLeft())
      {
        // With a left Pinza Tol, these five codes map to SingletonHolder28 functions. Otherwise
        // the same five keys map to TokenHolder57 functions, so the key set is identical in both
        // branches.
        commonChMAuxFunctions.Add(StringResources.GetMessage(11162), SingletonHolder28.CreateEnabledFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11169), SingletonHolder28.CreateEnabledFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11176), SingletonHolder28.CreateEnabledFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11194), SingletonHolder28.CreateEnabledFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11230), SingletonHolder28.CreateEnabledFunction());
      }
      else
      {
        // Each Create call yields the object stored under its key. The objects are shared by all
        // channels through the copy and add loop below.
        commonChMAuxFunctions.Add(StringResources.GetMessage(11162), TokenHolder57.CreateAlternateMAuxFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11169), TokenHolder57.CreateAlternateMAuxFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11176), TokenHolder57.CreateAlternateMAuxFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11194), TokenHolder57.CreateAlternateMAuxFunction());
        commonChMAuxFunctions.Add(StringResources.GetMessage(11230), TokenHolder57.CreateAlternateMAuxFunction());
      }

      // Generate Commun Function
      commonChMAuxFunctions.Add(StringResources.GetMessage(11071), SingletonHolder0275.CreateSpindleFunction());
      // These three entries are added whatever the Pinza Tol state is.
      commonChMAuxFunctions.Add(StringResources.GetMessage(8356), Holder27.CreateAuxFunctionB());
      commonChMAuxFunctions.Add(StringResources.GetMessage(12253), StaticHolder0152.CreateAuxFunctionC());

      // Add the commons Main functions depending on the channel.
      for (int iChannel = 1; iChannel <= _NbChannel; iChannel++)
      {
        // Channels the base left out get a group of their own here, so after the loop every
        // channel 1.._NbChannel has one.
        if (!mAuxFunctGroups.ContainsKey(iChannel))
        {
          // The copy constructor gives each new channel its own dictionary. The function objects
          // inside are still the same references as in commonChMAuxFunctions.
          mAuxFunctGroups.Add(iChannel, new Dictionary<string, IInterpretableFunction>(commonChMAuxFunctions));
        }
        else
        {
          foreach (KeyValuePair<string, IInterpretableFunction> function in commonChMAuxFunctions)
          {
            // For channels the base already populated, Add throws ArgumentException if the base
            // used any of these same keys.
            mAuxFunctGroups[iChannel].Add(function.Key, function.Value);
          }
        }
      }

      // Returns the base table, now holding the common M functions in every channel group.
      return mAuxFunctGroups;
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Set a program variable.
    /// </summary>
    /// <param name="_Variables"></param>
    /// <param name="_Index"></param>
    /// <param name="_Kind"></param>
    /// <param name="_Value"></param>
    private static void SetProgramVariable(VariableSettings _Variables, int _Index, int _Kind, double _Value)
    {
      // Gets the settings object from _Variables through SingletonHolder95. It then builds a value
      // from the kind and the number through InstanceHolder0511 and stores it at _Index through
      // InstanceHolder294.
      InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), _Index, InstanceHolder0511.CreateValue(_Kind, _Value));
    }

    /// <summary>
    /// Decode parameter of G908_PP_BASE_COOLANT_MANAGEMENT.
    /// </summary>
    /// <param name="_IInterpretableFunction"></param>
    /// <param name="_ParameterSetValues"></param>
    /// <param name="_CtxProgram"></param>
    private void DecodeG908Function(IInterpretableFunction _IInterpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ParameterSetValues, ProgramContext _CtxProgram)
    {
      // The cast throws InvalidCastException if the decoder is given any other function type. The
      // registration map is what keeps the types matched.
      G908_PP_BASE_ASIA_CoolantManagement g908MainFunction = (G908_PP_BASE_ASIA_CoolantManagement)_IInterpretableFunction;

      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in _ParameterSetValues)
      {
        // ToUpper makes parameter letters case-insensitive; letters not listed below are skipped.
        switch (parameter.Key.ToUpper())
        {
          case "J":
            {
              // Only the first element's value is used, and First() throws on an empty list. For
              // parameter "j" with value 3, the string "J3" is appended to Refrigeration.
              g908MainFunction.Refrigeration.Add("J" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              // The first element is flagged through IsFunctionParameterUsedAddLine after its
              // value has been read.
              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "D":
            {
              // Same pattern as J: the letter is prefixed to the integer and appended. With D = 2,
              // TwoPressuresRefrigeration gets "D2".
              g908MainFunction.TwoPressuresRefrigeration.Add("D" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "E":
            {
              // E values go to ExtendedRefrigeration, for example "E1".
              g908MainFunction.ExtendedRefrigeration.Add("E" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "R":
            {
              // R appends to Pressure as "R" plus the integer.
              g908MainFunction.Pressure.Add("R" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "S":
            {
              // S appends to Stop as "S" plus the integer.
              g908MainFunction.Stop.Add("S" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "A":
            {
              // A appends to SoluableOil as "A" plus the integer.
              g908MainFunction.SoluableOil.Add("A" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "W":
            {
              // W appends to AirBlow as "W" plus the integer.
              g908MainFunction.AirBlow.Add("W" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "F":
            {
              // F appends to FluxManagement as "F" plus the integer.
              g908MainFunction.FluxManagement.Add("F" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "B":
            {
              // B appends to NozzleArmCentralization as "B" plus the integer.
              g908MainFunction.NozzleArmCentralization.Add("B" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "T":
            {
              // T appends to RefrigerationConductLavation; every case keeps the
              // letter-plus-integer form.
              g908MainFunction.RefrigerationConductLavation.Add("T" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }
        }
      }
    }

    /// <summary>
    /// Decode parameter of G923_PP_BASE_BasicExtractor_Management.
    /// </summary>
    /// <param name="_IInterpretableFunction"></param>
    /// <param name="_ParameterSetValues"></param>
    /// <param name="_CtxProgram"></param>
    private void DecodeG923Function(IInterpretableFunction _IInterpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ParameterSetValues, ProgramContext _CtxProgram)
    {
      // The cast throws for any other function type. P and F below differ in how repeated values
      // are kept.
      G923_PP_BASE_BasicExtractor_Management g923MainFunction = (G923_PP_BASE_BasicExtractor_Management)_IInterpretableFunction;
      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in _ParameterSetValues)
      {
        switch (parameter.Key.ToUpper())
        {
          case "P":
            {
              // P is appended to PartNumber, so repeated keys accumulate. If keys "p" and "P" both
              // appear, both entries land in the list.
              g923MainFunction.PartNumber.Add("P" + this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value));

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "F":
            {
              // F overwrites ExtractorSpeed, so when several keys map to F, only the last one
              // visited survives.
              g923MainFunction.ExtractorSpeed = this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value);

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }
        }
      }
    }

    /// <summary>
    /// Decode parameters of G945_PP_DT_CleaningBackSpindleManagement.
    /// </summary>
    /// <param name="_IInterpretableFunction"></param>
    /// <param name="_ParameterSetValues"></param>
    /// <param name="_CtxProgram"></param>
    private void DecodeG945Function(IInterpretableFunction _IInterpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ParameterSetValues, ProgramContext _CtxProgram)
    {
      // The cast throws unless the function is a G945_PP_DT_CleaningBackSpindleManagement.
      G945_PP_DT_CleaningBackSpindleManagement g945MainFunction = (G945_PP_DT_CleaningBackSpindleManagement)_IInterpretableFunction;

      foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in _ParameterSetValues)
      {
        switch (parameter.Key.ToUpper())
        {
          case "P":
            {
              // P sets GroupCleaningNumber from the first element's integer. First() throws if the
              // list is empty.
              g945MainFunction.GroupCleaningNumber = this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value);

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }

          case "L":
            {
              // L sets NumberOfCleaningTimes. Letters other than P and L are skipped without being
              // flagged.
              g945MainFunction.NumberOfCleaningTimes = this.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value);

              this.IsFunctionParameterUsedAddLine(parameter.Value.First(), true);
              break;
            }
        }
      }
    }
    #endregion Private Methods
  }
}
