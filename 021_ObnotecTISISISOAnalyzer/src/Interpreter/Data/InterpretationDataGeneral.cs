using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ExpressionInterpreter;
using ExpressionInterpreter.Results;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Informations generales de l'interpretation
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        #region Membres

        //Indique si en affectation, le calcul d'un retournements est deja fait
        private bool m_ComputedValueAlreadyCalculated;

        //Prochaine fonction a interpreter
        private IInterpretableFunction m_NextFunction;

        //Memoire des axes x et z pour G925 et G926
        private List<AxisRegister> m_G925_G926MemoAxisRegisters;

        //Informations du canal
        private Dictionary<int, InterpretationDataChannel> m_InterpretionDataChannels;

        //Definition de la machine
        private MachineDefinition m_MachineDefinition = null;

        //Definition du programme
        private ProgramDefinition m_ProgramDefinition;

        //Registre des broches axes C
        private List<SpindleRegister> m_RotaryAxisSpindles;

        //Registres des Spindle
        private Dictionary<Spindle, SpindleRegister> m_SpindleRegisters;

        //Les variables G1 ➞ G99.
        private IDictionary<int, double> m_GlobalVariables;

        //Les variables globales des machine #1 ➞ #99
        private IDictionary<int, double> m_MachineVariables;

        //Les variables d'un programme
        private IDictionary<int, VariableValue> m_ProgramVariables;

        //Les variables differentes des variables systemes
        private IDictionary<int, PartVariableValue> m_PartVariables;

        /// <summary>
        /// Les variables globales G1 ➞ G99
        /// Cette liste indique les variables ayant changees par rapport a l'etat precedent
        /// </summary>
        public List<int> m_GlobalVariablesModified;

        //Canal principal
        private int m_ActiveChannel;

        //Est ce que le liquide de refroidissement est actif ?
        private bool m_CoolantEnable;

        //Parametres de la configuration
        private IsoAnalyzerConfig m_Config;

        //Le bloc actuel
        private ISOSynchroStep m_CurrentIsoSynchroStep;

        //Le bloc actuel
        private Block m_CurrentBlock;

        //Le code caracterisant la vitesse de coupe constante
        private int m_ConstantCuttingSpeedIdentifier;

        //Les axes actifs (permet d'optimiser le palcement des outils en deplacants tous les axes dans la machine en meme temps).
        private List<Axis> m_UsedAxes;

        //Les informations du plan incliné
        private InclinedPlaneParameter m_InclinedPlaneParameter;

        //Liste des numeros de correcteur par canal
        private Dictionary<int, Dictionary<int, int>> m_GeometrieCorrectorNumbers;

        /// <summary>
        /// Permet de stocker temporairement les apparier d'axes qui ont été fait sur les différents canaux
        /// </summary>
        private List<Tuple<ISOSynchroStep, AxisSwitchAction>> m_AxisSwitchActions;

        /// <summary>
        /// Defini l'umplacement du curseur pour les actions machines
        /// </summary>
        private int m_PositionMachineAction;

        /// <summary>
        /// Objet lourd en memoire, il contient l'image de chaque ligne du programme (pour G765)
        /// </summary>
        private InterpretationDataGeneral m_LastGeneratedSnapshot;

        /// <summary>
        /// Etat de reference precedent
        /// </summary>
        private InterpretationDataGeneral m_ReferenceSnapshot;

        #endregion Membres
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public InterpretationDataGeneral()
        {
            // The modified-globals list is created before anything else so that
            // SetGlobalVariableValue and GenerateSnapshotState can use it on a fresh instance,
            // including the empty instances built as snapshots.
            m_GlobalVariablesModified = new List<int>();
            // Snapshots are built through this constructor, so every collection they fill
            // (channels, spindle registers, program and global variables) must start out empty and
            // non-null here.
            InterpretionDataChannels = new Dictionary<int, InterpretationDataChannel>();
            // The machine definition starts empty; InitCorrectorNumberT0, InitUsableAxes,
            // InitAxisRegister and InitSpindleRegister read its channels and so must run only
            // after a real definition has been assigned.
            m_MachineDefinition = new MachineDefinition();
            ProgramDefinition = new ProgramDefinition();
            SpindleRegisters = new Dictionary<Spindle, SpindleRegister>();
            ProgramVariables = new Dictionary<int, VariableValue>();
            MachineVariables = new Dictionary<int, double>();
            GlobalVariables = new Dictionary<int, double>();
            PositionMachineAction = 0;
            CoolantEnable = false;
            m_AxisSwitchActions = new List<Tuple<ISOSynchroStep, AxisSwitchAction>>();
            RotaryAxisSpindles = new List<SpindleRegister>();
            // The constant cutting speed identifier defaults to 96 until it is set otherwise.
            ConstantCuttingSpeedIdentifier = 96;
            UsedAxes = new List<Axis>();
            // PartVariables, Config, InclinedPlaneParameter and GeometrieCorrectorNumbers are left
            // null here and must be assigned before the lookups and initialisers that read them.
            G925_G926MemoAxisRegisters = new List<AxisRegister>();
        }
        #endregion Constructeurs

        #region Propiétés

        /// <summary>
        /// Indique si en affectation, le calcul d'un retournements est deja fait
        /// </summary>
        public bool ComputedValueAlreadyCalculated
        {
            get
            {
                return m_ComputedValueAlreadyCalculated;
            }
            set
            {
                m_ComputedValueAlreadyCalculated = value;
            }
        }

        /// <summary>
        /// Prochaine fonction a interpreter
        /// </summary>
        public IInterpretableFunction NextFunction
        {
            get
            {
                return m_NextFunction;
            }
            set
            {
                m_NextFunction = value;
            }
        }

        /// <summary>
        /// Memoire des axes x et z pour G925 et G926 par channel
        /// </summary>
        public List<AxisRegister> G925_G926MemoAxisRegisters
        {
            get
            {
                return m_G925_G926MemoAxisRegisters;
            }
            set
            {
                m_G925_G926MemoAxisRegisters = value;
            }
        }

        /// <summary>
        /// Information du canal
        /// </summary>
        public Dictionary<int, InterpretationDataChannel> InterpretionDataChannels
        {
            get
            {
                return m_InterpretionDataChannels;
            }
            set
            {
                m_InterpretionDataChannels = value;
            }
        }

        /// <summary>
        /// Definition de la machine
        /// </summary>
        public MachineDefinition MachineDefinition
        {
            get
            {
                return m_MachineDefinition;
            }
            set
            {
                m_MachineDefinition = value;
            }
        }

        /// <summary>
        /// Definition du programme
        /// </summary>
        public ProgramDefinition ProgramDefinition
        {
            get
            {
                return m_ProgramDefinition;
            }
            set
            {
                m_ProgramDefinition = value;
            }
        }

        /// <summary>
        /// Registre des broches axes C
        /// </summary>
        public List<SpindleRegister> RotaryAxisSpindles
        {
            get
            {
                return m_RotaryAxisSpindles;
            }
            set
            {
                m_RotaryAxisSpindles = value;
            }
        }

        /// <summary>
        /// Registre des broches
        /// </summary>
        public Dictionary<Spindle, SpindleRegister> SpindleRegisters
        {
            get
            {
                return m_SpindleRegisters;
            }
            set
            {
                m_SpindleRegisters = value;
            }
        }

        /// <summary>
        /// Les variables globales G1 ➞ G99.
        /// </summary>
        public IDictionary<int, double> GlobalVariables
        {
            get
            {
                return m_GlobalVariables;
            }
            set
            {
                m_GlobalVariables = value;
            }
        }

        /// <summary>
        /// Les variables globales des machines #1 ➞ #99
        /// </summary>
        public IDictionary<int, double> MachineVariables
        {
            get
            {
                return m_MachineVariables;
            }
            set
            {
                m_MachineVariables = value;
            }
        }

        /// <summary>
        /// Les variables d'un programmes
        /// </summary>
        public IDictionary<int, VariableValue> ProgramVariables
        {
            get
            {
                return m_ProgramVariables;
            }
            set
            {
                m_ProgramVariables = value;
            }
        }

        /// <summary>
        /// Les variables d'un outils ou d'une piece
        /// </summary>
        public IDictionary<int, PartVariableValue> PartVariables
        {
            get
            {
                return m_PartVariables;
            }
            set
            {
                m_PartVariables = value;
            }
        }

        /// <summary>
        /// Canal principal
        /// </summary>
        public int ActiveChannel
        {
            get
            {
                return m_ActiveChannel;
            }
            set
            {
                m_ActiveChannel = value;
            }
        }

        /// <summary>
        /// Est ce que le liquide du refroidissement est actif ?
        /// </summary>
        public bool CoolantEnable
        {
            get
            {
                return m_CoolantEnable;
            }
            set
            {
                m_CoolantEnable = value;
            }
        }

        /// <summary>
        /// Parametres de la configurations
        /// </summary>
        public IsoAnalyzerConfig Config
        {
            get
            {
                return m_Config;
            }
            set
            {
                m_Config = value;
            }
        }

        /// <summary>
        /// Le bloc actuel
        /// </summary>
        public ISOSynchroStep CurrentIsoSynchroStep
        {
            get
            {
                return m_CurrentIsoSynchroStep;
            }
            set
            {
                m_CurrentIsoSynchroStep = value;
            }
        }

        /// <summary>
        /// Le bloc actuel
        /// </summary>
        public Block CurrentBlock
        {
            get
            {
                return m_CurrentBlock;
            }
            set
            {
                m_CurrentBlock = value;
            }
        }

        /// <summary>
        /// Le code caracterisant a vitesse de coupe constante
        /// </summary>
        public int ConstantCuttingSpeedIdentifier
        {
            get
            {
                return m_ConstantCuttingSpeedIdentifier;
            }
            set
            {
                m_ConstantCuttingSpeedIdentifier = value;
            }
        }

        /// <summary>
        /// Les axes actuellement utilises par le programme (ou ayant deja ete deplace)
        /// </summary>
        public List<Axis> UsedAxes
        {
            get
            {
                return m_UsedAxes;
            }
            set
            {
                m_UsedAxes = value;
            }
        }

        /// <summary>
        /// Informations du plan incliné
        /// </summary>
        public InclinedPlaneParameter InclinedPlaneParameter
        {
            get
            {
                return m_InclinedPlaneParameter;
            }
            set
            {
                m_InclinedPlaneParameter = value;
            }
        }

        /// <summary>
        /// Les numeros de correcteur par canal
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> GeometrieCorrectorNumbers
        {
            get
            {
                return m_GeometrieCorrectorNumbers;
            }
            set
            {
                m_GeometrieCorrectorNumbers = value;
            }
        }

        #endregion Propiétés

        #region Methodes publiques

        /// <summary>
        /// Permet d'ajouter une association d'axes a trouver pour voire la concordance
        /// </summary>
        /// <param name="_AxisSwitchAction">Action d'axe</param>
        public void AddAxisSwitchAction(AxisSwitchAction _AxisSwitchAction)
        {
            // The current synchronisation step is stored with the action so that later pairing
            // checks can compare step index, synchronisation id and channel.
            m_AxisSwitchActions.Add(new Tuple<ISOSynchroStep, AxisSwitchAction>(CurrentIsoSynchroStep, _AxisSwitchAction));
        }

        /// <summary>
        /// Permet d'initialiser l'emplacement de début pour les correcteurs 900 (T0, T0\_ATTENTE, T0\_VERROUILLAGE, T0\_LIBERATION, T0\_DEGAGEMENT)
        /// </summary>
        public void InitCorrectorNumberT0()
        {
            // Any previous corrector numbering is discarded; the dictionary is rebuilt from
            // scratch on each call.
            GeometrieCorrectorNumbers = new Dictionary<int, Dictionary<int, int>>();

            // The dictionary was just recreated, so this check always finds the key missing and
            // the entry is always added.
            if (!GeometrieCorrectorNumbers.ContainsKey((int)EnumGeometricCorrectorPhysicalAssociation.T0))
            {
                GeometrieCorrectorNumbers.Add((int)EnumGeometricCorrectorPhysicalAssociation.T0, new Dictionary<int, int>());
            }

            Dictionary<int, int> c = GeometrieCorrectorNumbers[(int)EnumGeometricCorrectorPhysicalAssociation.T0];

            // Channels are numbered from 1 to the channel count, each starting at corrector 900;
            // this assumes channel keys are contiguous from 1, otherwise the added keys will not
            // match the real channel numbers.
            for (int i = 1; i <= MachineDefinition.Channels.Count; i++)
            {
                c.Add(i, 900);
            }
        }

        /// <summary>
        /// Permet de savoir s'il y a d'autre fonction pour des axes. (si on switch un axe, est ce que l'on trouve ses fonctions liées)
        /// </summary>
        /// <returns></returns>
        public bool SecondFunctionForAxisSwitching(AxisSwitchAction _AxisSwitchAction)
        {
            bool r = false;

            // Both branches run the same lookup, so a connection and any other switch action give
            // the same result.
            if (_AxisSwitchAction.SwitchAction == AxisSwitchAction.EnumSwitchAction.Get)
            {
                // Only actions whose function is an AxisSwitchingSynchronizedBase are kept,
                // because the partner channel lookup depends on that type.
                List<Tuple<ISOSynchroStep, AxisSwitchAction>> items = (from t in m_AxisSwitchActions where t.Item2.Function is AxisSwitchingSynchronizedBase select t).ToList();

                // The cast throws InvalidCastException if the action's function is not an
                // AxisSwitchingSynchronizedBase.
                AxisSwitchingSynchronizedBase e = (AxisSwitchingSynchronizedBase)(_AxisSwitchAction.Function);
                // With no partner channel the search uses channel 0, which matches only actions
                // recorded on a channel numbered 0.
                int channel = (e.PartnerChannel.HasValue ? e.PartnerChannel.Value : 0);

                // A match requires the same axis name, the same step index as the current step,
                // and a step recorded on the partner channel.
                if ((from t in items
                     where t.Item2.SwitchAxes == _AxisSwitchAction.SwitchAxes
                           && t.Item1.StepIndex == CurrentIsoSynchroStep.StepIndex
                           && t.Item1.Channel == channel
                     select t).FirstOrDefault() != null)
                {
                    r = true;
                }
            }
            else
            {
                // Same filter and lookup as the connection branch above.
                List<Tuple<ISOSynchroStep, AxisSwitchAction>> items = (from t in m_AxisSwitchActions where t.Item2.Function is AxisSwitchingSynchronizedBase select t).ToList();
                AxisSwitchingSynchronizedBase e = (AxisSwitchingSynchronizedBase)(_AxisSwitchAction.Function);

                int channel = (e.PartnerChannel.HasValue ? e.PartnerChannel.Value : 0);

                if ((from t in items where t.Item2.SwitchAxes == _AxisSwitchAction.SwitchAxes && t.Item1.StepIndex == CurrentIsoSynchroStep.StepIndex && t.Item1.Channel == channel select t).FirstOrDefault() != null)
                {
                    r = true;
                }
            }

            return r;
        }

        /// <summary>
        /// Verifie que chaque appel d'axe a sa liberation correspondante (et inversement)
        /// </summary>
        /// <param name="_Results"></param>
        public void TestAxisSwitchPairing(Dictionary<int, ISOAnalyzerChannelResult> _Results)
        {
            //find all callaxisswitching
            List<Tuple<ISOSynchroStep, AxisSwitchAction>> callItems = (from t in m_AxisSwitchActions where t.Item2.Function is CallAxisForSwitching select t).ToList();

            //find all freeaxisforswitching
            List<Tuple<ISOSynchroStep, AxisSwitchAction>> freeItems = (from t in m_AxisSwitchActions where t.Item2.Function is FreeAxisForSwitching select t).ToList();

            // Each call of an axis must have a free of the same axis, with the same
            // synchronisation id, recorded on the channel the call names as freeing channel; if
            // not, an error goes to the calling channel's results.
            foreach (Tuple<ISOSynchroStep, AxisSwitchAction> axisSwitchAction in callItems)
            {
                CallAxisForSwitching callAxis = (CallAxisForSwitching)(axisSwitchAction.Item2.Function);
                // With no freeing channel, channel 0 is searched.
                int channel = callAxis.FreeingChannel.HasValue ? callAxis.FreeingChannel.Value : 0;

                if (freeItems.FirstOrDefault(t => t.Item2.SwitchAxes == axisSwitchAction.Item2.SwitchAxes
                                                  && t.Item1.SynchronizationName == axisSwitchAction.Item1.SynchronizationName
                                                  && t.Item1.Channel == channel) == null)
                {
                    // Throws KeyNotFoundException if the results have no entry for the calling
                    // channel.
                    List<ISOAnalyzerException> f = _Results[axisSwitchAction.Item1.Channel].Exceptions;

                    // The error is added to the results and not thrown, so every unpaired action
                    // is reported in one pass.
                    InterpreterException exception =
                        new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.SynchronizationStack_Resources.InvalidSynchronization, null);
                    exception.Block = axisSwitchAction.Item2.Function.Block;

                    f.Add(exception);
                }
            }

            // The reverse check: each free must have a matching call, with the same
            // synchronisation id, on the channel it names as calling channel.
            foreach (Tuple<ISOSynchroStep, AxisSwitchAction> axisSwitchAction in freeItems)
            {
                FreeAxisForSwitching freeAxis = (FreeAxisForSwitching)(axisSwitchAction.Item2.Function);
                int channel = freeAxis.CallingChannel.HasValue ? freeAxis.CallingChannel.Value : 0;

                if (callItems.FirstOrDefault(t => t.Item2.SwitchAxes == axisSwitchAction.Item2.SwitchAxes
                                                  && t.Item1.SynchronizationName == axisSwitchAction.Item1.SynchronizationName
                                                  && t.Item1.Channel == channel) == null)
                {
                    List<ISOAnalyzerException> i = _Results[axisSwitchAction.Item1.Channel].Exceptions;

                    InterpreterException exception =
                        new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.SynchronizationStack_Resources.InvalidSynchronization, null);
                    exception.Block = axisSwitchAction.Item2.Function.Block;

                    i.Add(exception);
                }
            }
        }

        /// <summary>
        /// Position de l'action machine
        /// </summary>
        public int PositionMachineAction
        {
            get { return m_PositionMachineAction; }
            set { m_PositionMachineAction = value; }
        }

        /// <summary>
        /// Marque la variable comme modifiee
        /// </summary>
        /// <param name="_VariableId"></param>
        /// <param name="_Value"></param>
        private void ModifyProgramValue(int _VariableId, VariableValue _Value)
        {
            // Only the modified flag is set; the variable number is not used.
            // GenerateSnapshotState reads the flag and clears it.
            _Value.HasBeenModified = true;
        }

        /// <summary>
        /// Permet de changer la valeur d'une variable de programme
        /// </summary>
        /// <param name="_VariableValue"></param>
        public void SetProgramVariableValue(VariableValue _VariableValue)
        {
            // The indexer alone would add or replace; both branches end with the variable stored
            // under its number.
            if (ProgramVariables.ContainsKey(_VariableValue.VariableNumber))
            {
                ProgramVariables[_VariableValue.VariableNumber] = _VariableValue;
            }
            else
            {
                ProgramVariables.Add(_VariableValue.VariableNumber, _VariableValue);
            }

            // A value that also has a second number is stored under that key as well, so both keys
            // share the same VariableValue instance.
            if (_VariableValue.SecondVariableNumber > 0 && ProgramVariables.ContainsKey(_VariableValue.SecondVariableNumber))
            {
                ProgramVariables[_VariableValue.SecondVariableNumber] = _VariableValue;
            }
            else if (_VariableValue.SecondVariableNumber > 0)
            {
                ProgramVariables.Add(_VariableValue.SecondVariableNumber, _VariableValue);
            }

            ModifyProgramValue(_VariableValue.VariableNumber, _VariableValue);
            // This is called even when the second number is 0 or less; it only flags the shared
            // instance, which is already flagged.
            ModifyProgramValue(_VariableValue.SecondVariableNumber, _VariableValue);
        }

        /// <summary>
        /// Permet de changer la valeur d'une variables globale
        /// globales G1 ... G99
        /// </summary>
        /// <param name="_VariableId"></param>
        /// <param name="_Value"></param>
        public void SetGlobalVariableValue(int _VariableId, double _Value)
        {
            //modification variable globale
            GlobalVariables[_VariableId] = _Value;

            // The list stays free of duplicates; the next GenerateSnapshotState copies only these
            // ids and then clears the list.
            if (!m_GlobalVariablesModified.Contains(_VariableId))
            {
                m_GlobalVariablesModified.Add(_VariableId);
            }
        }

        /// <summary>
        /// Permet de changer la valeur de la variable
        /// </summary>
        /// <param name="_VariableValue"></param>
        public void SetVariableValue(VariableValue _VariableValue, bool _IsVariable1To33 = false)
        {
            // If there is no entry for the active channel, FirstOrDefault returns a default pair
            // whose Value is null, and the whole update is then skipped without error.
            KeyValuePair<int, InterpretationDataChannel> interpretionDataChannel = InterpretionDataChannels.FirstOrDefault(pair => pair.Key == this.ActiveChannel);
            InterpretationDataChannel channel = interpretionDataChannel.Value;
            if (channel != null)
            {
                //1 à 33=R1 à R33=R[1] à R[33]
                if (_IsVariable1To33)
                {
                    // For variables 1 to 33 only an existing local entry is replaced; an unknown
                    // number is silently ignored and no other store is tried.
                    if (channel.LocalVariables.ContainsKey(_VariableValue.VariableNumber))
                    {
                        channel.LocalVariables[_VariableValue.VariableNumber] = _VariableValue;
                        ModifyProgramValue(_VariableValue.VariableNumber, _VariableValue);
                    }
                }
                else if (channel.UserVariables.ContainsKey(_VariableValue.VariableNumber))
                {
                    channel.SetUserVariable(_VariableValue);
                }
                else if (channel.CounterVariables.ContainsKey(_VariableValue.VariableNumber))
                {
                    channel.SetCounterVariable(_VariableValue);
                }
                else if (channel.TmgVariables.ContainsKey(_VariableValue.VariableNumber))
                {
                    channel.SetTmgVariable(_VariableValue);
                }
                //variables programme systemes
                else if (ProgramVariables.ContainsKey(_VariableValue.VariableNumber))
                {
                    ProgramVariables[_VariableValue.VariableNumber] = _VariableValue;
                    ModifyProgramValue(_VariableValue.VariableNumber, _VariableValue);
                }
                //plage utilisateur macro
                else if (ProgramDefinition.IsPermissive || (_VariableValue.VariableNumber >= PartVariableValue.MIN_USER_VARIABLE_NUMBER && _VariableValue.VariableNumber <= PartVariableValue.MAX_USER_VARIABLE_NUMBER))
                {
                    channel.SetCounterVariable(_VariableValue);
                }
                else
                {
                    // This range test can only be true if the branch above was false, which
                    // happens only when the number lies outside the range, so the first exception
                    // is never raised from here.
                    if (_VariableValue.VariableNumber >= PartVariableValue.MIN_USER_VARIABLE_NUMBER && _VariableValue.VariableNumber <= PartVariableValue.MAX_USER_VARIABLE_NUMBER)
                    {
                        throw new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.Variable_Resources.UserMacroVariableNotAvailable, CurrentBlock, _VariableValue.VariableNumber);
                    }
                    else
                    {
                        throw new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.Variable_Resources.VariableNameNotAvailable, CurrentBlock, _VariableValue.VariableNumber);
                    }
                }

                // The second number is stored with the same priority, but anything not found falls
                // back to a counter variable without a range check.
                if (_VariableValue.SecondVariableNumber > 0)
                {
                    if (channel.UserVariables.ContainsKey(_VariableValue.SecondVariableNumber))
                    {
                        channel.SetUserVariable(_VariableValue);
                    }
                    else if (channel.CounterVariables.ContainsKey(_VariableValue.SecondVariableNumber))
                    {
                        channel.SetCounterVariable(_VariableValue);
                    }
                    else if (channel.TmgVariables.ContainsKey(_VariableValue.SecondVariableNumber))
                    {
                        channel.SetTmgVariable(_VariableValue);
                    }
                    else if (ProgramVariables.ContainsKey(_VariableValue.SecondVariableNumber))
                    {
                        ProgramVariables[_VariableValue.SecondVariableNumber] = _VariableValue;
                        ModifyProgramValue(_VariableValue.SecondVariableNumber, _VariableValue);
                    }
                    else
                    {
                        channel.SetCounterVariable(_VariableValue);
                    }
                }
            }
        }

        /// <summary>
        /// Permet de vérifier l'existence de la variable 
        /// Recherche dans l'arbre et dans le canal en cours
        /// </summary>
        /// <param name="_VariableNumber">Nom de la variable à chercher</param>
        /// <param name="_IsVariable1To33"></param>
        /// <returns>true: variable existe</returns>
        public bool VariableExists(int _VariableNumber, bool _IsVariable1To33 = false)
        {
            // Existence is tested by doing a full lookup and treating an InterpreterException as
            // missing. Part variables are read with Pop, so this test can have the same side
            // effects as a read.
            try
            {
                double? v = GetNullableVariableValue(_VariableNumber, _IsVariable1To33);
            }
            catch (InterpreterException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Permet de retournier la valeur de la variable si elle n'existe pas retourne null
        /// </summary>
        /// <param name="_VariableNumber"></param>
        /// <param name="_IsVariable1To33"></param>
        /// <returns></returns>
        public double? GetNullableVariableValue(int _VariableNumber, bool _IsVariable1To33 = false)
        {
            // Without an entry for the active channel, the channel stores are skipped and only
            // program, global, machine and part variables are searched.
            KeyValuePair<int, InterpretationDataChannel> interpretionDataChannel = InterpretionDataChannels.FirstOrDefault(pair => pair.Key == this.ActiveChannel);
            InterpretationDataChannel channel = interpretionDataChannel.Value;
            if (channel != null)
            {
                // 1 à 33=R1 à R33=R[1] à R[33]
                if (_IsVariable1To33)
                {
                    // A number from 1 to 33 not found among the locals falls through to the other
                    // stores rather than failing.
                    if (channel.LocalVariables.ContainsKey(_VariableNumber))
                    {
                        return channel.LocalVariables[_VariableNumber].Value;
                    }
                }

                VariableValue variableValue = channel.GetUserVariable(_VariableNumber, channel);
                if (variableValue != null)
                {
                    return variableValue.Value;
                }

                VariableValue interpretationData = channel.GetCounterVariable(_VariableNumber, channel);
                if (interpretationData != null)
                {
                    return interpretationData.Value;
                }

                VariableValue value = channel.GetTmgVariable(_VariableNumber, channel);
                if (value != null)
                {
                    return value.Value;
                }

                // Marqueurs de sequences (0 jusqu'à la valeur maximale)
                VariableValue value1 = channel.GetSequenceVariable(_VariableNumber, channel);
                if (value1 != null)
                {
                    return value1.Value;
                }
            }

            // Program variables are searched back through the snapshot chain, newest first.
            VariableValue value2 = this.GetProgramVariableValue(_VariableNumber);
            if (value2 != null)
            {
                return value2.Value;
            }

            // A global whose value is 0 cannot be told from a missing one, so lookup goes on to
            // machine and part variables; a global set to 0 can therefore resolve to a machine or
            // part value, or raise an error.
            double pv = GetGlobalVariableValue(_VariableNumber);
            if (pv != 0)
            {
                return pv;
            }

            if (MachineVariables.ContainsKey(_VariableNumber))
            {
                return MachineVariables[_VariableNumber];
            }

            // PartVariables must be assigned first, or this throws NullReferenceException.
            if (PartVariables.ContainsKey(_VariableNumber))
            {
                PartVariableValue value3 = PartVariables[_VariableNumber];
                // Numeric part variables are read on their own; undefined and string ones are
                // given all part variables to resolve against.
                if (value3.PropertyType != PartVariableValue.EnumPropertyType.Undefined
                    && value3.PropertyType != PartVariableValue.EnumPropertyType.String)
                {
                    return PartVariables[_VariableNumber].Pop();
                }
                try
                {
                    return value3.Pop(this.PartVariables.Values.ToList());
                }
                catch (InterpreterException ex)
                {
                    // The exception gets the current block before it is rethrown; "throw ex"
                    // resets its stack trace.
                    ex.Block = CurrentBlock;
                    throw ex;
                }
            }
            else
            {
                throw new InterpreterException(InterpreterException.VariableNameNotExists, CurrentBlock, string.Format(InterpreterException.VariableNotExists, _VariableNumber));
            }
        }

        /// <summary>
        /// Permet de retourner la valeur de la variable
        /// </summary>
        /// <param name="_VariableNumber">Nom de la variable</param>
        /// <returns>Valeur de la variable</returns>
        public double GetVariableValue(int _VariableNumber, double _DefaultValue = 0, bool _AllowUnAssigned = true, bool _IsVariable1To33 = false)
        {
            // Throws KeyNotFoundException if the active channel has no entry.
            if (_IsVariable1To33)
            {
                if (InterpretionDataChannels[ActiveChannel].LocalVariables.ContainsKey(_VariableNumber))
                {
                    return InterpretionDataChannels[ActiveChannel].LocalVariables[_VariableNumber].Value;
                }
            }

            // The existence test drops the 1-to-33 flag, so a number missing from the locals is
            // checked in the other stores only.
            if (_AllowUnAssigned && !VariableExists(_VariableNumber))
            {
                return _DefaultValue;
            }

            // This runs the lookup a second time after VariableExists already ran it; Pop on a
            // part variable therefore runs twice.
            double? v = GetNullableVariableValue(_VariableNumber);

            if (!v.HasValue)
            {
                return _DefaultValue;
            }
            return v.Value;
        }

        /// <summary>
        /// Permet de vérifier l'existence de la variable 
        /// </summary>
        /// <param name="_VariableName">Nom de la variable à chercher</param>
        /// <returns></returns>
        public bool VariableExists(string _VariableName)
        {
            try
            {
                double? v = GetNullableVariableValue(_VariableName);
            }
            catch (InterpreterException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Permet de retournier la valeur de la variable si elle n'existe pas retourne null
        /// </summary>
        /// <param name="_VariableName"></param>
        /// <returns></returns>
        public double? GetNullableVariableValue(string _VariableName)
        {
            KeyValuePair<int, InterpretationDataChannel> interpretionDataChannel = InterpretionDataChannels.FirstOrDefault(pair => pair.Key == this.ActiveChannel);
            InterpretationDataChannel channel = interpretionDataChannel.Value;
            if (channel != null)
            {
                if (channel.UserVariables.Count > 0)
                {
                    KeyValuePair<int, VariableValue> keyValuePair = channel.UserVariables.FirstOrDefault(variable => variable.Value.Name == _VariableName);
                    // Comparing with a default pair tells whether FirstOrDefault found a match;
                    // dictionary values are never null here, so a match never equals the default.
                    if (!keyValuePair.Equals(new KeyValuePair<int, VariableValue>()))
                        return keyValuePair.Value.Value;
                }

                if (channel.CounterVariables.Count > 0)
                {
                    KeyValuePair<int, VariableValue> keyValuePair = channel.CounterVariables.FirstOrDefault(variable => variable.Value.Name == _VariableName);
                    if (!keyValuePair.Equals(new KeyValuePair<int, VariableValue>()))
                        return keyValuePair.Value.Value;
                }

                if (channel.TmgVariables.Count > 0)
                {
                    KeyValuePair<int, VariableValue> keyValuePair = channel.TmgVariables.FirstOrDefault(variable => variable.Value.Name == _VariableName);
                    if (!keyValuePair.Equals(new KeyValuePair<int, VariableValue>()))
                        return keyValuePair.Value.Value;
                }

                if (ProgramVariables.Count > 0)
                {
                    KeyValuePair<int, VariableValue> keyValuePair = this.ProgramVariables.FirstOrDefault(variable => variable.Value.Name == _VariableName);
                    if (!keyValuePair.Equals(new KeyValuePair<int, VariableValue>()))
                        return keyValuePair.Value.Value;
                }

            }

            // Searches the program variables again, this time along the snapshot chain, since the
            // loop above looked only at this instance.
            VariableValue variableValueGlobalInChannel = GetProgramVariableValue(_VariableName);
            if (variableValueGlobalInChannel != null)
            {
                return variableValueGlobalInChannel.Value;
            }

            // Unlike the numeric lookup, global and machine variables are not searched by name.
            PartVariableValue variableValue = this.PartVariables.Values.FirstOrDefault(partVariable => partVariable.VariableName == _VariableName);
            if (variableValue != null)
            {
                return variableValue.Pop();
            }
            else
            {
                throw new InterpreterException(InterpreterException.VariableNameNotExists, CurrentBlock, _VariableName);
            }
        }

        /// <summary>
        /// Permet de retourner la valeur de la variable
        /// </summary>
        /// <param name="_VariableName">Nom de la variable</param>
        /// <returns>Valeur de la variable</returns>
        public double GetVariableValue(string _VariableName, double _DefaultValue = 0)
        {
            if (!VariableExists(_VariableName))
            {
                return _DefaultValue;
            }

            double? v = GetNullableVariableValue(_VariableName);

            if (!v.HasValue)
            {
                return _DefaultValue;
            }

            return v.Value;
        }

        /// <summary>
        /// Permet de recupere le registre de l'axe
        /// </summary>
        /// <param name="_UsualName"></param>
        /// <returns></returns>
        public AxisRegister SearchAxisRegisterInAllChannel(string _UsualName)
        {
            AxisRegister r = null;

            foreach (KeyValuePair<int, InterpretationDataChannel> interpretationDataChannel in InterpretionDataChannels)
            {
                IDictionary<Axis, AxisRegister> axis = interpretationDataChannel.Value.AxisRegisters;
                // Channels are tried in dictionary order and the first register with this usual
                // name wins; null if none matches.
                KeyValuePair<Axis, AxisRegister> axisRegister = axis.FirstOrDefault(register => register.Key.UsualName == _UsualName);

                if ((r = axisRegister.Value) != null)
                {
                    break;
                }
            }
            return r;
        }

        /// <summary>
        /// Recupere le registre de l'axe pour le canal en cours
        /// </summary>
        /// <param name="_Channel">Canal a tester</param>
        /// <param name="_UsableName">Nom de l'axe utilise</param>
        /// <returns></returns>
        public AxisRegister SearchAxisRegister(int _Channel, string _UsableName)
        {
            InterpretationDataChannel channel = InterpretionDataChannels[_Channel];

            // A usable axis may belong to another channel, for example after an axis hand-over, so
            // the register is read from the owning channel given in Item1.
            Tuple<int, Axis> usableAxis = channel.GetUsableAxis(_UsableName);

            if (usableAxis != null)
            {
                channel = InterpretionDataChannels[usableAxis.Item1];
                KeyValuePair<Axis, AxisRegister> axisRegister = channel.AxisRegisters.FirstOrDefault(register => register.Key == usableAxis.Item2);
                return axisRegister.Value;
            }
            else if (ProgramDefinition.IsPermissive)
            {
                KeyValuePair<Axis, AxisRegister> axisRegister = channel.AxisRegisters.FirstOrDefault(register => register.Key.UsualName == _UsableName);
                return axisRegister.Value;
            }

            return null;
        }

        /// <summary>
        /// Recupere le registre de l'axe pour le canal en cours
        /// </summary>
        /// <param name="_Channel"></param>
        /// <param name="_Direction"></param>
        /// <returns></returns>
        public AxisRegister SearchAxisRegister(int _Channel, EnumAxisDirection _Direction)
        {
            InterpretationDataChannel channel = InterpretionDataChannels[_Channel];

            Tuple<int, Axis> usableAxis = channel.GetUsableAxis(_Direction);

            if (usableAxis != null)
            {
                channel = InterpretionDataChannels[usableAxis.Item1];
                KeyValuePair<Axis, AxisRegister> axisRegister = channel.AxisRegisters.FirstOrDefault(register => register.Key == usableAxis.Item2);
                return (axisRegister.Value);
            }

            return null;
        }

        /// <summary>
        /// Initialise les axes utilisables
        /// </summary>
        public void InitUsableAxes()
        {
            foreach (KeyValuePair<int, InterpretationDataChannel> channel in InterpretionDataChannels)
            {
                // Throws KeyNotFoundException if a channel key has no matching channel in the
                // machine definition.
                foreach (KeyValuePair<string, Axis> axis in this.MachineDefinition.Channels[channel.Key].Axes)
                {
                    // The tuple is built but only its axis is passed on; each axis starts out
                    // usable on its own channel.
                    Tuple<int, Axis> r = new Tuple<int, Axis>(channel.Key, axis.Value);

                    channel.Value.AddUsableAxis(r.Item2);
                }
            }
        }

        /// <summary>
        /// Initialise les registres des axes
        /// </summary>
        public void InitAxisRegister()
        {
            // When axis values are recorded in inches, linear minimum strokes are divided by 25.4
            // (for example 254 becomes 10); rotary axes are not converted.
            double conversion = 1;
            if (Config.Unit == EnumUnit.INCH)
            {
                conversion = 25.4;
            }

            foreach (KeyValuePair<int, InterpretationDataChannel> channel in InterpretionDataChannels)
            {
                foreach (KeyValuePair<string, Axis> axis in this.MachineDefinition.Channels[channel.Key].Axes)
                {
                    AxisRegister r = new AxisRegister
                    {
                        Axis = axis.Value
                    };

                    // Add throws ArgumentException if the registers were already filled, so this
                    // must run once per instance.
                    channel.Value.AxisRegisters.Add(axis.Value, r);

                    r.UnitValue = 1;

                    if (axis.Value.Type == EnumAxisType.RotaryAxis)
                    {
                        r.SetValue(axis.Value.LimitPositionMin, null);
                    }
                    else
                    {
                        r.SetValue(axis.Value.LimitPositionMin / conversion, null);
                    }

                    // The range is given the unconverted minimum stroke, even when the start value
                    // above was converted.
                    r.Range = new AxisRange(this.MachineDefinition.MinimumRange, this.MachineDefinition.MaximumRange, axis.Value.LimitPositionMin);

                    // Only X, Y and Z get an end range, taken from the channel stroke, or 0 when
                    // the channel has no stroke; other directions keep the default.
                    switch (axis.Value.Direction)
                    {
                        case EnumAxisDirection.X:
                            r.EndRange = this.MachineDefinition.Channels[channel.Key].Course != null
                                ? this.MachineDefinition.Channels[channel.Key].Course.MaxX
                                : 0;
                            break;

                        case EnumAxisDirection.Y:
                            r.EndRange = this.MachineDefinition.Channels[channel.Key].Course != null
                                ? this.MachineDefinition.Channels[channel.Key].Course.MaxY
                                : 0;
                            break;

                        case EnumAxisDirection.Z:
                            r.EndRange = this.MachineDefinition.Channels[channel.Key].Course != null
                                ? this.MachineDefinition.Channels[channel.Key].Course.MaxZ
                                : 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Initialise les registres des broches
        /// </summary>
        public void InitSpindleRegister()
        {
            //données par canal
            foreach (KeyValuePair<int, Channel> channel in this.m_MachineDefinition.Channels)
            {
                foreach (KeyValuePair<string, Spindle> spindle in channel.Value.Spindles)
                {
                    SpindleRegister r = new SpindleRegister
                    {
                        Spindle = spindle.Value
                    };

                    // A spindle defined on two channels would make Add throw, so spindles must be
                    // distinct across channels.
                    SpindleRegisters.Add(spindle.Value, r);
                }
            }
        }
        /// <summary>
        /// Permet d'obtenir le dernier etat general sauvegarde
        /// </summary>
        public InterpretationDataGeneral LastGeneratedSnapshot
        {
            get
            {
                return m_LastGeneratedSnapshot;
            }
        }
        /// <summary>
        /// Permet d'obtenir le referenciel des variables systemes
        /// </summary>
        protected InterpretationDataGeneral ReferenceSnapshot
        {
            get
            {
                return m_ReferenceSnapshot;
            }
            set
            {
                m_ReferenceSnapshot = value;
            }
        }
        /// <summary>
        /// Permet de generer un etat de la machine (variable globales)
        /// </summary>
        /// <returns></returns>
        public InterpretationDataGeneral GenerateSnapshotState()
        {
            // Configuration, definitions, used axes, part variables and corrector numbers are
            // shared by reference with the snapshot, not copied.
            InterpretationDataGeneral r = new InterpretationDataGeneral();
            r.ActiveChannel = this.ActiveChannel;
            r.Config = this.Config;
            r.MachineDefinition = this.MachineDefinition;
            r.ProgramDefinition = this.ProgramDefinition;
            r.CurrentIsoSynchroStep = this.CurrentIsoSynchroStep;
            r.ConstantCuttingSpeedIdentifier = this.ConstantCuttingSpeedIdentifier;
            r.UsedAxes = this.UsedAxes;
            r.PartVariables = this.PartVariables;
            r.GeometrieCorrectorNumbers = this.GeometrieCorrectorNumbers;

            //On sauvegarde la version en cours des variables système (lies au commandes, machine...)
            r.ReferenceSnapshot = this.m_LastGeneratedSnapshot;

            //On sauvegarde la version en cours des registres axes et broches
            foreach (var pair in InterpretionDataChannels)
            {
                r.InterpretionDataChannels.Add(pair.Key, pair.Value.GenerateSnapshotState());
            }

            foreach (var pair in SpindleRegisters)
            {
                // Each spindle register stores its own last full state, whatever changed.
                r.SpindleRegisters.Add(pair.Key, (SpindleRegister)(((Register)pair.Value).TakeLastFullState()));
            }
            //États de variables
            if (this.m_LastGeneratedSnapshot == null)
            {
                foreach (var item in this.GlobalVariables)
                {
                    r.GlobalVariables.Add(item.Key, item.Value);
                }
                foreach (var item in this.ProgramVariables)
                {
                    r.ProgramVariables.Add(item.Key, (VariableValue)(item.Value.TakeLastFullState()));
                    // Clearing the flag means the next snapshot records only later changes.
                    item.Value.HasBeenModified = false;
                }
            }
            else
            {
                foreach (var item in this.GlobalVariables)
                {
                    if (this.m_GlobalVariablesModified.Contains(item.Key))
                    {
                        r.GlobalVariables.Add(item.Key, item.Value);
                    }
                }
                foreach (var item in this.ProgramVariables)
                {
                    if (item.Value.HasBeenModified)
                    {
                        r.ProgramVariables.Add(item.Key, (VariableValue)(item.Value.TakeLastFullState()));
                        item.Value.HasBeenModified = false;
                    }
                }
            }
            //vide la liste des variables globales modifiées car on a copier precedement leur valeur
            this.m_GlobalVariablesModified.Clear();
            //Sauvegarde
            this.m_LastGeneratedSnapshot = r;

            return r;
        }

        /// <summary>
        /// Permet de recuperer la derniere valeur généré pour les variables système, les axes, les broches
        /// La derniere valeur est différente de la valeur utilisée pour la dernière compilation
        /// Ceci permet de comparer l'état précédent et nouveau.
        /// </summary>
        /// <returns></returns>
        public InterpretationDataGeneral TakeLastFullState()
        {
            //Nouvelle instance des variables système
            InterpretationDataGeneral r = new InterpretationDataGeneral();
            // Unlike GenerateSnapshotState this copies every variable and does not clear modified
            // flags or the modified list, so it does not change what the next snapshot records.
            r.ActiveChannel = this.ActiveChannel;
            r.Config = this.Config;
            r.MachineDefinition = this.MachineDefinition;
            r.ProgramDefinition = this.ProgramDefinition;
            r.CurrentIsoSynchroStep = this.CurrentIsoSynchroStep;
            r.ConstantCuttingSpeedIdentifier = this.ConstantCuttingSpeedIdentifier;
            r.UsedAxes = this.UsedAxes;
            r.PartVariables = this.PartVariables;
            r.GeometrieCorrectorNumbers = this.GeometrieCorrectorNumbers;

            //On sauvegarde la version en cours des variables système (liés au commandes, machine...)
            r.ReferenceSnapshot = this.m_LastGeneratedSnapshot;

            //On sauvegarde la version en cours des registres axes et broches
            foreach (var pair in m_InterpretionDataChannels)
            {
                r.m_InterpretionDataChannels.Add(pair.Key, pair.Value.TakeLastFullState());
            }
            foreach (var pair in m_SpindleRegisters)
            {
                r.m_SpindleRegisters.Add(pair.Key, (SpindleRegister)(((Register)pair.Value).TakeLastFullState()));
            }

            //États de variables
            foreach (var item in this.GlobalVariables)
            {
                r.GlobalVariables.Add(item.Key, item.Value);
            }
            foreach (var item in this.ProgramVariables)
            {
                r.ProgramVariables.Add(item.Key, (VariableValue)(item.Value.TakeLastFullState()));
            }
            return r;
        }

        /// <summary>
        /// Permet de sauvegarder le dernier etat de toutes les variables d'un programme
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, VariableValue> GetAllProgramVariables()
        {
            InterpretationDataGeneral currentData = this;
            Dictionary<int, VariableValue> results = new Dictionary<int, VariableValue>();

            // Walks from newest to oldest; the first value found for a key wins, so newer values
            // hide older ones.
            while (currentData != null)
            {
                foreach (KeyValuePair<int, VariableValue> variable in currentData.ProgramVariables)
                {
                    if (!results.ContainsKey(variable.Key))
                    {
                        results.Add(variable.Key, variable.Value);
                    }
                }

                currentData = currentData.ReferenceSnapshot;
            }

            return results;
        }

        /// <summary>
        /// Permet de sauvegarder le dernier etat de toutes les variables globales
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, double> GetAllGlobalVariables()
        {
            InterpretationDataGeneral currentData = this;
            Dictionary<int, double> results = new Dictionary<int, double>();

            while (currentData != null)
            {
                foreach (KeyValuePair<int, double> variable in currentData.GlobalVariables)
                {
                    if (!results.ContainsKey(variable.Key))
                    {
                        results.Add(variable.Key, variable.Value);
                    }
                }

                currentData = currentData.ReferenceSnapshot;
            }

            return results;
        }

        /// <summary>
        /// Permet de trouver le premier etat d'une variable de programme (les G1 à G99 ne sont pas pris en complte)
        /// </summary>
        /// <param name="_VariableNumber"></param>
        /// <returns></returns>
        private VariableValue GetProgramVariableValue(int _VariableNumber, InterpretationDataGeneral _Next = null)
        {
            // Searches this instance, then each older snapshot; returns the newest value or null.
            if (_Next == null) { _Next = this; } 
            while (_Next != null)
            {
                if (_Next.ProgramVariables.ContainsKey(_VariableNumber))
                {
                    return _Next.ProgramVariables[_VariableNumber];
                }

                _Next = _Next.ReferenceSnapshot;
            }

            return null;
        }

        /// <summary>
        /// Permet de trouver la valeur d'une variable systeme ou globale
        /// </summary>
        /// <param name="_VariableNumber"></param>
        /// <returns></returns>
        private double GetGlobalVariableValue(int _VariableNumber, InterpretationDataGeneral _Next = null)
        {
            if (_Next == null) { _Next = this; } 
            while (_Next != null)
            {
                if (_Next.GlobalVariables.ContainsKey(_VariableNumber))
                {
                    return _Next.GlobalVariables[_VariableNumber];
                }

                _Next = _Next.ReferenceSnapshot;
            }

            // Returns 0 when the number is not found anywhere, which callers cannot tell apart
            // from a stored 0.
            return 0;
        }

        /// <summary>
        /// Permet de trouver la premiere variables (found first the state of program variables)
        /// </summary>
        /// <param name="_Name"></param>
        /// <returns></returns>
        private VariableValue GetProgramVariableValue(string _Name, InterpretationDataGeneral _Next = null)
        {
            if (_Next == null) { _Next = this; } 
            while (_Next != null)
            {
                //programme principale en premier
                VariableValue _Value = _Next.ProgramVariables.Values.FirstOrDefault(variable => variable.Name == _Name);

                if (_Value != null)
                {
                    return _Value;
                }

                _Next = _Next.ReferenceSnapshot;
            }

            return null;
        }

        /// <summary>
        /// Permet de trouver le premier index correcteur libre par canal
        /// </summary>
        /// <param name="_Channel">canal correspondant</param>
        /// <returns></returns>
        public int FirstFreeCorrectorNumber(int _Channel)
        {
            // Corrector numbers start at 900 and go up to the first unused number for the channel;
            // for example with 900 and 901 taken and 903 next, the result is 902.
            int result = 900;
            // Entries are chosen by their value matching the channel, across every association;
            // InitCorrectorNumberT0 stores channel to 900 pairs, so the key and value roles here
            // differ from that layout.
            IEnumerator<KeyValuePair<int, int>> availableId = this.GeometrieCorrectorNumbers.SelectMany(
                correctors => correctors.Value
                .Where(
                    entry => entry.Value == _Channel))
            .OrderBy(entry => entry.Key).GetEnumerator();
            while (availableId.MoveNext())
            {
                if (availableId.Current.Key == result)
                {
                    result += 1;
                }
                else if (availableId.Current.Key > 900)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de retourner une valeur de retournement par rapport aux variables du canal en cours
        /// </summary>
        /// <param name="_Value"></param>
        /// <returns></returns>
        public string CalculateAndReplaceVariableValue(string _Value)
        {
            // Variable marks are removed first, so the pattern looked for is an expression opening
            // followed directly by its closing mark.
            string v = _Value.Replace(ExpressionManager.VARIABLE_BEGIN_MARK, "");
            {
                int indexBegin = v.IndexOf(ExpressionManager.BEGIN_EXPRESSION, 0);//special for numerical control :#[....]

                while (indexBegin >= 0)
                {
                    if (indexBegin + 1 < v.Length && v[indexBegin + 1] == ExpressionManager.END_EXPRESSION)
                    {
                        // The scan starts just after the opening pair and keeps track of nesting
                        // depth to find the matching close.
                        int endExpression = indexBegin + (1 + 1);
                        int depth = 1;

                        //find the end of expression
                        while (depth > 0)
                        {
                            if (endExpression + 1 < v.Length)
                            {
                                endExpression++;
                                if (v[endExpression] == ExpressionManager.BEGIN_EXPRESSION)
                                {
                                    depth++;
                                }
                                else if (v[endExpression] == ExpressionManager.END_EXPRESSION)
                                {
                                    depth--;
                                }
                            }
                            else
                            {
                                // An unclosed expression stops at the end of the string.
                                depth = 0; //stop
                            }
                        }

                        //we can treat the return value : #[...]
                        ExpressionInterpretResult<int> r = ExpressionManager.Interpret<int>(v.Substring(indexBegin + 1, endExpression - (indexBegin + 1))); // [...]
                        // The inner text is evaluated as an integer and used as a variable number.
                        if (VariableExists(r.Value))
                        {
                            // Throws KeyNotFoundException if the active channel has no entry.
                            bool isVariable1To33 = InterpretionDataChannels[ActiveChannel].LocalVariables.ContainsKey(r.Value);
                            double? t = (GetNullableVariableValue(r.Value, isVariable1To33));//#1 to #33 for local variable, and others are global
                            // After a replacement indexBegin is not advanced, so the search starts
                            // again one character past the old start, in the text that was
                            // substituted in.
                            if (t != null)
                            {
                                string aa = v.Substring(0, indexBegin);
                                double? tt = t;
                                // The value is written with the current culture; in a locale using
                                // a decimal comma the text can no longer be parsed as an
                                // expression.
                                v = string.Concat(aa, tt.ToString(), v.Substring(endExpression));
                            }
                        }
                        else
                        {
                            indexBegin = indexBegin + 1;
                        }
                    }

                    indexBegin = v.IndexOf(ExpressionManager.BEGIN_EXPRESSION, indexBegin + 1);
                }
            }

            return v;
        }

        /// <summary>
        /// Permet de calculer une expression
        /// </summary>
        /// <param name="_Expression"></param>
        /// <returns></returns>
        public double EvaluateExpression(string _Expression)
        {
            // Plain variable references are replaced first, then the computed indirect references.
            string expression = this.ReplaceVariableValue(_Expression);//valeurs
            expression = this.CalculateAndReplaceVariableValue(expression);
            double result = 0;

            try
            {
                ExpressionInterpretResult<double?> r = ExpressionManager.Interpret<double?>(expression);
                double? read = r.Value;
                if (read != null)
                {
                    read = r.Value;

                    result = read.Value;
                }
                else
                {
                    throw new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.Expression_Resources.ExpressionError, null);

                }
            }
            catch (Exception)
            {
                throw new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.Expression_Resources.ExpressionError, null);
            }

            // A result of infinity is reported as a division by zero.
            if (double.IsInfinity(result))
            {
                throw new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.Expression_Resources.DivideByZero, null);
            }

            if (double.IsNaN(result))
            {
                throw new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties.Expression_Resources.ExpressionError, null);
            }

            return result;
        }

        /// <summary>
        /// Permet de retourner une valeur en remplacant les variables
        /// </summary>
        /// <param name="_Value"></param>
        /// <returns></returns>
        public string ReplaceVariableValue(string _Value)//works only with channel variables
        {
            // Matches have the form "#" followed by a number; Substring(1) drops the mark before
            // the number is parsed.
            Regex variableRegex = new Regex(ExpressionManager.RegexVariableValue); //variable value

            string v = _Value; //value to modify
            List<Tuple<string, string>> laa = new List<Tuple<string, string>>();

            foreach (Match a in variableRegex.Matches(v))
            {
                // Int32.Parse throws FormatException or OverflowException on text that is not a
                // valid integer.
                int variableNumber = Int32.Parse(a.Value.Substring(1).Trim());//without #
                bool isVariable1To33 = InterpretionDataChannels[ActiveChannel].LocalVariables.ContainsKey(variableNumber);
                if (VariableExists(variableNumber, isVariable1To33)) //#xx
                {
                    double? doubleResult = GetNullableVariableValue(variableNumber, isVariable1To33);  //#1 to #33 for local variable, and others are global
                    if (doubleResult != null)
                    {
                        // The pair keeps the whole reference with its "#", so only the reference
                        // is replaced and not the same digits inside another number.
                        laa.Add(new Tuple<string, string>(a.Value, doubleResult.ToString()));
                    }
                    else
                    {
                        throw new InterpreterException(InterpreterException.VariableNameNotExists, string.Format(InterpreterException.VariableNotExists, variableNumber));
                    }
                }
                else
                {
                    throw new InterpreterException(InterpreterException.VariableNameNotExists, string.Format(InterpreterException.VariableNotExists, variableNumber));
                }
            }

            // Longer references are replaced first so that, for example, "#12" is not partly
            // replaced through "#1".
            foreach (Tuple<string, string> item in laa.OrderByDescending(replacement => replacement.Item1.Length))
            {
                v = v.Replace(item.Item1, item.Item2);
            }

            return v;
        }
        #endregion Methodes publiques
    }
}
