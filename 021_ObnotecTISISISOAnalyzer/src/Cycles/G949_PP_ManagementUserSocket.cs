/*
 * Interprets the G949 macro as a post-processing function. CreateInstance gives each code element
 * its own object. Interpretation then loads the thirteen letter parameters (A, N, X, Y, B, E, C,
 * D, H, I, J, K, L) into fields and derives a socket code from N. It reports warnings for
 * conflicting or misplaced combinations, then dispatches on the action type. Each branch writes
 * values through InstanceHolder0994.SetValue, keyed by the socket code, and one branch also calls
 * TokenHolder17.SetStatus. Warnings never stop the flow: ExecuteFunction runs after parameter
 * interpretation whatever was reported.
 */
using System.Windows;
using System.Collections.Generic;
using System.Xml.Linq;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// G949: Gestiona las interfaces de usuario
  /// </summary>
  [Function(HelpIdent = "G949", PostProcessor = true,
    Name = "ISOAnalyzerG949_ManagementUserSocket")]
  [MacroParameters(KeyName = "A",
    ParameterName = "ActionType",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_A_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketActionTypeDescription",
    ParameterType = typeof(int),
    IsOptional = false,
    UnitType = EnumUnitType.None,
    LineOrder = 1,
    Name = "ISOAnalyzerManagementUserSocketActionTypeName")]
  [MacroParameters(KeyName = "N",
    ParameterName = "SocketNumber",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_N_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketNumberDescription",
    ParameterType = typeof(int),
    IsOptional = false,
    UnitType = EnumUnitType.None,
    LineOrder = 2,
    Name = "ISOAnalyzerManagementUserSocketNumberName")]
  [MacroParameters(KeyName = "X",
    ParameterName = "InputNumber",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_X_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketInputNumberDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 3,
    Name = "ISOAnalyzerManagementUserSocketInputNumberName")]
  [MacroParameters(KeyName = "Y",
    ParameterName = "OutputNumber",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_Y_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketOutputNumberDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 4,
    Name = "ISOAnalyzerManagementUserSocketOutputNumberName")]
  [MacroParameters(KeyName = "B",
    ParameterName = "ConfigurationOutputOnReset",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_B_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationOutputOnResetDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 5,
    Name = "ISOAnalyzerManagementUserSocketConfigurationOutputOnResetName")]
  [MacroParameters(KeyName = "E",
    ParameterName = "ConfigurationOutputWithOpenDoor",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_E_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 6,
    Name = "ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorName")]
  [MacroParameters(KeyName = "C",
    ParameterName = "ConfigurationOutputTo0",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_C_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationOutputTo0Description",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 7,
    Name = "ISOAnalyzerManagementUserSocketConfigurationOutputTo0Name")]
  [MacroParameters(KeyName = "D",
    ParameterName = "ConfigurationOutputTo1",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_D_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationOutputTo1Description",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 8,
    Name = "ISOAnalyzerManagementUserSocketConfigurationOutputTo1Name")]
  [MacroParameters(KeyName = "H",
    ParameterName = "ConfigurationInputIfDetectedFault",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_H_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 9,
    Name = "ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultName")]
  [MacroParameters(KeyName = "I",
    ParameterName = "ConfigurationInputSensInversion",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_I_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationInputSensInversionDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 10,
    Name = "ISOAnalyzerManagementUserSocketConfigurationInputSensInversionName")]
  [MacroParameters(KeyName = "J",
    ParameterName = "ConfigurationInputDeleteControl",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_J_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 11,
    Name = "ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlName")]
  [MacroParameters(KeyName = "K",
    ParameterName = "ConfigurationInputPermanentControl",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_K_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlDescription",
    ParameterType = typeof(int),
    IsOptional = true,
    UnitType = EnumUnitType.None,
    LineOrder = 12,
    Name = "ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlName")]
  [MacroParameters(KeyName = "L",
    ParameterName = "ConfigurationInputTimeControl",
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_L_PTO.png",
    Description = "ISOAnalyzerManagementUserSocketConfigurationInputTimeControlDescription",
    ParameterType = typeof(double),
    IsOptional = true,
    UnitType = EnumUnitType.Time,
    LineOrder = 13,
    Name = "ISOAnalyzerManagementUserSocketConfigurationInputTimeControlName")]
  public partial class G949_PP_ManagementUserSocket : MacroFunctionBase
  {
    #region Variables internas


    // Per-instance copies of the macro letters, in the order of the MacroParameters attributes;
    // each is filled by the loader calls in InterpreteFunctionParameters and read later by the
    // execute methods.
    int _ActionType;
    int _SocketNumber;
    int _InputNumber;
    int _OutputNumber;
    int _ConfigurationOutputOnReset;
    int _ConfigurationOutputWithOpenDoor;
    int _ConfigurationOutputTo0;
    int _ConfigurationOutputTo1;
    int _ConfigurationInputIfDetectedFault;
    int _ConfigurationInputSensInversion;
    int _ConfigurationInputDeleteControl;
    int _ConfigurationInputPermanentControl;
    // The only non-integer parameter (letter L, a time value). It is the only one loaded through
    // MacroBlockWriter.Invoke, and it is later scaled and truncated to an int before being
    // written.
    double _ConfigurationInputTimeControl;


    // Derived rather than read from the block: a stored base constant plus _SocketNumber. It is
    // the first key argument of every SetValue and SetStatus call, so it must be computed before
    // ExecuteFunction runs.
    int _SocketNumberCode;

    #endregion

    #region Constructores e Inicializadores

    /// <summary>
    /// Constructor de la clase
    /// </summary>
    public G949_PP_ManagementUserSocket()
      : base()
    {
    }


    // Works as a factory: the registered object acts as a prototype, and each call builds a new
    // instance bound to one code element. Because of this, the parameter fields of one parsed
    // block never share storage with another block.
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      G949_PP_ManagementUserSocket clone = new G949_PP_ManagementUserSocket();
      // InitializeWith binds the new instance to the code element before it is returned. Later
      // parameter presence checks and warnings refer to that element through "this".
      clone.InitializeWith(_FunctionCodeElement);
      return clone;
    }
    #endregion

    #region Funciones heredadas de MacroFunctionBase

    /// <summary>
    /// Función que realiza la interpretación de la función
    /// </summary>
    protected override void InterpreteFunction()
    {
      //Iniciamos la interpretacion de la función
      this.InitInterpreteFunction();

      //Interpretamos los parámetros
      this.InterpreteFunctionParameters();

      //Ejecutamos la funcion
      this.ExecuteFunction();

      //Finalizamos la interpretacion de la función
      this.EndInterpreteFunction();
    }

    // Must run before ExecuteFunction, which reads every field set here plus _SocketNumberCode.
    // The method first loads all parameters, then computes the derived socket code, then performs
    // the cross-parameter checks. Every problem found is only reported as a warning, so invalid
    // combinations still reach execution.
    private void InterpreteFunctionParameters()
    {
      // Shared scratch limits, reassigned through NullableAssigner.Assign before each loader call.
      // Each parameter therefore gets its own pair of bounds from the constant table.
      double? firstLimit = null;
      double? secondLimit = null;

      // For A, the first bound comes from GetDouble and the second from GetInt. Both end up in the
      // same double? slots.
      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140104));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140112));
      // Loads A into _ActionType. The call receives the parameter name from StringTable, two flags
      // (each a stored constant tested against zero), a null double? and the two bounds. The same
      // pattern repeats for every integer parameter below.
      ParameterLoader.Apply(this, ref _ActionType, StringTable.GetMessage(4852),
        NumericConstants.GetInt(140096) != 0, NumericConstants.GetInt(140100) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetInt(140124));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140128));
      ParameterLoader.Apply(this, ref _SocketNumber, StringTable.GetMessage(9092),
        NumericConstants.GetInt(140116) != 0, NumericConstants.GetInt(140120) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetInt(140140));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140144));
      ParameterLoader.Apply(this, ref _InputNumber, StringTable.GetMessage(2879),
        NumericConstants.GetInt(140132) != 0, NumericConstants.GetInt(140136) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetInt(140156));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140160));
      ParameterLoader.Apply(this, ref _OutputNumber, StringTable.GetMessage(2873),
        NumericConstants.GetInt(140148) != 0, NumericConstants.GetInt(140152) != 0,
        default(double?), firstLimit, secondLimit);

      // From B onward, each first bound is read with GetDouble and each second with GetInt, as for
      // A. X, N and Y above read both bounds with GetInt.
      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140172));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140180));
      ParameterLoader.Apply(this, ref _ConfigurationOutputOnReset, StringTable.GetMessage(4855),
        NumericConstants.GetInt(140164) != 0, NumericConstants.GetInt(140168) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140192));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140200));
      ParameterLoader.Apply(this, ref _ConfigurationOutputWithOpenDoor, StringTable.GetMessage(2876),
        NumericConstants.GetInt(140184) != 0, NumericConstants.GetInt(140188) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140212));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140220));
      ParameterLoader.Apply(this, ref _ConfigurationOutputTo0, StringTable.GetMessage(9000),
        NumericConstants.GetInt(140204) != 0, NumericConstants.GetInt(140208) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140232));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140240));
      ParameterLoader.Apply(this, ref _ConfigurationOutputTo1, StringTable.GetMessage(9089),
        NumericConstants.GetInt(140224) != 0, NumericConstants.GetInt(140228) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140252));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140260));
      ParameterLoader.Apply(this, ref _ConfigurationInputIfDetectedFault, StringTable.GetMessage(9074),
        NumericConstants.GetInt(140244) != 0, NumericConstants.GetInt(140248) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140272));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140280));
      ParameterLoader.Apply(this, ref _ConfigurationInputSensInversion, StringTable.GetMessage(9077),
        NumericConstants.GetInt(140264) != 0, NumericConstants.GetInt(140268) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140292));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140300));
      ParameterLoader.Apply(this, ref _ConfigurationInputDeleteControl, StringTable.GetMessage(9080),
        NumericConstants.GetInt(140284) != 0, NumericConstants.GetInt(140288) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140312));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140320));
      ParameterLoader.Apply(this, ref _ConfigurationInputPermanentControl, StringTable.GetMessage(9083),
        NumericConstants.GetInt(140304) != 0, NumericConstants.GetInt(140308) != 0,
        default(double?), firstLimit, secondLimit);

      NullableAssigner.Assign(ref firstLimit, NumericConstants.GetDouble(140332));
      NullableAssigner.Assign(ref secondLimit, NumericConstants.GetInt(140340));
      // L is stored in a double field, so it goes through MacroBlockWriter.Invoke rather than
      // ParameterLoader.Apply. This call takes four constant-derived flags instead of two,
      // followed by the same null double? and two bounds.
      MacroBlockWriter.Invoke(this, ref _ConfigurationInputTimeControl, StringTable.GetMessage(9086),
        NumericConstants.GetInt(140324) != 0, NumericConstants.GetInt(140328) != 0,
        NumericConstants.GetInt(140344) != 0, NumericConstants.GetInt(140348) != 0,
        default(double?), firstLimit, secondLimit);

      //Cálculo de algunos parámetros ocultos
      this._SocketNumberCode = NumericConstants.GetInt(140352) + this._SocketNumber;

      //Controlamos los parámetros que requieren de otros parámetros
      if (this._ConfigurationInputIfDetectedFault != 0)
      {
        // Skipped when H is zero. Any other value must equal one of three stored constants.
        // Otherwise a warning is raised whose detail pairs the H parameter name with its value,
        // built by RegisterNameBuilder.Format.
        if (this._ConfigurationInputIfDetectedFault != NumericConstants.GetInt(140356) &&
            this._ConfigurationInputIfDetectedFault != NumericConstants.GetInt(140360) &&
            this._ConfigurationInputIfDetectedFault != NumericConstants.GetInt(140364))
        {
          // Only a warning: the value stays in the field. In ExecuteFunction_PP_ACTION_INPUT, such
          // an unmatched value adds nothing to the configuration sum.
          this.ReportParameterWarning(StringTable.GetMessage(12915),
            RegisterNameBuilder.Format(StringTable.GetMessage(9074),
              ValueBoxer.Box(ref this._ConfigurationInputIfDetectedFault)));
        }
      }

      // Presence-based, not value-based: giving K and L together triggers one warning that names
      // both parameters and their values, whatever those values are.
      if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9083)))
      {
        if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9086)))
        {
          this.ReportParameterWarning(StringTable.GetMessage(13810),
            ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(9083),
              ValueBoxer.Box(ref this._ConfigurationInputPermanentControl), StringTable.GetMessage(36222),
              DoubleToText.Box(ref this._ConfigurationInputTimeControl)));
        }
      }

      // Value-based: J and K each equal to a specific stored constant at the same time produces a
      // warning listing both.
      if (this._ConfigurationInputDeleteControl == NumericConstants.GetInt(140368) &&
          this._ConfigurationInputPermanentControl == NumericConstants.GetInt(140372))
      {
        this.ReportParameterWarning(StringTable.GetMessage(13810),
          ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(9080),
            ValueBoxer.Box(ref this._ConfigurationInputDeleteControl), StringTable.GetMessage(36231),
            ValueBoxer.Box(ref this._ConfigurationInputPermanentControl)));
      }

      // Same pattern for E and C: the warning fires only when both hold their specific stored
      // values.
      if (this._ConfigurationOutputWithOpenDoor == NumericConstants.GetInt(140376) &&
          this._ConfigurationOutputTo0 == NumericConstants.GetInt(140380))
      {
        this.ReportParameterWarning(StringTable.GetMessage(13810),
          ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(2876),
            ValueBoxer.Box(ref this._ConfigurationOutputWithOpenDoor), StringTable.GetMessage(36240),
            ValueBoxer.Box(ref this._ConfigurationOutputTo0)));
      }

      // Neither X nor Y was given. A fixed message pair is reported, because the execute paths
      // choose their indices and contributions from one of these numbers.
      if (!ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2879)))
      {
        if (!ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2873)))
        {
          this.ReportParameterWarning(StringTable.GetMessage(13587), StringTable.GetMessage(36249));
        }
      }

      // The opposite case: both X and Y were given. Together with the check above, a warning
      // appears unless exactly one of the two is present.
      if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2879)) &&
          ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2873)))
      {
        this.ReportParameterWarning(StringTable.GetMessage(13810),
          ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(2879),
            ValueBoxer.Box(ref this._InputNumber), StringTable.GetMessage(36256),
            ValueBoxer.Box(ref this._OutputNumber)));
      }

      //Parámetros de configuración de la salida
      if (this._ActionType != NumericConstants.GetInt(140384))
      {
        // Runs only when A differs from one stored constant, and is meant to flag output
        // configuration letters (B, E, C, D) given for that action. The else-if chain below
        // reports just the first present letter in the order B, E, C, D. With both B and C
        // present, only B is named.
        if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(4855)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2876)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9000)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9089)))
        {
          // Each branch formats the same shape of detail: A's name and value, a connecting
          // message, then the offending letter's value.
          if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(4855)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36265),
                ValueBoxer.Box(ref this._ConfigurationOutputOnReset)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2876)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36274),
                ValueBoxer.Box(ref this._ConfigurationOutputWithOpenDoor)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9000)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36240),
                ValueBoxer.Box(ref this._ConfigurationOutputTo0)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9089)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36283),
                ValueBoxer.Box(ref this._ConfigurationOutputTo1)));
          }
        }
      }

      //Parámetros de configuración de la entrada
      if (this._ActionType != NumericConstants.GetInt(140388))
      {
        // Mirror of the output check for the input configuration letters H, I, J, K and L. It is
        // gated on a different stored constant for A, and its else-if chain reports only the first
        // present letter in the order H, I, J, K, L.
        if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9074)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9077)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9080)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9083)) ||
            ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9086)))
        {
          // The L branch at the end of this chain formats its value with DoubleToText.Box because
          // that field is a double; all other branches box ints.
          if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9074)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36292),
                ValueBoxer.Box(ref this._ConfigurationInputIfDetectedFault)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9077)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36301),
                ValueBoxer.Box(ref this._ConfigurationInputSensInversion)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9080)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36310),
                ValueBoxer.Box(ref this._ConfigurationInputDeleteControl)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9083)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36231),
                ValueBoxer.Box(ref this._ConfigurationInputPermanentControl)));
          }
          else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9086)))
          {
            this.ReportParameterWarning(StringTable.GetMessage(13810),
              ServiceLocator.SingletonHolder0822.Format(StringTable.GetMessage(4852),
                ValueBoxer.Box(ref this._ActionType), StringTable.GetMessage(36222),
                DoubleToText.Box(ref this._ConfigurationInputTimeControl)));
          }
        }
      }
    }

    /// <summary>
    /// Guarda un aviso sobre los parámetros de la función
    /// </summary>
    private void ReportParameterWarning(string _Message, string _Detail)
    {
      // The detail text is wrapped as the only element of a new list, which is the form
      // WarningReporter.Report takes for message arguments.
      List<object> thisParameters = ObjectListFactory.CreateList();
      ListAdder.Add(thisParameters, _Detail);
      // The instance itself is passed as the warning source, so the warning is tied to the code
      // element bound in CreateInstance.
      WarningReporter.Report(this, _Message, thisParameters);
    }

    /// <summary>
    /// Función que ejecuta la función
    /// </summary>
    /// <remarks>
    /// Programa los parámetros de la máquina y suma el offset a los parámetros donde existe
    /// </remarks>
    private void ExecuteFunction()
    {
      // Dispatch on A. The value zero is tested literally, and the other four action values come
      // from the constant table. A value matching none falls through to the warning at the end,
      // and nothing is written.
      if (this._ActionType == 0)
      {
        // Action zero and the next action both write with the socket code as key and Y as the
        // second argument. They differ only in the stored constant passed as the value.
        ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, this._OutputNumber,
          NumericConstants.GetInt(140392), default(double?));
      }
      else if (this._ActionType == NumericConstants.GetInt(140396))
      {
        ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, this._OutputNumber,
          NumericConstants.GetInt(140400), default(double?));
      }
      else if (this._ActionType == NumericConstants.GetInt(140404))
      {
        // X selects which stored index and value are written. If X matches neither constant, no
        // SetValue happens in this branch, but the SetStatus call below still runs.
        if (this._InputNumber == NumericConstants.GetInt(140408))
        {
          ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, NumericConstants.GetInt(140412),
            NumericConstants.GetInt(140416), default(double?));
        }
        else if (this._InputNumber == NumericConstants.GetInt(140420))
        {
          ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, NumericConstants.GetInt(140424),
            NumericConstants.GetInt(140428), default(double?));
        }
        // Executed for this action regardless of X, with a constant status and the same socket
        // code key.
        ServiceLocator.TokenHolder17.SetStatus(this, this._SocketNumberCode, NumericConstants.GetInt(140432),
          default(double?));
      }
      else if (this._ActionType == NumericConstants.GetInt(140436))
      {
        // The output and input actions delegate to helpers that build a configuration value from
        // several letters and then write it once.
        this.ExecuteFunction_PP_ACTION_OUTPUT();
      }
      else if (this._ActionType == NumericConstants.GetInt(140440))
      {
        this.ExecuteFunction_PP_ACTION_INPUT();
      }
      else
      {
        // No message arguments are supplied here (the list is null), unlike
        // ReportParameterWarning, which always passes a one-element list.
        WarningReporter.Report(this, StringTable.GetMessage(12811), null);
      }
    }

    /// <summary>
    /// Programa la configuración de la salida del conector
    /// </summary>
    private void ExecuteFunction_PP_ACTION_OUTPUT()
    {
      // D is presence-gated. When present and equal to zero or one stored constant, a value is
      // written at an index offset by Y: a stored base plus the output number. Any other D value
      // writes nothing.
      if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9089)))
      {
        if (this._ConfigurationOutputTo1 == 0)
        {
          ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode,
            NumericConstants.GetInt(140444) + this._OutputNumber, NumericConstants.GetInt(140448), default(double?));
        }
        else if (this._ConfigurationOutputTo1 == NumericConstants.GetInt(140452))
        {
          ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode,
            NumericConstants.GetInt(140456) + this._OutputNumber, NumericConstants.GetInt(140460), default(double?));
        }
      }

      // Starts from a stored base and adds one contribution for each qualifying option. Options
      // are independent, so several can stack. With B zero, E matching its constant and Y matching
      // the first case of each, the result is the base plus the first B contribution plus the
      // first E contribution.
      int configuration = NumericConstants.GetInt(140464);
      // B is tested by value (equal to zero), not by presence as D is above. Each option checks Y
      // against two constants, and a Y matching neither adds nothing for that option.
      if (this._ConfigurationOutputOnReset == 0)
      {
        if (this._OutputNumber == NumericConstants.GetInt(140468))
          configuration += NumericConstants.GetInt(140472);
        else if (this._OutputNumber == NumericConstants.GetInt(140476))
          configuration += NumericConstants.GetInt(140480);
      }
      if (this._ConfigurationOutputWithOpenDoor == NumericConstants.GetInt(140484))
      {
        if (this._OutputNumber == NumericConstants.GetInt(140488))
          configuration += NumericConstants.GetInt(140492);
        else if (this._OutputNumber == NumericConstants.GetInt(140496))
          configuration += NumericConstants.GetInt(140500);
      }
      if (this._ConfigurationOutputTo0 == NumericConstants.GetInt(140504))
      {
        if (this._OutputNumber == NumericConstants.GetInt(140508))
          configuration += NumericConstants.GetInt(140512);
        else if (this._OutputNumber == NumericConstants.GetInt(140516))
          configuration += NumericConstants.GetInt(140520);
      }

      // The single write of the accumulated sum, at a fixed stored index under the socket code. It
      // happens even if no option added anything, in which case only the base value is written.
      ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, NumericConstants.GetInt(140524),
        configuration, default(double?));
    }

    /// <summary>
    /// Programa la configuración de la entrada del conector
    /// </summary>
    private void ExecuteFunction_PP_ACTION_INPUT()
    {
      // The time value is written only when L was actually given in the block. Its value alone
      // does not decide this.
      if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9086)))
      {
        // L is multiplied by a stored factor and cast to int, which truncates toward zero: a
        // product of 12.9 becomes 12, and -0.5 becomes 0.
        ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, NumericConstants.GetInt(140528),
          (int)(this._ConfigurationInputTimeControl * NumericConstants.GetDouble(140532)), default(double?));
      }

      // Same accumulate-then-write scheme as the output helper, with its own base constant and
      // index.
      int configuration = NumericConstants.GetInt(140540);
      // H is presence-gated and maps four accepted values (zero and three constants) to separate
      // contributions. A present H outside these adds nothing, matching the warning raised during
      // parameter interpretation.
      if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(9074)))
      {
        if (this._ConfigurationInputIfDetectedFault == 0)
          configuration += NumericConstants.GetInt(140544);
        else if (this._ConfigurationInputIfDetectedFault == NumericConstants.GetInt(140548))
          configuration += NumericConstants.GetInt(140552);
        else if (this._ConfigurationInputIfDetectedFault == NumericConstants.GetInt(140556))
          configuration += NumericConstants.GetInt(140560);
        else if (this._ConfigurationInputIfDetectedFault == NumericConstants.GetInt(140564))
          configuration += NumericConstants.GetInt(140568);
      }
      if (this._ConfigurationInputSensInversion == NumericConstants.GetInt(140572))
      {
        if (this._InputNumber == NumericConstants.GetInt(140576))
          configuration += NumericConstants.GetInt(140580);
        else if (this._InputNumber == NumericConstants.GetInt(140584))
          configuration += NumericConstants.GetInt(140588);
      }
      if (this._ConfigurationInputDeleteControl == NumericConstants.GetInt(140592))
      {
        if (this._InputNumber == NumericConstants.GetInt(140596))
          configuration += NumericConstants.GetInt(140600);
        else if (this._InputNumber == NumericConstants.GetInt(140604))
          configuration += NumericConstants.GetInt(140608);
      }
      // K's contribution does not depend on X: one fixed amount is added whenever K equals its
      // stored constant.
      if (this._ConfigurationInputPermanentControl == NumericConstants.GetInt(140612))
      {
        configuration += NumericConstants.GetInt(140616);
      }

      // Final write of the input configuration under the socket code. Like the output helper, it
      // always runs once per call, even when only the base remains.
      ServiceLocator.InstanceHolder0994.SetValue(this, this._SocketNumberCode, NumericConstants.GetInt(140620),
        configuration, default(double?));
    }
    #endregion

  }
}
