using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.CoordinateChangeData;
using Obnotec.TISIS.Database.MachineOptions;
using Obnotec.TISIS.Database.MachinePower;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.ISIS.ISOAnalyzer.Data.Commands;
using Obnotec.ISIS.ISOAnalyzer.Data.Programs;
using Obnotec.TISIS.Common;
using ISOTextEditor.Data;
using System.Drawing;
using Obnotec.DNCLib.Communication;
using Obnotec.ISIS.ISOAnalyzer.Data.Defines;
using Obnotec.ISIS.ISOAnalyzer.Data.VariableStructure;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Common.License;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.Database
{
    public abstract partial class MachineBase : IMachine
    {
        #region Variables
        protected ArticleRulesBase m_ArticleRules;
        protected IList<Axis> m_Axes;
        protected ChangeSystemCoordinate m_ChangeSystemCoordinate;
        protected IList<Spindle> m_Spindles;
        protected IList<Location> m_Locations;
        protected IList<MachineParameter> m_MachineParameters;
        protected IList<ToolSystem> m_ToolSystems;
        protected IList<Position> m_Positions;
    
        protected IDictionary<EnumFunctionalitiesType, bool> m_MachineFunctionalities;
        protected IList<Obnotec.TISIS.Database.Model.PresetterFormula> m_PresetterFormulas;

        protected IList<SynchronizedGroup> m_SynchronizedGroups;
    
        protected FeaturesManagementBase m_FeatureManagement;

        protected IList<Channel> m_Channels;
    
        protected IDictionary<long, List<MCodeChannel>> m_MCodes;
    
        protected IDictionary<int, double> m_MachineVariables;

        protected List<CollisionCheck> m_CollisionChecks;
        protected IList<ToolsReferencePointGeometry> m_ToolsReferencePointGeometries;
    
        protected double m_PilotPointFirstCoordinate = 0;
        protected double m_PilotPointSecondCoordinate = 0;

        private static Regex s_OperationHeaderRegex = new Regex("OPERATION_HEADER_PATTERN");
        #endregion

        #region Abstract properties

        public abstract ArticleRulesBase ArticleRules { get;  }

        public abstract IList<Axis> Axes { get; }

        public abstract FeaturesManagementBase FeatureManagement { get; }

        public abstract bool IsExistingMachine { get; }

        public abstract ILanguage Language { get; }

        public abstract EnumLicenseOptions LicenseOption { get; }

        public abstract IList<Location> Locations { get; }

        public abstract IDictionary<EnumFunctionalitiesType, bool> MachineFunctionalities { get; }

        public abstract IList<MachineParameter> MachineParameters { get; }

        public abstract IList<Position> Positions { get; }

        public abstract IList<PresetterFormula> PresetterFormulas { get; }

        public abstract IList<Spindle> Spindles { get; }

        public abstract IList<SynchronizedGroup> SynchronizedGroups { get; }

        public abstract IList<ToolSystem> ToolSystems { get; }

        public abstract DNCLib.EnumMachineType DncLibMachineType { get; }

        public abstract global::TISIS.MachineBackend.Common.Enums.EnumMachineTemplates EnumMachineTemplate { get; }

        public abstract SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType TRIMachineType { get; }

        public abstract EnumMachineSubtype ParentMachineSubtype { get; }

        public abstract EnumMachineSubtype MachineSubtype { get; }

        public abstract bool DefaultMachine { get; }

        public abstract Obnotec.TISIS.Common.Model.EnumMachineFamily MachineFamily { get; }

        public abstract int MastercamId { get; }

        public abstract int MastercamBusinessFamilyLicense { get; }

        public abstract double TableSamplingTime { get; }

        public abstract double Acceleration { get; }

        public abstract double MaxAngularAcceleration { get; }

        public abstract double MaxAngularSpeed { get; }

        public abstract double SuperExactStopAcceleration { get; }

        public abstract double ChordToleranceContinuousMode { get; }

        public abstract double ToleranceContinuousMode { get; }

        public abstract double MaximalAngleContinuousMode { get; }

        public abstract EnumPostProcessor PostProcessor { get; }

        public abstract IList<Channel> Channels { get; }

        public abstract IDictionary<long, List<MCodeChannel>> MCodes { get; }

        public abstract IDictionary<int, double> MachineVariables { get; }

        public abstract IList<ToolsReferencePointGeometry> ToolsReferencePointGeometries { get; }

        public abstract string MachineTreeFileName { get; }

        public abstract double DefaultWorkingDiameterCAxis { get; }

        public abstract double ToolCallTime { get; }
        #endregion

        #region Constructor
        protected MachineBase()
        {
        }
        #endregion

        #region Properties and methods

        #region Methods

        #region List
        public virtual IList<string> ACBPlusFunctionPossibleAxes { get { return new List<string>(); } }

        public virtual ChangeSystemCoordinate ChangeSystemCoordinate { get { return null; } }

        public virtual EnumIsoType IsoType { get { return EnumIsoType.IsoTypeNumeric; } }

        /// <summary>
        /// Builds a new dictionary on each read through InitMachineConfigurationRules, so entries
        /// added to the returned instance are not kept.
        /// </summary>
        public virtual IDictionary<string, Action<List<double>, List<object>>> MachineConfigurationRules
        {
            get
            {
                return this.InitMachineConfigurationRules();
            }
        }

        protected virtual IDictionary<string, Action<List<double>, List<object>>> InitMachineConfigurationRules()
        {
            return new Dictionary<string, Action<List<double>, List<object>>>();
        }

        /// <summary>
        /// Whether we have control or not on soft limit.
        /// </summary>
        public virtual bool ControlSoftLimit { get { return false; } }

        /// <summary>
        /// Whether two or more axes can work at the same time on the machine.
        /// </summary>
        public virtual bool Parallelizable { get { return false; } }
   
        protected virtual Dictionary<int, double> InitMachineVariables()
        {
            return new Dictionary<int, double>();
        }
            
        public virtual bool MustDeactivatedNe9 { get { return false; } }
   
        public virtual int MaximumWearNumberByChannel
        {
            get { return 99; }
        }
    
        /// <summary>
        /// Whether or not we have to test the compatibility of resources when doing a task tracking.
        /// </summary>
        public virtual bool TestCompatibilityResources { get { return false; }  }

        public virtual bool ThreadingTable { get { return false; } }
    
        /// <summary>
        /// Created lazily on first access, so this never returns null even if SetCollisionChecks
        /// was never called. A later SetCollisionChecks(null) brings back the lazy creation.
        /// </summary>
        public virtual List<CollisionCheck> CollisionChecks { get { return m_CollisionChecks ?? (m_CollisionChecks = new List<CollisionCheck>()); } }
     
        public virtual bool IsRightToLeftMaterial { get { return false; } }

        public virtual bool WithoutToolArticle { get { return false; } }

        public virtual double PilotPointFirstCoordinate
        {
            get { return m_PilotPointFirstCoordinate; }
        }

        public virtual double PilotPointSecondCoordinate
        {
            get { return m_PilotPointSecondCoordinate; }
        }
    
        public virtual EnumBAxisType BAxisType
        {
            get { return EnumBAxisType.Enum180; }
        }
    
        public virtual IDictionary<long, List<MCodeChannel>> InitializeMCodes()
        {
            return new Dictionary<long, List<MCodeChannel>>();
        }

        /// <summary>
        /// Registers one M-code decoded and originated on each channel in Channels. Channels must
        /// already be filled, and with no channels an empty list is stored under the key.
        /// </summary>
        protected void SingleMCodeAllChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _MCode)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            foreach (Channel channel in Channels)
            {
                mCodeChannel = new MCodeChannel();
            
                mCodeChannel.DecodingChannel = channel.Number;
                mCodeChannel.OriginChannel = channel.Number;
                mCodeChannel.Operator = EnumMCodeOperator.Assignation;
                mCodeChannel.MCodes.Add(_MCode);

                mCodeChannels.Add(mCodeChannel);
            }

            // Key for a single M-code decoded on every channel is the code times 1000, so M5 maps
            // to 5000. Single-code keys from the one- and two-channel variants are the bare code,
            // so the two families do not collide for the same code.
            _MCodes.Add((long)_MCode * 1000, mCodeChannels);
        }

        protected void SingleMCodeOneChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _MCode, int _Channel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _Channel;
            mCodeChannel.OriginChannel = _Channel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_MCode);

            mCodeChannels.Add(mCodeChannel);

            // Key is the bare M-code. Adding the same code twice through any bare-code variant
            // throws on Dictionary.Add, because keys must be unique.
            _MCodes.Add(1 * (long)_MCode, mCodeChannels);
        }

        protected void SingleMCodeTwoChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _MCode, int _FirstChannel, int _SecondChannel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();
        
            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _FirstChannel;
            mCodeChannel.OriginChannel = _FirstChannel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_MCode);

            mCodeChannels.Add(mCodeChannel);


            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _SecondChannel;
            mCodeChannel.OriginChannel = _SecondChannel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_MCode);

            mCodeChannels.Add(mCodeChannel);

            _MCodes.Add((long)_MCode * 1, mCodeChannels);
        }

        /// <summary>
        /// Every channel may originate the code, but all of them decode on the single given
        /// channel.
        /// </summary>
        protected void SingleMCodeAllChannelOneDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _MCode, int _DecodingChannel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            foreach (Channel channel in Channels)
            {
                mCodeChannel = new MCodeChannel();
            
                mCodeChannel.DecodingChannel = _DecodingChannel;
                mCodeChannel.OriginChannel = channel.Number;
                mCodeChannel.Operator = EnumMCodeOperator.Assignation;
                mCodeChannel.MCodes.Add(_MCode);

                mCodeChannels.Add(mCodeChannel);
            }

            _MCodes.Add((long)_MCode * 1, mCodeChannels);
        }

        /// <summary>
        /// Registers a two-code sequence issued from either of two channels, both decoded on one
        /// channel.
        /// </summary>
        protected void DoubleMCodeOneChannelDecodingTwoChannelProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _FirstChannel, int _SecondChannel, int _DecodingChannel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _DecodingChannel;
            mCodeChannel.OriginChannel = _FirstChannel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_FirstMCode);
            // The operator is added after the first code and the next code goes into MCodes.Next,
            // building a chained sequence of codes rather than a flat list.
            mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Add(_SecondMCode);

            mCodeChannels.Add(mCodeChannel);

            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _DecodingChannel;
            mCodeChannel.OriginChannel = _SecondChannel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_FirstMCode);
            mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Add(_SecondMCode);

            mCodeChannels.Add(mCodeChannel);

            // A second code below 10 is keyed as 100 so that, for example, M3 then M5 gives 1001*3
            // + 100 = 3103 rather than 3008. The key therefore ignores which single-digit second
            // code was used, and two such pairs with the same first code share one key.
            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;

            // Pair key is 1001*first + second. M10 then M20 gives 10010 + 20 = 10030.
            _MCodes.Add(1001 * (long)_FirstMCode + 1 * (long)_SecondMCodeValue, mCodeChannels);
        }

        protected void DoubleMCodeOneChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _Channel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _Channel;
            mCodeChannel.OriginChannel = _Channel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_FirstMCode);
            mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Add(_SecondMCode);

            mCodeChannels.Add(mCodeChannel);

            // Unlike the other pair variants, this one does not remap a second code below 10 to
            // 100. Its keys can therefore differ from the all-channel variant for the same pair.
            _MCodes.Add(1001 * (long)_FirstMCode + 1 * (long)_SecondMCode, mCodeChannels);
        }

        protected void DoubleMCodeAllChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            foreach (Channel channel in Channels)
            {
                mCodeChannel = new MCodeChannel();
            
                mCodeChannel.DecodingChannel = channel.Number;
                mCodeChannel.OriginChannel = channel.Number;
                mCodeChannel.Operator = EnumMCodeOperator.Assignation;
                mCodeChannel.MCodes.Add(_FirstMCode);
                mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
                mCodeChannel.MCodes.Next.Add(_SecondMCode);

                mCodeChannels.Add(mCodeChannel);
            }

            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;

            _MCodes.Add(1001 * (long)_FirstMCode + 1 * (long)_SecondMCodeValue, mCodeChannels);
        }

        protected void DoubleMCodeAllChannelOneDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _DecodingChannel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            foreach (Channel channel in Channels)
            {
                mCodeChannel = new MCodeChannel();
            
                mCodeChannel.DecodingChannel = _DecodingChannel;
                mCodeChannel.OriginChannel = channel.Number;
                mCodeChannel.Operator = EnumMCodeOperator.Assignation;
                mCodeChannel.MCodes.Add(_FirstMCode);
                mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
                mCodeChannel.MCodes.Next.Add(_SecondMCode);

                mCodeChannels.Add(mCodeChannel);
            }

            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;

            _MCodes.Add(1001 * (long)_FirstMCode + 1 * (long)_SecondMCodeValue, mCodeChannels);
        }

        protected void TripleMCodeAllChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _ThirdMCode)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            foreach (Channel channel in Channels)
            {
                 mCodeChannel = new MCodeChannel();
            
                mCodeChannel.DecodingChannel = channel.Number;
                mCodeChannel.OriginChannel = channel.Number;
                mCodeChannel.Operator = EnumMCodeOperator.Assignation;
                mCodeChannel.MCodes.Add(_FirstMCode);
                mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
                mCodeChannel.MCodes.Next.Add(_SecondMCode);
                mCodeChannel.MCodes.Next.Add(EnumMCodeOperator.Assignation);
                mCodeChannel.MCodes.Next.Next.Add(_ThirdMCode);

                mCodeChannels.Add(mCodeChannel);
            }

            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;

            int _ThirdMCodeValue = _ThirdMCode;
            if (_ThirdMCode < 10)
                _ThirdMCodeValue = 100;

            // Triple key is 1000001*first + 1000*second + third, with second and third remapped to
            // 100 when below 10. M1, M20, M30 gives 1000001 + 20000 + 30 = 1020031.
            _MCodes.Add(1000001 * (long)_FirstMCode + 1000 * (long)_SecondMCodeValue + _ThirdMCodeValue, mCodeChannels);
        }

        protected void TripleMCodeOneChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _ThirdMCode, int _Channel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _Channel;
            mCodeChannel.OriginChannel = _Channel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_FirstMCode);
            mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Add(_SecondMCode);
            mCodeChannel.MCodes.Next.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Next.Add(_ThirdMCode);

            mCodeChannels.Add(mCodeChannel);

            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;

            int _ThirdMCodeValue = _ThirdMCode;
            if (_ThirdMCode < 10)
                _ThirdMCodeValue = 100;
        
            _MCodes.Add(1000001 * (long)_FirstMCode + 1000 * (long)_SecondMCodeValue + _ThirdMCodeValue, mCodeChannels);
        }

        protected void TripleMCodeTwoChannelDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _ThirdMCode, int _FirstChannel, int _SecondChannel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _FirstChannel;
            mCodeChannel.OriginChannel = _FirstChannel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_FirstMCode);
            mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Add(_SecondMCode);
            mCodeChannel.MCodes.Next.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Next.Add(_ThirdMCode);

            mCodeChannels.Add(mCodeChannel);


            mCodeChannel = new MCodeChannel();
        
            mCodeChannel.DecodingChannel = _SecondChannel;
            mCodeChannel.OriginChannel = _SecondChannel;
            mCodeChannel.Operator = EnumMCodeOperator.Assignation;
            mCodeChannel.MCodes.Add(_FirstMCode);
            mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Add(_SecondMCode);
            mCodeChannel.MCodes.Next.Add(EnumMCodeOperator.Assignation);
            mCodeChannel.MCodes.Next.Next.Add(_ThirdMCode);

            mCodeChannels.Add(mCodeChannel);

            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;

            int _ThirdMCodeValue = _ThirdMCode;
            if (_ThirdMCode < 10)
                _ThirdMCodeValue = 100;
        
            _MCodes.Add(1000001 * (long)_FirstMCode + 1000 * (long)_SecondMCodeValue + _ThirdMCodeValue, mCodeChannels);
        }

        protected void TripleMCodeAllChannelOneDecodingProgramming(IDictionary<long, List<MCodeChannel>> _MCodes, int _FirstMCode, int _SecondMCode, int _ThirdMCode, int _DecodingChannel)
        {
            MCodeChannel mCodeChannel;
            List<MCodeChannel> mCodeChannels = new List<MCodeChannel>();

            foreach (Channel channel in Channels)
            {
                mCodeChannel = new MCodeChannel();
    
                mCodeChannel.DecodingChannel = _DecodingChannel;
                mCodeChannel.OriginChannel = channel.Number;
                mCodeChannel.Operator = EnumMCodeOperator.Assignation;
                mCodeChannel.MCodes.Add(_FirstMCode);
                mCodeChannel.MCodes.Add(EnumMCodeOperator.Assignation);
                mCodeChannel.MCodes.Next.Add(_SecondMCode);
                mCodeChannel.MCodes.Next.Add(EnumMCodeOperator.Assignation);
                mCodeChannel.MCodes.Next.Next.Add(_ThirdMCode);

                mCodeChannels.Add(mCodeChannel);
            }

            int _SecondMCodeValue = _SecondMCode;
            if (_SecondMCode < 10)
                _SecondMCodeValue = 100;
       
            int _ThirdMCodeValue = _ThirdMCode;
            if (_ThirdMCode < 10)
                _ThirdMCodeValue = 100;
        
            _MCodes.Add(1000001 * (long)_FirstMCode + 1000 * (long)_SecondMCodeValue + _ThirdMCodeValue, mCodeChannels);
        }

        #endregion

        #region Filling
        public virtual MachinePowers MachinePowers { get { return null; } }
    
        /// <summary>
        /// Links each position to the tool system whose number it carries and gives each tool
        /// system its own list. Positions whose ToolSystemNumber matches no tool system keep their
        /// previous ToolSystem. This must run before InitializeChannels, which reads
        /// position.ToolSystem.Channel.
        /// </summary>
        public void InitializeToolSystemsAndPositions()
    	{
            foreach (ToolSystem toolSystem in ToolSystems)
            {
                List<Position> positions = Positions.Where(_ => _.ToolSystemNumber == toolSystem.Number).ToList();

                foreach (Position position in positions)
                    position.ToolSystem = toolSystem;
                // Stores a copy, so later changes to the local list do not reach the tool system.
                toolSystem.Positions = positions.ToList();
            }
        }

        // Left out of the build: the tool system information has no position gaps or orientations (SetPositionGap*, SetPosition*Orientation* exist nowhere); InitializeMachineDefinitionStructure fills it from the tool systems.
