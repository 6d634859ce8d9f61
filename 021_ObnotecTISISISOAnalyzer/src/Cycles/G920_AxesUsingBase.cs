/*
 * Interprets a configuration operation that declares which axes and which material spindle a cycle
 * will use. InterpreteFunction handles each optional parameter that is present: it stores the
 * value in a field, memorizes it as a variable in the interpretation context and, for axis
 * parameters, resolves it to an Axis that joins a shared list. It then reports invalid parameter
 * combinations and tools whose feedrate axes cannot be found, and finally wraps the axis list in
 * an AxisSwitchAction sent to the channels. Derived classes supply TestMaterialSpindle, which
 * decides between reporting a material spindle and searching the channels for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

/// <summary>
/// An abstract class used for defining axis and machining spindle that will be used in the cycle..
/// </summary>
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // These attributes declare the optional integer parameters the macro accepts, and LineOrder
    // fixes their display order. InterpreteFunction also reads a parameter into m_AxisA, which has
    // no attribute here.
    [MacroParameters(Name = "ISOAnalyzerG920_AxisC", KeyName = "C", LineOrder = 6, ParameterName = "AxisC", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerG920_AxisCDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_C_PTO.png")]
    [MacroParameters(Name = "ISOAnalyzerG920_AxisB", KeyName = "B", LineOrder = 5, ParameterName = "AxisB", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerG920_AxisBDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_B_PTO.png")]
    [MacroParameters(Name = "ISOAnalyzerG920_AxisY", KeyName = "Y", LineOrder = 2, ParameterName = "AxisY", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerG920_AxisYDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Y_PTO.png")]
    [MacroParameters(Name = "ISOAnalyzerG920_AxisX", KeyName = "X", LineOrder = 1, ParameterName = "AxisX", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerG920_AxisXDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_X_PTO.png")]
    [MacroParameters(Name = "ISOAnalyzerG920_MaterialSpindle", KeyName = "S", LineOrder = 8, ParameterName = "MaterialSpindle", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerG920_MaterialSpindleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_S_PTO.png")]
    [MacroParameters(Name = "ISOAnalyzerG920_AxisZ", KeyName = "Z", LineOrder = 3, ParameterName = "AxisZ", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerG920_AxisZDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Z_PTO.png")]
    [Function(HelpIdent = "G920", Name = "ISOAnalyzerG920_ConfigurationOperation")]
    public abstract partial class G920_AxesUsingBase : MacroFunctionBase
    {
        // Axis numbers taken from their parameters in InterpreteFunction. A field whose parameter
        // is absent is not written and keeps its earlier value, which is 0 on a new instance.
        protected int m_AxisA;
        protected int m_AxisB;
        protected int m_AxisC;
        protected int m_AxisX;
        protected int m_AxisY;
        protected int m_AxisZ;
        protected int m_AxisZM;
        // Material spindle number from its parameter. The channel search in InterpreteFunction
        // compares it with each spindle identifier.
        protected int m_MaterialSpindle;
        // Set first in InterpreteFunction from TokenHolder92.GetAxisIndex. The material-spindle
        // search later uses it to build the channel data for the current channel.
        protected int m_CurrentChannel;
        // Both values are set near the end of InterpreteFunction by casting QueueHolder.Evaluate
        // results to int.
        protected int m_CurrentAxisZ;
        protected int m_CurrentMaterialSpindle;
        protected int m_NumberChannelForThisMachine;

        // Left to derived classes; InterpreteFunction does not call this method or
        // SearchCurrentSpindleTool.
        public abstract void CalculateShifting();

        public abstract void SearchCurrentSpindleTool();

        // A true result makes InterpreteFunction report the material spindle with its formatted
        // identifier. A false result starts the search for a channel that owns that spindle.
        public abstract bool TestMaterialSpindle();
        #region Constructeur

        protected G920_AxesUsingBase()
            : base()
        {
        }
        #endregion

        #region Methodes protegees
        // Every present parameter goes through the same steps: store, memorize, resolve, collect.
        // The checks and the final action run only after all parameters have been handled, so the
        // action carries every resolved axis.
        protected override void InterpreteFunction()
        {
            // This is read before any parameter is handled because the material-spindle branch
            // needs it.
            m_CurrentChannel = TokenHolder92.GetAxisIndex(this);

            m_NumberChannelForThisMachine = Holder21.GetChannelNumber(this);

            // The channel data is built once, from the machine and spindle selected for the
            // context. The tool-type checks and the active-tool offset below all use this object.
            InterpretationDataChannel л_InterpretationDataChannelForCurrentChannelAndAxis = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)));
            
            TokenHolder82.Initialize(this);

            // This list collects every resolved axis and becomes the axis list of the
            // AxisSwitchAction at the end.
            List<Axis> л_ListOfAxis = SingletonHolder1134.CreateAxisList();
			
            // Pattern shared by each axis block: read the integer, memorize it as a variable with
            // an embedded flag, format an identifier from the parameter name and the number, then
            // look up the Axis in a direction read from embedded data.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4852)))
            {
                m_AxisA = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(4852))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270164), m_AxisA, StringResources.ReadString(13512));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270168) != 0);
                string л_AxisIdentifier = SingletonHolder1074.Format(StringResources.ReadString(4852), InstanceHolder10.Box(ref m_AxisA));
                Axis л_Axis = SelfHolder0852.GetAxis(this, л_AxisIdentifier, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(270172));
                // If the lookup returns null, the axis is neither added to the list nor checked,
                // and no message is sent for it.
                if (л_Axis != null)
                {
                    SingletonHolder0603.Add(л_ListOfAxis, л_Axis);
                    // A failed key check sends an error message, but the axis stays in the list.
                    if (!SelfHolder1222.ReadAxisKey(л_Axis)) InstanceHolder696.SendErrorMessage(this, StringResources.ReadString(42413), null);
                }
            }
            // Same steps as the block above, for the value kept in m_AxisB.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4855)))
            {
                m_AxisB = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(4855))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270176), m_AxisB, StringResources.ReadString(13537));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270180) != 0);
                string л_AxisIdentifier = SingletonHolder1074.Format(StringResources.ReadString(4855), InstanceHolder10.Box(ref m_AxisB));
                Axis л_Axis = SelfHolder0852.GetAxis(this, л_AxisIdentifier, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(270184));
                if (л_Axis != null)
                {
                    SingletonHolder0603.Add(л_ListOfAxis, л_Axis);
                    if (!SelfHolder1222.ReadAxisKey(л_Axis)) InstanceHolder696.SendErrorMessage(this, StringResources.ReadString(42413), null);
                }
            }
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2876)))
            {
                m_AxisC = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(2876))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270188), m_AxisC, StringResources.ReadString(13562));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270192) != 0);
                string л_AxisIdentifier = SingletonHolder1074.Format(StringResources.ReadString(2876), InstanceHolder10.Box(ref m_AxisC));
                Axis л_Axis = SelfHolder0852.GetAxis(this, л_AxisIdentifier, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(270196));
                if (л_Axis != null)
                {
                    SingletonHolder0603.Add(л_ListOfAxis, л_Axis);
                    if (!SelfHolder1222.ReadAxisKey(л_Axis)) InstanceHolder696.SendErrorMessage(this, StringResources.ReadString(42413), null);
                }
            }
            // Same steps for the value kept in m_AxisX, plus a call to StaticHolder0182.Write.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2879)))
            {
                m_AxisX = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(2879))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270200), m_AxisX, StringResources.ReadString(13437));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270204) != 0);
                string л_AxisIdentifier = SingletonHolder1074.Format(StringResources.ReadString(2879), InstanceHolder10.Box(ref m_AxisX));
                Axis л_Axis = SelfHolder0852.GetAxis(this, л_AxisIdentifier, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(270208));
                if (л_Axis != null)
                {
                    SingletonHolder0603.Add(л_ListOfAxis, л_Axis);
                    if (!SelfHolder1222.ReadAxisKey(л_Axis)) InstanceHolder696.SendErrorMessage(this, StringResources.ReadString(42413), null);
                }
                // The X block fills only the first of Write's four nullable arguments, with a
                // double read from embedded data, and passes null for the rest.
                StaticHolder0182.Write(this, new double?(EmbeddedDataReader.ReadDouble(270212)), null, null, null);
            }
            // Same steps for the value kept in m_AxisY.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2873)))
            {
                m_AxisY = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(2873))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270220), m_AxisY, StringResources.ReadString(13462));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270224) != 0);
                string л_AxisIdentifier = SingletonHolder1074.Format(StringResources.ReadString(2873), InstanceHolder10.Box(ref m_AxisY));
                Axis л_Axis = SelfHolder0852.GetAxis(this, л_AxisIdentifier, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(270228));
                if (л_Axis != null)
                {
                    SingletonHolder0603.Add(л_ListOfAxis, л_Axis);
                    if (!SelfHolder1222.ReadAxisKey(л_Axis)) InstanceHolder696.SendErrorMessage(this, StringResources.ReadString(42413), null);
                }
                // The Y block fills the second argument of Write instead. That value starts as
                // null and is given to Sentinel114.Assign by reference before the call.
                double? л_LO = null;
                Sentinel114.Assign(ref л_LO, EmbeddedDataReader.ReadDouble(270232));
                StaticHolder0182.Write(this, null, л_LO, null, null);
            }
            // Same steps for the value kept in m_AxisZ. The Z parameter is tested again further
            // down for the spindle rule and the register check.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(3165)))
            {
                m_AxisZ = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(3165))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270240), m_AxisZ, StringResources.ReadString(13487));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270244) != 0);
                string л_AxisIdentifier = SingletonHolder1074.Format(StringResources.ReadString(3165), InstanceHolder10.Box(ref m_AxisZ));
                Axis л_Axis = SelfHolder0852.GetAxis(this, л_AxisIdentifier, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(270248));
                if (л_Axis != null)
                {
                    SingletonHolder0603.Add(л_ListOfAxis, л_Axis);
                    if (!SelfHolder1222.ReadAxisKey(л_Axis)) InstanceHolder696.SendErrorMessage(this, StringResources.ReadString(42413), null);
                }
            }
            // The material spindle is memorized like an axis, but it is never resolved to an Axis
            // or added to the axis list.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9003)))
            {
                m_MaterialSpindle = Holder31.Wrap(ParameterValue<int>(StringResources.ReadString(9003))); 
                VariableValue л_VariableValue = VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(270252), m_MaterialSpindle, StringResources.ReadString(42504));
                SingletonHolder0652.MemorizeVariable(InstanceHolder0392.GetContext(this), л_VariableValue, EmbeddedDataReader.ReadInt32(270256) != 0);
                // Depending on the derived class's test, the spindle is either reported or looked
                // up among the channels.
                if (TestMaterialSpindle())
                {
                    // The report gets one argument: the spindle identifier formatted the same way
                    // as the axis identifiers.
                    List<object> л_ParameterList = InstanceHolder1006.CreateList();
                    MapperHolder.Add(л_ParameterList, SingletonHolder1074.Format(StringResources.ReadString(9003), InstanceHolder10.Box(ref m_MaterialSpindle)));

                    Holder53.Report(this, StringResources.ReadString(12915), л_ParameterList);
                }
                else
                {
                    // The search runs only when the current channel's data returns no spindle.
                    // Otherwise nothing changes.
                    if (InstanceHolder185.GetSpindleOfChannel(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), m_CurrentChannel)) == null)
                    {
                        // Finds the first channel in the context's channel map whose spindle
                        // collection contains a spindle with identifier equal to
                        // m_MaterialSpindle.
                        KeyValuePair<int, Channel> л_CoupleChannel = Rue.GetChannels(InstanceHolder0515.GetChannelMap(InstanceHolder0392.GetContext(this))).FirstOrDefault(channel => InstanceHolder224.GetChannelSpindles(Cinder2.GetValueRef(ref channel)).Any(spindle => InstanceHolder054.GetSpindleIdentifier(TokenHolder7.GetSpindleKey(ref spindle)) == m_MaterialSpindle));
                        // When no channel matches, FirstOrDefault returns a default pair that
                        // equals a new KeyValuePair, so the assignment is skipped.
                        if (!л_CoupleChannel.Equals(new KeyValuePair<int, Channel>()))
                        {
                            InterpretationDataChannel л_InterpretationDataChannel2 = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), m_CurrentChannel);
                            // The same predicate is applied to the matching channel to get the
                            // spindle itself. It finds one because the channel was chosen by that
                            // test.
                            KeyValuePair<string, Spindle> л_Spindle = InstanceHolder224.GetChannelSpindles(Cinder2.GetValueRef(ref л_CoupleChannel)).FirstOrDefault(spindle => InstanceHolder054.GetSpindleIdentifier(TokenHolder7.GetSpindleKey(ref spindle)) == m_MaterialSpindle);
                            // The found spindle's key becomes the current material spindle of the
                            // current channel, not of the channel that owns it.
                            InstanceHolder647.SetCurrentMaterialSpindle(л_InterpretationDataChannel2, TokenHolder7.GetSpindleKey(ref л_Spindle));
                        }
                    }
                }
            }
            // A Z axis given without a material spindle is reported, with the spindle parameter's
            // name as the report argument.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(3165)))
            {
                if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9003)))
                {
                    List<object> л_ParameterList = InstanceHolder1006.CreateList();
                    MapperHolder.Add(л_ParameterList, StringResources.ReadString(9003));
                    Holder53.Report(this, StringResources.ReadString(13587), л_ParameterList);
                }
            }
            // If none of the seven parameters is present, the same message is reported with no
            // arguments. The interpretation still goes on to send an action with an empty axis
            // list.
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4852)) &&
                !SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4855)) &&
                !SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2876)) &&
                !SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2879)) &&
                !SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2873)) &&
                !SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(3165)) &&
                !SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9003))) Holder53.Report(this, StringResources.ReadString(13587), null);
            // For one tool type read from embedded data, the current spindle tool's first feedrate
            // axis must exist on the channel.
            if (OrderQueue.GetToolType(InstanceHolder655.GetCurrentSpindleTool(л_InterpretationDataChannelForCurrentChannelAndAxis)) == EmbeddedDataReader.ReadInt32(270260))
            {
                if (AxisLookup.FindAxis(л_InterpretationDataChannelForCurrentChannelAndAxis, SingletonHolder0084.GetKey(AxisFromValueGetter.GetFirstFeedrateAxis(InstanceHolder655.GetCurrentSpindleTool(л_InterpretationDataChannelForCurrentChannelAndAxis)))) == null) Holder53.Report(this, StringResources.ReadString(42533), null);
            }
            // For another tool type, both feedrate axes must be found. If either lookup returns
            // null, one report is sent.
            if (OrderQueue.GetToolType(InstanceHolder655.GetCurrentSpindleTool(л_InterpretationDataChannelForCurrentChannelAndAxis)) == EmbeddedDataReader.ReadInt32(270264))
            {
                Tuple<int, Axis> л_GfirstFeedrateAxis = AxisLookup.FindAxis(л_InterpretationDataChannelForCurrentChannelAndAxis, SingletonHolder0084.GetKey(AxisFromValueGetter.GetFirstFeedrateAxis(InstanceHolder655.GetCurrentSpindleTool(л_InterpretationDataChannelForCurrentChannelAndAxis))));
                Tuple<int, Axis> л_GsecondFeedrateAxis = AxisLookup.FindAxis(л_InterpretationDataChannelForCurrentChannelAndAxis, SingletonHolder0084.GetKey(StaticHolder0502.GetSecondFeedrateAxis(InstanceHolder655.GetCurrentSpindleTool(л_InterpretationDataChannelForCurrentChannelAndAxis))));
                if (л_GfirstFeedrateAxis == null || л_GsecondFeedrateAxis == null) Holder53.Report(this, StringResources.ReadString(42642), null);
            }
            // Each value comes from QueueHolder.Evaluate with an index, a default and two flags
            // read from embedded data, and is cast to int.
            m_CurrentAxisZ             = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270268), EmbeddedDataReader.ReadDouble(270272), EmbeddedDataReader.ReadInt32(270280) != 0, EmbeddedDataReader.ReadInt32(270284) != 0); 
            m_CurrentMaterialSpindle   = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270288), EmbeddedDataReader.ReadDouble(270292), EmbeddedDataReader.ReadInt32(270300) != 0, EmbeddedDataReader.ReadInt32(270304) != 0); 
            // Only a present Z parameter leads to the register check below.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(3165)))
            {
                string л_ZAxis = SingletonHolder1074.Format(StringResources.ReadString(3165), InstanceHolder10.Box(ref m_AxisZ));
                // The register is looked up with the same identifier format used to resolve the Z
                // axis.
                AxisRegister л_Register = InstanceHolder0574.FindAxisRegister(this, л_ZAxis);
                // The diameter-to-radius transform and the Z-axis channel record run only when the
                // register's interpolation type passes this test.
                if (AxisRegisterValidator.TestInterpolationTypeMustReturnVector(this, SelfHolder023.GetRegisterValue(л_Register)))
                {
                    InstanceHolder1016.TransformCuttingDiameterInRadiusFactoringMachineApparenteOption(this);
                    MemoChannelOfZAxis(m_AxisZ);
                }
            }
            // The update and the tool offset happen after all parameters and checks. The offset
            // uses the active tool of the channel data built at the start.
            InstanceHolder1012.Update(this);
            StaticHolder094.SetOffset(this, ActiveToolNumberReader.Wrap(InstanceHolder11312.GetActiveTool(л_InterpretationDataChannelForCurrentChannelAndAxis)), SelfHolder0082.ReadToolValue(InstanceHolder11312.GetActiveTool(л_InterpretationDataChannelForCurrentChannelAndAxis)));
            // The action is given its type, this function and the collected axis list before it is
            // sent, so the channels receive it complete.
            AxisSwitchAction л_AxisSwitchAction = SelfHolder0202.CreateAxisSwitchAction();
            Sentinel32.SetActionType(л_AxisSwitchAction, EmbeddedDataReader.ReadDouble(270308));
            SingletonHolder73.SetConfigurationOperationFunction(л_AxisSwitchAction, this);
            ActionAxisListSetter.SetAxisList(л_AxisSwitchAction, л_ListOfAxis);
            MachineAction л_MachineAction = л_AxisSwitchAction;
            SingletonHolder92.SendMachineActionToChannels(this, л_MachineAction);
        }

        // Compares the Z axis number with values read from embedded data, in order. The first
        // match stores the index from TokenHolder92.GetAxisIndex in the context under that
        // branch's key.
        protected void MemoChannelOfZAxis(int _NumberOfZAxis)
        {
            if (_NumberOfZAxis == EmbeddedDataReader.ReadInt32(270316))
            {
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270320), TokenHolder92.GetAxisIndex(this));
            }
            else if (_NumberOfZAxis == EmbeddedDataReader.ReadInt32(270324))
            {
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270328), TokenHolder92.GetAxisIndex(this));
            }
            else if (_NumberOfZAxis == EmbeddedDataReader.ReadInt32(270332))
            {
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270336), TokenHolder92.GetAxisIndex(this));
            }
            else if ((_NumberOfZAxis == EmbeddedDataReader.ReadInt32(270340)) || (_NumberOfZAxis == EmbeddedDataReader.ReadInt32(270344)))
            {
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270348), TokenHolder92.GetAxisIndex(this));
            }
            else
            {
                // Any other number stores nothing and sends a report.
                Holder53.Report(this, StringResources.ReadString(12811), null);
            }
        }

        // Works like MemoChannelOfZAxis, with two accepted spindle numbers, each with its own
        // storage key. Any other value is reported.
        protected void MemoChannelOfAMaterialSpindle(int _NumberOfMaterialSpindle)
        {
            if (_NumberOfMaterialSpindle == EmbeddedDataReader.ReadInt32(270352))
            {
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270356), TokenHolder92.GetAxisIndex(this));
            }
            else if (_NumberOfMaterialSpindle == EmbeddedDataReader.ReadInt32(270360))
            {
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(270364), TokenHolder92.GetAxisIndex(this));
            }
            else
            {
                Holder53.Report(this, StringResources.ReadString(12811), null);
            }
        }

        // The constraint is read from embedded data and cast to the enum each time the property is
        // read.
        public override EnumSynchronizationConstraint SynchronizationConstraint => (EnumSynchronizationConstraint)EmbeddedDataReader.ReadInt32(270368);

        #endregion
    }
}
