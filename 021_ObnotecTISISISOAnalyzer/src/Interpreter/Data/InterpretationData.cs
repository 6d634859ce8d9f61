using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Chamfer;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Provee una clase que representa un conjunto de datos de una interpretación, es el estado de la máquina.
    /// Principalmente irán cambiando a lo largo del proceso de la interpretación (se podrá clonar).
    /// </summary>
    public partial class InterpretationData : ICloneable
    {
        /// <summary>
        /// These backing fields are reached only through the matching properties.
        /// </summary>
        private PolygoningParameters _polygoningParameters;
        private bool _polygoningModeActive;

        #region Construcción

        /// <summary>
        /// Inicializa una nueva instancia con los valores por defecto.
        /// </summary>
        public InterpretationData()
        {
            AxisRegisters = new Dictionary<Axis, AxisRegister>();
            SpindleRegisters = new Dictionary<Spindle, SpindleRegister>();
            PendingFunctions = new List<IInterpretableFunction>();
            ChamferFunctions = new List<IInterpretableFunction>();
            IsInterpretationSuspended = false;
            AngleFunctionWithoutCoordinate = false;
            ModeG950ToolSpindles = new Dictionary<string, bool>();
            ActiveToolNumber = new ActiveToolValue();
            TWPModeActive = false;
            // The active plane starts as G18 while the plane memory starts as G17, so the two
            // defaults differ.
            ISOPlane = EnumISOPlane.ZX;
            MemoIsoPlane = EnumISOPlane.XY;
            // The feed mode starts as units per turn. Feed itself starts at 0 until a program sets
            // it.
            FeedMode = EnumFeedMode.LengthByRotation;
            MachineCoordinateActive = false;
            CylindricInterpolation = false;
            PartRadius = 0;
            PolarCoordinate = false;
            // Both retract values start at 0.5 and are carried into clones.
            GrooveDrillingCycleReturnValue = 0.5;
            DiameterDrillingCycleReturnValue = 0.5;
            FunctionData = new Dictionary<Type, FunctionData>();
            SettingGlobalVariables = new Dictionary<int, VariableSettingValue>();
            SettingGlobalOneChannelVariables = new Dictionary<int, VariableSettingValue>();
            SettingLocalVariables = new Dictionary<int, VariableSettingValue>();
            // A fresh parameters object is created here, so a new state never holds a null
            // PolygoningParameters.
            PolygoningParameters = new PolygoningParameters();
            PolygoningModeActive = false;
        }

        #endregion

        #region Propiedades

        public PolygoningParameters PolygoningParameters {
            get { return _polygoningParameters; }
            set { _polygoningParameters = value; }
        }

        public bool PolygoningModeActive {
            get { return _polygoningModeActive; }
            set { _polygoningModeActive = value; }
        }

        /// <summary>
        /// Provee la configuración de la interpretación.
        /// </summary>
        public IsoAnalyzerConfig Config { get; set; }

        /// <summary>
        /// Provee la última función modal interpretada.
        /// </summary>
        public IInterpretableFunction LastModalFunction { get; set; }

        /// <summary>
        /// Provee el número de canal de la interpretación actual.
        /// </summary>
        public int Channel { get; set; }

        /// <summary>
        /// Provee el avance activo.
        /// </summary>
        public double Feed { get; set; }

        /// <summary>
        /// Provee el modo del avance.
        /// </summary>
        public EnumFeedMode FeedMode { get; set; }

        /// <summary>
        /// Provee el husillo de referencia del avance.
        /// </summary>
        public Spindle FeedReferenceSpindle { get; set; }

        /// <summary>
        /// Provee un bool que es true si el modo incremental está activo. false si el modo absoluto está activo.
        /// </summary>
        public bool RelativeMoveEnabled { get; set; }

        /// <summary>
        /// Provee un bool que es true si coordenadas maquina G53 está activo.
        /// </summary>
        public bool MachineCoordinateActive { get; set; }

        /// <summary>
        /// Provee el número del util activo.
        /// </summary>
        public ActiveToolValue ActiveToolNumber { get; set; }

        /// <summary>
        /// Proveeun diccionario con uno de estos valores para cada uno de los ejes.
        /// </summary>
        public IDictionary<Axis, AxisRegister> AxisRegisters { get; set; }

        public bool TWPModeActive { get; set; }


        /// <summary>
        /// Needs Config set and an entry for Channel in the machine definition's Channels before it
        /// is called. Each axis is added with Add, so calling this twice on the same instance
        /// throws on the first repeated axis.
        /// </summary>
        public void InitAxisRegister(MachineDefinition _MachineDefinition)
        {
            double _InchesConversion = 1;
            // Machine references are divided by 25.4 when the program is in inches. For example,
            // ReferenceMachine 254 and ReferenceProgram 127 give GeometryValue (254 - 127) / 25.4
            // = 5 and an absolute coordinate of 127 / 25.4 = 5. In metric the divisor stays 1 and
            // the values pass through unchanged.
            if (Config.Unit == EnumUnit.INCH) _InchesConversion = 25.4;

            foreach (var Axes in _MachineDefinition.Channels[Channel].Axes)
            {
                // The register is added to the dictionary before its values are set. It is the
                // same object, so the values set afterwards are what the dictionary holds.
                AxisRegister _ARegister = new AxisRegister() { Axis = Axes.Value };
                AxisRegisters.Add(Axes.Value, _ARegister);
                _ARegister.GeometryValue = (Axes.Value.ReferenceMachine - Axes.Value.ReferenceProgram) / _InchesConversion;
                _ARegister.SetAbsoluteCoordinate(Axes.Value.ReferenceProgram / _InchesConversion, null);
            }
        }
        public IDictionary<string, bool> ModeG950ToolSpindles { get; set; }

        public IDictionary<Spindle, SpindleRegister> SpindleRegisters { get; set; }

        /// <summary>
        /// Provee un diccionario con los valores globales seteados durante la interpretación.
        /// </summary>
        public IDictionary<int, VariableSettingValue> SettingGlobalVariables { get; set; }

        /// <summary>
        /// Provee un diccionario con los valores globales por canal seteados durante la interpretación.
        /// </summary>
        public IDictionary<int, VariableSettingValue> SettingGlobalOneChannelVariables { get; set; }

        /// <summary>
        /// Proveee un diccionario con los valores de macro locales seteados durante la interpretación.
        /// </summary>
        public IDictionary<int, VariableSettingValue> SettingLocalVariables { get; set; }

        /// <summary>
        /// Every number in Numbers is mapped to the same VariableSettingValue instance. Every
        /// assignment type, including ones not listed, replaces the existing entry, so a later
        /// setting for a number overwrites an earlier one.
        /// </summary>
        public void SetSettingGlobalVariableValue(VariableSettingValue _VariableSetting)
        {
            foreach (int _Number in _VariableSetting.Numbers)
            {
                if (SettingGlobalVariables.ContainsKey(_Number))
                {
                    switch (_VariableSetting.AssignmentType)
                    {
                        case VariableSettingType.Replace:
                        default:
                            SettingGlobalVariables[_Number] = _VariableSetting;
                            break;
                    }
                }
                else
                {
                    SettingGlobalVariables.Add(_Number, _VariableSetting);
                }
            }
        }

        /// <summary>
        /// Same rule as the global setter, applied to the one-channel global dictionary.
        /// </summary>
        public void SetSettingGlobalOneChannelVariableValue(VariableSettingValue _VariableSetting)
        {
            foreach (int _Number in _VariableSetting.Numbers)
            {
                if (SettingGlobalOneChannelVariables.ContainsKey(_Number))
                {
                    switch (_VariableSetting.AssignmentType)
                    {
                        case VariableSettingType.Replace:
                        default:
                            SettingGlobalOneChannelVariables[_Number] = _VariableSetting;
                            break;
                    }
                }
                else
                {
                    SettingGlobalOneChannelVariables.Add(_Number, _VariableSetting);
                }
            }
        }

        /// <summary>
        /// Same rule as the global setter, applied to the local macro dictionary.
        /// </summary>
        public void SetSettingLocalVariableValue(VariableSettingValue _VariableSetting)
        {
            foreach (int _Number in _VariableSetting.Numbers)
            {
                if (SettingLocalVariables.ContainsKey(_Number))
                {
                    switch (_VariableSetting.AssignmentType)
                    {
                        case VariableSettingType.Replace:
                        default:
                            SettingLocalVariables[_Number] = _VariableSetting;
                            break;
                    }
                }
                else
                {
                    SettingLocalVariables.Add(_Number, _VariableSetting);
                }
            }
        }

        /// <summary>
        /// A number is written into the first scope that already holds it, in the order local,
        /// one-channel global, global. A number not held by any scope always goes into the
        /// one-channel global dictionary, never into the local or global ones.
        /// </summary>
        public void SetSettingVariableValue(VariableSettingValue _VariableSetting)
        {
            foreach (int _Number in _VariableSetting.Numbers)
            {
                if (SettingLocalVariables.ContainsKey(_Number))
                {
                    switch (_VariableSetting.AssignmentType)
                    {
                        case VariableSettingType.Replace:
                        default:
                            SettingLocalVariables[_Number] = _VariableSetting;
                            break;
                    }

                }
                else if (SettingGlobalOneChannelVariables.ContainsKey(_Number))
                {
                    SettingGlobalOneChannelVariables[_Number] = _VariableSetting;
                }
                else if (SettingGlobalVariables.ContainsKey(_Number))
                {
                    SettingGlobalVariables[_Number] = _VariableSetting;
                }
                else
                {
                    SettingGlobalOneChannelVariables.Add(_Number, _VariableSetting);
                }
            }
        }

        /// <summary>
        /// Local variables shadow one-channel globals, which shadow globals. A number set in none
        /// of the three throws an InterpreterException instead of returning a default.
        /// </summary>
        public double GetSettingVariableValue(int _VariableNumber)
        {
            if (SettingLocalVariables.ContainsKey(_VariableNumber))
            {
                return SettingLocalVariables[_VariableNumber].Value;
            }
            else if (SettingGlobalOneChannelVariables.ContainsKey(_VariableNumber))
            {
                return SettingGlobalOneChannelVariables[_VariableNumber].Value;
            }
            else if (SettingGlobalVariables.ContainsKey(_VariableNumber))
            {
                return SettingGlobalVariables[_VariableNumber].Value;
            }
            else
            {
                throw new InterpreterException(Texts.msErrorMacroVariableNotSet);
            }
        }

        public double GetSettingVariableValue(string _VariableName)
        {
            // Name lookups use the same order as number lookups: local first, then one-channel
            // global, then global. The first entry whose Name matches wins. Throws when no scope
            // has the name.
            if (SettingLocalVariables.Count > 0)
            {
                KeyValuePair<int, VariableSettingValue> _Var = SettingLocalVariables.
                    FirstOrDefault(_Item => _Item.Value.Name == _VariableName);

                // FirstOrDefault returns a default pair (key 0, null value) when no name matches.
                // Comparing with that default tells "not found" apart from a real entry, because a
                // stored entry has a non-null value. On a miss the search moves on to the next
                // scope.
                if (!_Var.Equals(default(KeyValuePair<int, VariableSettingValue>)))
                {
                    return _Var.Value.Value;
                }
            }

            if (SettingGlobalOneChannelVariables.Count > 0)
            {
                KeyValuePair<int, VariableSettingValue> _Var = SettingGlobalOneChannelVariables.
                    FirstOrDefault(_Item => _Item.Value.Name == _VariableName);

                if (!_Var.Equals(default(KeyValuePair<int, VariableSettingValue>)))
                {
                    return _Var.Value.Value;
                }
            }

            if (SettingGlobalVariables.Count > 0)
            {
                KeyValuePair<int, VariableSettingValue> _Var = SettingGlobalVariables.
                    FirstOrDefault(_Item => _Item.Value.Name == _VariableName);

                if (!_Var.Equals(default(KeyValuePair<int, VariableSettingValue>)))
                {
                    return _Var.Value.Value;
                }
            }

            throw new InterpreterException(Texts.msErrorMacroVariableNotSet);
        }

        /// <summary>
        /// Provee el plano ISO activo.
        /// </summary>
        public EnumISOPlane ISOPlane { get; set; }

        /// <summary>
        /// Memoria del plano ISO, que se activa cuando sale de los postprocesos G41 y G42
        /// </summary>
        public EnumISOPlane MemoIsoPlane { get; set; }

        /// <summary>
        /// Provee los datos de chaflán/radio activos.
        /// </summary>
        public ComputeChamfer ChamferData { get; set; }

        /// <summary>
        /// Provee la lista de movimientos pendientes de interpretar.
        /// </summary>
        public IList<IInterpretableFunction> PendingFunctions { get; set; }

        /// <summary>
        /// Provee la lista de funciones pendientes de chaflan/redondeo.
        /// </summary>
        public IList<IInterpretableFunction> ChamferFunctions { get; set; }

        /// <summary>
        /// Provee true si la presente función se ha parado, false en caso contrario.
        /// </summary>
        public bool IsInterpretationSuspended { get; set; }

        /// <summary>
        /// Provee el flag que indica si una función angular (polar) está activa y no se ha
        /// llegado aún el código con la consigna de la coordenada pertinente.
        /// </summary>
        public bool AngleFunctionWithoutCoordinate { get; set; }

        /// <summary>
        /// Provee true si la interpolación cilíndrica está activa, false en caso contrario.
        /// </summary>
        public bool CylindricInterpolation { get; set; }

        /// <summary>
        /// Provee el radio de la pieza cuando la interpolación cilíndrica está activa.
        /// </summary>
        public double PartRadius { get; set; }

        /// <summary>
        /// Provee true si la coordenada polar está activa, false en caso contrario.
        /// </summary>
        public bool PolarCoordinate { get; set; }

        /// <summary>
        /// Proveee un diccionario con los resultados de cada una de las funciones.
        /// </summary>
        public Dictionary<Type, FunctionData> FunctionData { get; set; }

        /// <summary>
        /// Recupera un valor de resultado del tipo deseado.
        /// </summary>
        /// <typeparam name="T">Tipo de datos de la función.</typeparam>
        /// <returns>El tipo de datos asociado al resultado que guarda la función interpretada.</returns>
        public T GetFunctionData<T>()
            where T : ISIS.ISOAnalyzer.Data.FunctionData
        {
            // Throws KeyNotFoundException when no result is stored under typeof(T). Results are
            // keyed by their exact type, so an entry stored under another type is not found.
            return (T)FunctionData[typeof(T)];
        }

        /// <summary>
        /// Provee el avance de la punta del útil de vaciado al retirarse del plano
        /// después de realizar un ciclo de ranurado.
        /// </summary>
        public double GrooveDrillingCycleReturnValue { get; set; }

        /// <summary>
        /// Provee el valor de retirada después de realizar un ciclo de taladrado en diámetro.
        /// </summary>
        public double DiameterDrillingCycleReturnValue { get; set; }

        #endregion

        #region Métodos
        /// <summary>
        /// Realiza un clon del objeto.
        /// </summary>
        /// <returns>El clon del objeto que invoca al método.</returns>
        public object Clone()
        {
            // The clone starts from the constructor defaults, and the properties below overwrite
            // them. Anything not assigned here keeps its default value in the clone.
            InterpretationData _Clone = new InterpretationData();

            _Clone.LastModalFunction = LastModalFunction;
            _Clone.Channel = Channel;
            _Clone.Config = Config;
            _Clone.Feed = Feed;
            _Clone.FeedMode = FeedMode;
            _Clone.RelativeMoveEnabled = RelativeMoveEnabled;
            // The active tool is cloned, so changing it in one branch does not touch the other.
            _Clone.ActiveToolNumber = (ActiveToolValue)ActiveToolNumber.Clone();
            _Clone.AxisRegisters = new Dictionary<Axis, AxisRegister>();
            _Clone.ISOPlane = ISOPlane;
            _Clone.MemoIsoPlane = MemoIsoPlane;
            _Clone.FeedReferenceSpindle = FeedReferenceSpindle;
            // ChamferData, Config, LastModalFunction, FeedReferenceSpindle and
            // PolygoningParameters are shared references. Changing one of those objects is seen by
            // both branches.
            _Clone.ChamferData = ChamferData;
            _Clone.IsInterpretationSuspended = IsInterpretationSuspended;
            _Clone.AngleFunctionWithoutCoordinate = AngleFunctionWithoutCoordinate;
            _Clone.CylindricInterpolation = CylindricInterpolation;
            _Clone.PartRadius = PartRadius;
            _Clone.PolarCoordinate = PolarCoordinate;
            _Clone.GrooveDrillingCycleReturnValue = GrooveDrillingCycleReturnValue;
            _Clone.DiameterDrillingCycleReturnValue = DiameterDrillingCycleReturnValue;
            _Clone.PolygoningParameters = this.PolygoningParameters;
            _Clone.PolygoningModeActive = this.PolygoningModeActive;
            _Clone.TWPModeActive = TWPModeActive;


            //Asignación mediante el valor
            foreach (KeyValuePair<string, bool> aux in ModeG950ToolSpindles)
            {
                // G950 modes are copied entry by entry into the clone's own dictionary. Adding or
                // changing a mode in one branch does not affect the other.
                _Clone.ModeG950ToolSpindles.Add(aux.Key, aux.Value);
            }


            //Copiar la lista de movimientos pendientes de interpretar
            foreach (IInterpretableFunction _Function in PendingFunctions)
            {
                // The clone gets its own list, but the function objects in it are the same
                // instances. Reordering or removing items is independent; changing a function
                // object is not.
                IInterpretableFunction _Item = _Function;
                _Clone.PendingFunctions.Add(_Item);
            }

            //Copiar los registros de cada eje
            foreach (KeyValuePair<Axis, AxisRegister> _NewReg in AxisRegisters)
            {
                // Each axis register is cloned, while the Axis key is shared. This lets a branch
                // move its axes without changing the source state.
                _Clone.AxisRegisters.Add(_NewReg.Key, (AxisRegister) _NewReg.Value.Clone());
            }

            //Copiar los registros de cada husillo
            foreach (KeyValuePair<Spindle, SpindleRegister> _NewSpReg in SpindleRegisters)
            {
                // Spindle registers are cloned the same way as axis registers, keyed by the shared
                // Spindle.
                _Clone.SpindleRegisters.Add(_NewSpReg.Key, (SpindleRegister)_NewSpReg.Value.Clone());
            }

            //Copiar los resultados
            foreach (var _NewFunctionData in FunctionData)
            {
                // The results dictionary is new, but each FunctionData value is the same instance
                // as in the source.
                _Clone.FunctionData.Add(_NewFunctionData.Key, _NewFunctionData.Value);
            }

            //Copiar los valores seteados de variables globales
            foreach (KeyValuePair<int, VariableSettingValue> _NewSettingVariable in SettingGlobalVariables)
                _Clone.SettingGlobalVariables.Add(_NewSettingVariable.Key, _NewSettingVariable.Value);
            foreach (KeyValuePair<int, VariableSettingValue> _NewSettingVariable in SettingGlobalOneChannelVariables)
                _Clone.SettingGlobalOneChannelVariables.Add(_NewSettingVariable.Key, _NewSettingVariable.Value);
            foreach (KeyValuePair<int, VariableSettingValue> _NewSettingVariable in SettingLocalVariables)
                _Clone.SettingLocalVariables.Add(_NewSettingVariable.Key, _NewSettingVariable.Value);


            return _Clone;
        }
        #endregion
    }
}