#if WRITTEN_AGAINST_ANOTHER_MACHINE_STRUCTURE
        public void InitializeToolSystem(MachineDefinition _MachineDefinition)
    	{
             foreach (ToolSystem toolSystem in ToolSystems)
            {
                ToolSystemInformation toolSystemInformation = new ToolSystemInformation();

                toolSystemInformation.SetNumber(toolSystem.Number);
                toolSystemInformation.SetChannel(toolSystem.Channel);
                toolSystemInformation.SetPositionGapAwayFromSpindle(toolSystem.PositionGapAwayFromSpindle);
                toolSystemInformation.SetPositionGapNearestSpindle(toolSystem.PositionGapNearestSpindle);
                toolSystemInformation.SetPositionsOrientationAwayFromSpindle(toolSystem.PositionsOrientationAwayFromSpindle);
                toolSystemInformation.SetPositionOrientationNearestSpindle(toolSystem.PositionOrientationNearestSpindle);

                _MachineDefinition.ToolSystemInformations.Add(toolSystemInformation);
            }
        }
#endif

        /// <summary>
        /// Rebuilds each channel's axis, spindle and position-calculator collections from the flat
        /// lists. Clearing first makes repeated calls idempotent. Two axes or spindles with the
        /// same name on one channel throw on Add if those collections are dictionaries.
        /// </summary>
        public void InitializeChannels()
        {
            foreach (Channel channel in Channels)
            {
                channel.Axes.Clear();
                foreach (Axis axis in Axes.Where(_ => _.ChannelNumber == channel.Number))
                    channel.Axes.Add(axis.AxisName, axis);
                
                channel.Spindles.Clear();
                foreach (Spindle spindle in Spindles.Where(_ => _.ChannelNumber == channel.Number))
                    channel.Spindles.Add(spindle.SpindleName, spindle);
                
                channel.PositionCalculators.Clear();
                // Needs every position's ToolSystem set by InitializeToolSystemsAndPositions
                // first, otherwise this dereference fails on a null tool system.
                foreach (Position position in Positions.Where(_ => _.ToolSystem.Channel == channel.Number))
                {
                    Tuple<bool, string> axisExist = IsAxisExist(position);

                    PositionCalculator positionCalculator = new PositionCalculator();
                    positionCalculator.PositionNumber = position.PositionNumber;
                    positionCalculator.AxisExist = axisExist.Item1;
                    positionCalculator.AxisName = axisExist.Item2;

                    channel.PositionCalculators.Add(positionCalculator);
                }

                // Null when no reference geometry or spindle matches the channel.
                channel.ToolsReferencePointGeometry = ToolsReferencePointGeometries.FirstOrDefault(_ => _.Channel == channel.Number);
                channel.Spindle = Spindles.FirstOrDefault(_ => _.SpindleName == channel.SpindleName);
            }
        }
   
        /// <summary>
        /// Returns whether the position's axis name is in Axes, with that name when it is, or an
        /// empty string when it is not.
        /// </summary>
        protected Tuple<bool, string> IsAxisExist(Position _Position)
        {
            bool axisExist = Axes.Any(_ => _.AxisName == _Position.AxisName);
            string axisName;
            if (!Axes.Any(_ => _.AxisName == _Position.AxisName))
                axisName = "";
            else
            {
                Axis axis = Axes.FirstOrDefault(_ => _.AxisName == _Position.AxisName);
                axisName = axis != null ? axis.AxisName : null;
            }

            return new Tuple<bool, string>(axisExist, axisName);
        }
        #endregion

        #region Automation

        /// <summary>
        /// Channels are initialized here before their definitions are copied into the new
        /// MachineDefinition, so the definitions see the current axes and spindles.
        /// </summary>
        protected MachineDefinition InitializeAxesSpindlesMachineDefinition()
        {
            MachineDefinition machineDefinition = new MachineDefinition();

            InitializeChannels();

            foreach (Channel channel in Channels)
                machineDefinition.ChannelAxisDefinitionDictionary.InitializeChannelAxisDefinition(channel.Number, channel);
            
            return machineDefinition;
        }

        #endregion

        #region Setters

        internal void SetCollisionChecks(List<CollisionCheck> _CollisionChecks)
        {
            m_CollisionChecks = _CollisionChecks;
        }

        internal void SetAxes(IList<Axis> _Axes)
        {
            m_Axes = _Axes;
        }

        internal void SetToolsReferencePointGeometries(IList<ToolsReferencePointGeometry> _ToolsReferencePointGeometries)
        {
            m_ToolsReferencePointGeometries = _ToolsReferencePointGeometries;
        }

        internal void SetSpindles(IList<Spindle> _Spindles)
        {
            m_Spindles = _Spindles;
        }

        internal void SetChannels(IList<Channel> _Channels)
        {
            m_Channels = _Channels;
        }
    
        /// <summary>
        /// Clones each location, so edits made later through the machine do not reach the caller's
        /// objects. The same applies to positions and tool systems below, while the other setters
        /// keep the caller's instance.
        /// </summary>
        internal void SetLocations(IList<Location> _Locations)
        {
            var locations = new List<Location>();

            foreach (Location location in _Locations)
                locations.Add((Location)location.Clone());

            m_Locations = locations;
        }

        internal void SetMachineParameters(IList<MachineParameter> _MachineParameters)
        {
            m_MachineParameters = _MachineParameters; 
        }

        /// <summary>
        /// Public, unlike the other setters, and clones each position. Tool-system links must be
        /// rebuilt with InitializeToolSystemsAndPositions after calling it.
        /// </summary>
        public void SetPositions(IList<Position> _Positions)
        {
            var positions = new List<Position>();

            foreach (Position position in _Positions)
                positions.Add((Position)position.Clone());

            m_Positions = positions;
        }

        internal void SetPresetterFormulas(IList<PresetterFormula> _PresetterFormulas)
        {
            m_PresetterFormulas = _PresetterFormulas;
        }

        internal void SetToolSystems(IList<ToolSystem> _ToolSystems)
        {
            var toolsSystems = new List<ToolSystem>();

            foreach (ToolSystem toolSystem in _ToolSystems)
                toolsSystems.Add((ToolSystem)toolSystem.Clone());

            m_ToolSystems = toolsSystems;
        }

        internal void SetSynchronizedGroups(IList<SynchronizedGroup> _SynchronizedGroups)
        {
            m_SynchronizedGroups = _SynchronizedGroups;
        }

        internal void SetMachineFunctionalities(IDictionary<EnumFunctionalitiesType, bool> _MachineFunctionalities)
        {
            m_MachineFunctionalities = _MachineFunctionalities;
        }

        internal void SetMCodes(IDictionary<long, List<MCodeChannel>> _MCodes)
        {
            m_MCodes = _MCodes;
        }

        internal void SetMachineVariables(IDictionary<int, double> _MachineVariables)
        {
            m_MachineVariables = _MachineVariables;
        }
        #endregion

        #region Public Methods

        public void SetFeatureManagement(FeaturesManagementBase _FeaturesManagement)
        {
            m_FeatureManagement = _FeaturesManagement;
        }

        // Left out of the build: written against GeometryValues.Add*/ToolArticle.Geometry/MachineFactory members that exist nowhere; no caller.
#if WRITTEN_AGAINST_ANOTHER_MACHINE_STRUCTURE
        /// <summary>
        /// Divisor is 2000 for a radius axis and 1000 for a diameter axis, so a geometry value of
        /// 1000 gives 0.5 on a radius axis and 1 on a diameter axis. The result is appended to
        /// _GeometryValue for the axis direction.
        /// </summary>
        protected void SetGeometry(GeometryValues _GeometryValue, Axis _Axis, ToolArticle _ToolArticle, Tool _Tool, Geometry _Geometry, double _ConvertFactor)
        {
            int rayonFactor = 2000;
            if (_Axis.DiameterAxis)
                rayonFactor = 1000;

            // Tool number 0 adds only the given geometry and skips the position, article and tool
            // contributions. In this case only the C component is divided by _ConvertFactor.
            if (_ToolArticle.ToolNumber == 0)
            {
                switch (_Axis.AxisDirection)
                {
                    case EnumAxisDirection.X_LEFT_TO_RIGHT:
                        _GeometryValue.Add(_Geometry.X / rayonFactor);
                        break;
                    case EnumAxisDirection.Y_BOTTOM_TO_TOP:
                        _GeometryValue.Add(_Geometry.Y / rayonFactor);
                        break;
                    case EnumAxisDirection.Z_FRONT_TO_REAR:
                        _GeometryValue.Add(_Geometry.Z / rayonFactor);
                        break;
                    case EnumAxisDirection.C_SPINDLE_ORIENTATION:
                        _GeometryValue.Add(_Geometry.AngularPosition / rayonFactor / _ConvertFactor);
                        break;
                    default:
                        _GeometryValue.Add(0);
                        break;
                }
                return;
            }
        
            // Position and tool-article contributions are divided by _ConvertFactor, while the
            // tool and the given geometry are not.
            PositionGeometry positionGeometry = MachineFactory.GetPositionGeometry(this, _ToolArticle.ToolSystemNumber);

            switch (_Axis.AxisDirection)
            {
                case EnumAxisDirection.X_LEFT_TO_RIGHT:
                    _GeometryValue.AddPositionGeometry((double)positionGeometry.XPilotPoint / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolArticleGeometry((double)_ToolArticle.Geometry.X / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolGeometry((double)_Tool.Geometry.X / rayonFactor);
                    _GeometryValue.Add(_Geometry.X / rayonFactor);
                    break;
                case EnumAxisDirection.Y_BOTTOM_TO_TOP:
                    _GeometryValue.AddPositionGeometry((double)positionGeometry.YPilotPoint / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolArticleGeometry((double)_ToolArticle.Geometry.Y / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolGeometry((double)_Tool.Geometry.Y / rayonFactor);
                    _GeometryValue.Add(_Geometry.Y / rayonFactor);
                    break;
                case EnumAxisDirection.Z_FRONT_TO_REAR:
                    _GeometryValue.AddPositionGeometry((double)positionGeometry.ZPilotPoint / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolArticleGeometry((double)_ToolArticle.Geometry.Z / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolGeometry((double)_Tool.Geometry.Z / rayonFactor);
                    _GeometryValue.Add(_Geometry.Z / rayonFactor);
                    break;
                // The C axis takes its offsets from the X pilot point and X geometry and adds the
                // angular position without _ConvertFactor, unlike the tool-number-0 branch.
                case EnumAxisDirection.C_SPINDLE_ORIENTATION:
                    _GeometryValue.AddPositionGeometry((double)positionGeometry.XPilotPoint / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolArticleGeometry((double)_ToolArticle.Geometry.X / rayonFactor / _ConvertFactor);
                    _GeometryValue.AddToolGeometry((double)_Tool.Geometry.X / rayonFactor);
                    _GeometryValue.Add(_Geometry.AngularPosition / rayonFactor);
                    break;
                // Unknown directions add a zero position geometry, so every axis contributes an
                // entry.
                default:
                    _GeometryValue.AddPositionGeometry(0);
                    break;
            }
        }
#endif

        public ToolSystem GetToolSystemOfPosition(int _Position)
        {
            Position positionObject = Positions.FirstOrDefault(_ => _.PositionNumber == _Position);
            if (positionObject == null) return null;

            return positionObject.ToolSystem;
        }

        /// <summary>
        /// Unknown position numbers give a default PositionGeometry instead of null.
        /// </summary>
        protected Obnotec.TISIS.Database.Model.PositionGeometry GetPositionGeometry(int _Position)
        {
            Position position = Positions.FirstOrDefault(_ => _.PositionNumber == _Position);
            var positionGeometry = new PositionGeometry();

            if (position != null)
            {
                positionGeometry.ZPilotPoint = position.ZPilotPosition;
                positionGeometry.XPilotPoint = position.XPilotPosition;
                positionGeometry.AngularZeroOffset = position.AngularZeroOffset;
            }

            return positionGeometry;
        }

        /// <summary>
        /// Returns an empty string when the parameter is absent. GetProgramNameFormat below follows
        /// the same rule.
        /// </summary>
        public string GetCommentFormat()
        {
            MachineParameter machineParameter = MachineParameters.FirstOrDefault(_ => _.Reference == ApplicationGlobal.COMMENT_FORMAT);
            if (machineParameter != null) return machineParameter.RawValue;
            return "";
        }

        public string GetProgramNameFormat()
        {
            MachineParameter machineParameter = MachineParameters.FirstOrDefault(_ => _.Reference == ApplicationGlobal.PROGRAM_NAME_FORMAT);
            if (machineParameter != null) return machineParameter.RawValue;
            return "";
        }

        /// <summary>
        /// Returns null for an unknown position. It also needs position.ToolSystem to be set,
        /// otherwise reading the channel throws.
        /// </summary>
        public ToolArticle GetToolArticle(int _PositionNumber)
        {
            Position position = Positions.FirstOrDefault(_ => _.PositionNumber == _PositionNumber);
            
            if (position != null)
            {
                var article = new ToolArticle();
                article.PositionNumber = position.PositionNumber;
                article.Description = position.Description;
                article.ChannelNumber = position.ToolSystem.Channel;
                article.ToolSystemName = position.ToolSystem.PostName;
                return article;
            }
            return null;
        }

        public bool IsPositionExist(int _PositionNumber)
        {
            return Positions.Any(_ => _.PositionNumber == _PositionNumber);
        }

        public bool IsLocationExist(string _Reference)
        {
            return Locations.Any(_ => _.Reference == _Reference);
        }
    
        public IEnumerable<ToolSystemDisplay> GetToolSystems()
        {
            var toolSystems = new List<ToolSystemDisplay>();

            foreach (ToolSystem toolSystem in ToolSystems)
            {
                var toolSystemDisplay = new ToolSystemDisplay();
                toolSystemDisplay.ToolSystem = toolSystem;

                toolSystemDisplay.PositionsDisplay = new List<PositionDisplay>();

                foreach (Position position in toolSystem.Positions)
                {
                    PositionDisplay positionDisplay = new PositionDisplay();
                    positionDisplay.PositionNumber = position.PositionNumber;
                    positionDisplay.Description = position.Description;
                    positionDisplay.XTopLeftCorner = position.XTopLeftCorner;
                    positionDisplay.Rectangle = new Rectangle(position.PositionDescriptionTopLeftCornerX,
                                                              position.PositionDescriptionTopLeftCornerY,
                                                              position.PositionDescriptionWidth,
                                                              position.PositionDescriptionHeight);
                    
                    toolSystemDisplay.PositionsDisplay.Add(positionDisplay);
                }
                toolSystems.Add(toolSystemDisplay);
            }
            return toolSystems;
        }

        // Left out of the build: compares ToolArticle.ToolSystemNumber, which the articles (DNCLib) do not have; no caller.
#if WRITTEN_AGAINST_ANOTHER_MACHINE_STRUCTURE
        /// <summary>
        /// Articles whose channel sets are both present and disjoint are incompatible, as is a null
        /// article. Otherwise they are compatible only when they share a tool system number.
        /// </summary>
        public bool IsCompatibleArticles(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
        {
            if (_FirstToolArticle != null && _SecondToolArticle != null)
            {
                if (!(_FirstToolArticle.Channel == null || _SecondToolArticle.Channel == null ||
                    _FirstToolArticle.Channel.Intersect(_SecondToolArticle.Channel).Any()))
                    return false;
            }

            return _FirstToolArticle != null && _SecondToolArticle != null &&
                _FirstToolArticle.ToolSystemNumber == _SecondToolArticle.ToolSystemNumber;
        }
#endif

        /// <summary>
        /// Returns true when a channel matching a location overlaps the position rectangle.
        /// Channels with no matching or no overlapping location set the result false, which a later
        /// overlapping channel can override. An empty channel list gives true.
        /// </summary>
        public bool IsCompatiblePosition(ToolArticle _Article, PositionDisplay _PositionDisplay)
        {
            bool inPosition = true;

            Rectangle rectangle;
            Rectangle rectanglePosition = _PositionDisplay.Rectangle;
            foreach (string channel in _Article.Channel)
            {                   
                Location location = Locations.FirstOrDefault(_ => _.Reference == channel);
                    
                if (location != null)
                {
                    // Rectangle takes x, y, width and height, so the Max values are used here as a
                    // width and a height.
                    rectangle = new Rectangle(location.MinXLocation, location.MinZLocation, location.MaxXLocation, location.MaxZLocation);

                    if (!rectangle.IntersectsWith(rectanglePosition))
                    {
                        inPosition = false;
                        continue;
                    }

                    inPosition = true;
                    break;
                }
                inPosition = false;
            }

            return inPosition;
        }

        /// <summary>
        /// True only when the presetter count parameter parses to a positive integer. Unparsable
        /// text gives 0 and therefore false.
        /// </summary>
        public bool HasPresetter()
        {
            MachineParameter machineParameter = MachineParameters.FirstOrDefault(_ => _.Reference == ApplicationGlobal.NUMBER_OF_PRESETTERS);
            if (machineParameter != null)
            {
                string value = machineParameter.RawValue;
                if (string.IsNullOrEmpty(value)) return false;
            
                int intValue;
                int.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out intValue);
                return (intValue > 0);
            }
            return false;
        }
    
        /// <summary>
        /// Only axes whose name starts with the motor spindle letter get a spindle. An axis with an
        /// empty name throws on the index.
        /// </summary>
        public virtual void InitializeAxisWithSpindle()
        {
            foreach (Axis axis in Axes.Where(_ => _.AxisName[0] == ApplicationGlobal.MOTOR_SPINDLE))
            {
                Spindle spindle = Spindles.FirstOrDefault(_ => _.SpindleName == axis.SpindleName);
                axis.Spindle = spindle;
            }
        }

        #endregion

        #region Operation group
        public Regex OperationHeaderRegex
        {
            get { return s_OperationHeaderRegex; }
        }

        // Left out of the build: written against program, code-line and operation members (OperationFactory, CodeLine.Line, Operation.EndCharacterIndex, ProgramChannel.CodeLines, DescriptionStatus, ...) that exist nowhere; no caller.
#if WRITTEN_AGAINST_ANOTHER_MACHINE_STRUCTURE
        /// <summary>
        /// Splits the channel program into operations. Header candidates are every code line plus
        /// the regex matches, sorted by start index. Text before a first header whose operation
        /// number is not 0 becomes an operation with behaviour 2 and the article of position 0.
        /// </summary>
        public virtual ObservableCollection<Operation> UpdateProgramOperations(
            ProgramChannel _ProgramChannel)
        {
            List<Tuple<CodeLine, string, bool>> headerLines = new List<Tuple<CodeLine, string, bool>>();
            ObservableCollection<Operation> operations = new ObservableCollection<Operation>();

            foreach (CodeLine codeLine in _ProgramChannel.CodeLines)
            {
                headerLines.Add(new Tuple<CodeLine, string, bool>(codeLine, "", false));
            }

            foreach (Match match in OperationHeaderRegex.Matches(_ProgramChannel.FormatedProgramContent))
            {
                // The line number is the count of newlines before the match plus one, so a match
                // at the very start is on line 1. The flag marks headers whose article status is
                // not NORMAL.
                headerLines.Add(new Tuple<CodeLine, string, bool>(
                        new CodeLine(match.Value, match.Index, 0,
                            _ProgramChannel.FormatedProgramContent
                                .Take(match.Index).Count(_ => _ == '\n') + 1),
                        "",
                        this.ArticleRules.GetLineStatus(match.Value.Split(
                            ProgramChannel.AppendOperationHeaderString[1])[1]) != 
                            DescriptionStatus.NORMAL));
            }

            headerLines = headerLines.OrderBy(_ => _.Item1.StartCharacterIndex).ToList();

            if (headerLines.Count == 0)
            {
                Operation operation = OperationFactory.Instance(_ProgramChannel);
                operation.OperationBehavior = 2;
                operation.EndCharacterIndex = _ProgramChannel.FormatedProgramContent.Length - 1;
                operation.ToolArticle = this.GetToolArticle(0);
                operations.Add(operation);
            }

            for (int i = 0; i < headerLines.Count; i++)
            {
                Tuple<CodeLine, string, bool> lineHead = headerLines[i];

                if (i == 0 &&
                    this.GetOperationNumber(lineHead.Item1.Line) != 0)
                {
                    Operation firstOperation = OperationFactory.Instance(_ProgramChannel);
                    firstOperation.OperationBehavior = 2;
                    firstOperation.EndCharacterIndex = lineHead.Item1.StartCharacterIndex - 1;
                    firstOperation.ToolArticle = this.GetToolArticle(0);
                    operations.Add(firstOperation);
                }

                Tuple<CodeLine, string, bool> lineTail = null;

                if (i + 1 < headerLines.Count())
                    lineTail = headerLines[i + 1];

                Operation operation = OperationFactory.Instance(_ProgramChannel);

                // Headers whose article status is not NORMAL always get behaviour 2 instead of
                // their operation number.
                if (!lineHead.Item3)
                    operation.OperationBehavior = this.GetOperationNumber(lineHead.Item1.Line);
                else
                    operation.OperationBehavior = 2;

                // By default an operation runs to the end of the program text. With a following
                // header it ends just before that header, or at the end of its own header line in
                // the cases below.
                operation.EndCharacterIndex = _ProgramChannel.FormatedProgramContent.Length - 1;
                if (lineTail != null)
                {
                    if (!lineTail.Item3)
                        operation.EndCharacterIndex = lineTail.Item1.StartCharacterIndex - 1;
                    else
                        operation.EndCharacterIndex = operation.EndCharacterIndex = lineHead.Item1.StartCharacterIndex +
                                lineHead.Item1.Line.Length - 1;
                    // A header numbered N00 directly followed by N01 keeps only its own header
                    // line.
                    if (this.GetOperationNumber(lineHead.Item1.Line) == this.GetOperationNumber(lineTail.Item1.Line) - 1 &&
                        this.GetOperationNumber(lineHead.Item1.Line) % 100 == 0)
                        operation.EndCharacterIndex = operation.EndCharacterIndex = lineHead.Item1.StartCharacterIndex +
                                lineHead.Item1.Line.Length - 1;
                    // A header not ending in 99 whose next header is not the very next number also
                    // keeps only its header line.
                    if (this.GetOperationNumber(lineHead.Item1.Line) % 100 != 99 &&
                        this.GetOperationNumber(lineHead.Item1.Line) + 1 !=
                        this.GetOperationNumber(lineTail.Item1.Line))
                        operation.EndCharacterIndex = operation.EndCharacterIndex = lineHead.Item1.StartCharacterIndex +
                                lineHead.Item1.Line.Length - 1;
                }

                Match matchHeader = new Regex(
                        (char)DncLib.EnumStartBlock.OPERATION +
                        this.ArticleRules.ArticleDescription).Match(lineHead.Item1.Line);

                operation.ToolArticle = this.GetToolArticle(
                    (int)Ext.GetValueFromStringContent((char)DncLib.EnumStartBlock.OPERATION,
                        matchHeader.Value));

                operations.Add(operation);
            }

            return operations;
        }
#endif
        #endregion

        #region Apply

        /// <summary>
        /// Overwrites pilot positions from the physical description. First throws when a correction
        /// names a position that does not exist.
        /// </summary>
        public void ApplyCorrectionPosition(PhysicalMachineDescription _PhysicalMachineDescription)
        {
            foreach (var correctionPosition in _PhysicalMachineDescription.CorrectionPositions)
            {
                Position position = Positions.First(_ => _.PositionNumber == correctionPosition.PositionNumber);

                position.XPilotPosition = correctionPosition.XPilotPosition;
                position.ZPilotPosition = correctionPosition.ZPilotPosition;
                position.AngularZeroOffset = correctionPosition.AngularZeroOffset;
            }
            SetPilotPoint(_PhysicalMachineDescription);
        }

        /// <summary>
        /// Nothing changes when there is no pilot point. Otherwise X and Z become the first and
        /// second coordinates before UpdatePilotPoint runs.
        /// </summary>
        private void SetPilotPoint(PhysicalMachineDescription _PhysicalMachineDescription)
        {
            if (_PhysicalMachineDescription.PilotPoint != null)
            {
                m_PilotPointFirstCoordinate = _PhysicalMachineDescription.PilotPoint.XPosition;
                m_PilotPointSecondCoordinate = _PhysicalMachineDescription.PilotPoint.ZPosition;

                UpdatePilotPoint();
            }
        }

        /// <summary>
        /// Time to change speed at constant acceleration. Going from 1000 to 3000 at 500 per second
        /// takes 4. An acceleration of 0 gives infinity or NaN.
        /// </summary>
        protected double PlageDurationSpindleSpeeding(double _StartSpeed, double _EndSpeed, double _Acceleration)
        {
            return Math.Abs(_EndSpeed - _StartSpeed) / _Acceleration;
        }


        /// <summary>
        /// Only variables already present in MachineVariables are updated. Unknown IDs are ignored,
        /// so this never adds keys.
        /// </summary>
        public void ApplyVariables(PhysicalMachineDescription _PhysicalMachineDescription)
        {
            foreach (MachineVariable variable in _PhysicalMachineDescription.MachineVariables.Variables)
            {
                if (!MachineVariables.ContainsKey(variable.IDValue)) continue;

                MachineVariables[variable.IDValue] = variable.Value;
            }
        }

        #endregion

        #region Machx
        public virtual bool HasMachx { get { return false; } }
        #endregion

        #endregion

        #endregion

        #region Doc Interface

        #region Event Fields

        #region MachineGeometryChanged

        private EventHandler m_MachineGeometryChanged;

        #endregion

        #endregion

        #region Events

        #region MachineGeometryChanged

        /// <summary>Occurs when the machine geometry value changed.</summary>

        public event EventHandler MachineGeometryChanged
        {
            // Lock-free add: it retries the CompareExchange until no other thread has replaced the
            // delegate between the read and the write.
            add
            {
                EventHandler _Event = m_MachineGeometryChanged;

                EventHandler _Event2;

                do
                {
                    _Event2 = _Event;
                    EventHandler _Event3 = (EventHandler)Delegate.Combine(_Event2, value);
                    _Event = Interlocked.CompareExchange(ref m_MachineGeometryChanged, _Event3, _Event2);
                }

                while (_Event != _Event2);
            }
            remove
            {
                EventHandler _Event = m_MachineGeometryChanged;

                EventHandler _Event2;

                do
                {
                    _Event2 = _Event;
                    EventHandler _Event3 = (EventHandler)Delegate.Remove(_Event2, value);
                    _Event = Interlocked.CompareExchange(ref m_MachineGeometryChanged, _Event3, _Event2);
                }

                while (_Event != _Event2);
            }
        }

        #endregion

        #endregion

        #region Raise

        #region MachineGeometryChanged

        /// <summary>Raises the MachineGeometryChanged event.</summary>

        protected virtual void OnMachineGeometryChanged()
        {
            // Copied to a local so a handler removed concurrently cannot make the null check and
            // the invocation see different values.
            EventHandler _Event = m_MachineGeometryChanged;

            if (_Event != null)
                _Event(this, EventArgs.Empty);
        }
        #endregion

        #endregion

        #endregion
    }

}
