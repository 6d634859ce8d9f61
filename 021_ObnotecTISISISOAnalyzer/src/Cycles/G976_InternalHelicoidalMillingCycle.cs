/*
 * Emits the toolpath for an internal helicoidal milling cycle from one parsed code element.
 * InterpreteFunction fixes the order: checkAxis reads axes and start positions, setParameter reads
 * and validates the cycle parameters, and initVariables derives the per-segment Z and X steps. It
 * then positions the spindle, approaches, writes the helix as groups of four arcs, optionally adds
 * empty passes, retracts and restores the spindle. The turn helpers (getTravel, getExactTurns,
 * getTurnCount) recompute on every call and also overwrite the travel, exactTurns and turnCount
 * fields. The interpOut flag picks between two geometries: one steps the diameter each segment,
 * the other keeps a fixed diameter and steps only in Z.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles {
    /// <summary>
    /// Clase que implementa el ciclo fijo de fresado helicoidal interno (G976)
    /// </summary>
    [Function (HelpIdent="G976", Name="ISOAnalyzerInternalHelicoidalMillingCycleFunctionName")]
    [MacroParameters (LineOrder=1, KeyName="B", ParameterName="MachiningMode", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_B_PTO.png", Description="ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", IsOptional=true, ParameterType=typeof(int), Name="ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]
    [MacroParameters (LineOrder=2, KeyName="Q", ParameterName="SensOfWork", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_Q_PTO.png", Description="ISOAnalyzerInternalHelicoidalMillingSensOfWorkDescription", UnitType=EnumUnitType.None, IsOptional=true, ParameterType=typeof(int), Name="ISOAnalyzerInternalHelicoidalMillingSensOfWorkName")]
    [MacroParameters (LineOrder=3, KeyName="F", ParameterName="MillingFeed", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_F_PTO.png", Description="ISOAnalyzerMillingFeedDescription", UnitType=EnumUnitType.Feed, IsOptional=false, ParameterType=typeof(double), Name="ISOAnalyzerMillingFeedName")]
    [MacroParameters (LineOrder=4, KeyName="E", ParameterName="EmptyPassesNumber", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_E_PTO.png", Description="ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText="1", IsOptional=true, ParameterType=typeof(int), Name="ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName")]
    [MacroParameters (LineOrder=5, KeyName="X", ParameterName="FinalDiameter", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_X_PTO.png", Description="ISOAnalyzerInternalHelicoidalMillingFinalDiameterDescription", UnitType=EnumUnitType.Length, IsOptional=true, ParameterType=typeof(double), Name="ISOAnalyzerInternalHelicoidalMillingFinalDiameterName")]
    [MacroParameters (LineOrder=6, KeyName="Z", ParameterName="FinalPositionZ", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_Z_PTO.png", Description="ISOAnalyzerInternalHelicoidalMillingFinalZPositionDescription", UnitType=EnumUnitType.Length, IsOptional=true, ParameterType=typeof(double), Name="ISOAnalyzerInternalHelicoidalMillingFinalZPositionName")]
    [MacroParameters (LineOrder=7, KeyName="U", ParameterName="IncrementXByMark", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_U_PTO.png", Description="ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkDescription", UnitType=EnumUnitType.Length, IsOptional=true, ParameterType=typeof(double), Name="ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkName")]
    [MacroParameters (LineOrder=8, KeyName="W", ParameterName="SpiralDiveDepth", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_W_PTO.png", Description="ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkDescription", DefaultText="0.5", UnitType=EnumUnitType.Length, IsOptional=true, ParameterType=typeof(double), Name="ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkName")]
    public class G976_InternalHelicoidalMillingCycle : MacroFunctionBase{

        // Chooses between the two geometries. When set, finalDiameter is read and the diameter
        // changes per segment. When clear, spiralDiveDepth is read and the diameter stays at
        // positionX.
        private bool interpOut;
        private int machiningMode;
        private int axisZ;
        private int axisC;
        private double positionY;
        private double positionZ;
        private double positionC;
        private double positionX;
        private double incrementXByMark;
        private int emptyPassesNumber;
        private double millingFeed;
        private double finalPositionZ;
        private double finalDiameter;
        // Written as a side effect by getTravel on every call; nothing else reads it, so it holds
        // only the latest computed travel.
        private double travel;
        // Written by getExactTurns each time it runs. It is travel divided by the per-turn step,
        // and it can be fractional.
        private double exactTurns;
        // Written by getTurnCount each time it runs. It is the whole number of turns that the
        // helix is spread over.
        private int turnCount;
        // Picked in setParameter by comparing millingFeed with an embedded threshold. Approach
        // passes it to PromiseHolder.Apply before the feed moves.
        private int feedMode;
        private int spindleAxis;
        private int segmentCount;
        // Only read when interpOut is clear. setParameter scales it by an embedded factor right
        // after reading it, so later code sees the scaled value.
        private double spiralDiveDepth;
        // Z advance per helix segment, set in initVariables. zLevel multiplies it by the segment
        // index.
        private double zIncrement;
        // Diameter decrease per helix segment, used by getDiameter. It only matters when interpOut
        // is set; otherwise initVariables gives it an embedded constant.
        private double xIncrement;
        // finalPositionZ minus positionZ, signed. It serves as the travel when interpOut is clear.
        private double depth;
        private int sensOfWork;
        // Diameter position read after the optional offset write in InterpreteFunction.
        // getDiameter counts segment steps down from it.
        private double startDiameter;
        // Number of arc segments per turn, read once at construction. Both increments divide by
        // it, so a zero value would produce a division by zero in initVariables.
        private int segmentsPerTurn=EmbeddedDataReader.ReadInt32(255436);
        private int decimals=EmbeddedDataReader.ReadInt32(255440);

        public G976_InternalHelicoidalMillingCycle() {
        }

        // Each code element gets its own fresh instance, created by Ledger.Create and bound to the
        // element by WarehouseBins.Initialize. The per-cycle fields therefore never carry over
        // between elements.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            G976_InternalHelicoidalMillingCycle _res = Ledger.Create();
            WarehouseBins.Initialize(_res,_FunctionCodeElement);
            return _res;
        }

        // The call order matters. setParameter reads positionX and positionZ, which checkAxis
        // fills. initVariables needs the parameters. startDiameter must be read after the optional
        // offset write and before helicoidalMilling uses getDiameter.
        protected override void InterpreteFunction() {

            //Comprobamos los ejes en la operación
            checkAxis();

            //Leemos todos los parámetros de la función
            setParameter();

            TokenHolder50.Run(this);

            //Inicializamos las variables del cálculo
            initVariables();

            // When interpOut is set, the offset from startDiameterOffset goes into the tenth
            // argument of InstanceHolder466.Write. This happens before startDiameter is read.
            double? _value = null;
            if(interpOut) {
                Sentinel114.Assign(ref _value,startDiameterOffset());
                InstanceHolder466.Write(this,null,null,null,null,null,null,null,null,_value,null,null,null,null,null);
            }

            // Read again rather than reusing positionX, so the helix starts from the position as
            // it stands after the optional offset write above.
            startDiameter=InstanceHolder36.GetPosition(this,StringResources.ReadString(3165));

            prepareSpindle();

            approach();

            helicoidalMilling();

            // Extra empty passes run only when the requested count is above an embedded threshold.
            // This is separate from the emptyPasses call that ends helicoidalMilling.
            if(emptyPassesNumber>EmbeddedDataReader.ReadInt32(254172)) {
                emptyPasses(emptyPassesNumber);
            }

            retract();

            restoreSpindle();

            // When interpOut is set, positionX (the position read at the start) goes into the
            // third argument of the same write call after the retract.
            if(interpOut) {
                Sentinel114.Assign(ref _value,positionX);
                InstanceHolder466.Write(this,null,null,_value,null,null,null,null,null,null,null,null,null,null,null);
            }

            InstanceHolder374.Run(this);
        }

        // Reads axes and start positions into fields and reports errors through Holder53.Report.
        // Each failed check reports and returns, so any fields later in the method, such as axisZ,
        // positionX or positionC, are not assigned by this call.
        private void checkAxis() {
            // Two axis lookups on the selected spindle, each with a different embedded axis
            // direction. If either finds no axis, the same error is reported.
            if(SingletonHolder0945.FindAxis(InstanceHolder0392.GetContext(this),Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)),(EnumAxisDirection)EmbeddedDataReader.ReadInt32(254176))==null) {
                Holder53.Report(this,StringResources.ReadString(13324),null);
                return;
            }

            if(SingletonHolder0945.FindAxis(InstanceHolder0392.GetContext(this),Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)),(EnumAxisDirection)EmbeddedDataReader.ReadInt32(254180))==null) {
                Holder53.Report(this,StringResources.ReadString(13324),null);
                return;
            }

            // axisZ, axisC and spindleAxis come from QueueHolder.Evaluate, cast to int. Later code
            // treats zero in axisZ or axisC as meaning that axis is absent.
            axisZ=(int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),EmbeddedDataReader.ReadInt32(254184),EmbeddedDataReader.ReadDouble(254188),EmbeddedDataReader.ReadInt32(254196)!=0,EmbeddedDataReader.ReadInt32(254200)!=0);
            axisC=(int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),EmbeddedDataReader.ReadInt32(254204),EmbeddedDataReader.ReadDouble(254208),EmbeddedDataReader.ReadInt32(254216)!=0,EmbeddedDataReader.ReadInt32(254220)!=0);
            spindleAxis=(int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),EmbeddedDataReader.ReadInt32(254224),EmbeddedDataReader.ReadDouble(254228),EmbeddedDataReader.ReadInt32(254236)!=0,EmbeddedDataReader.ReadInt32(254240)!=0);

            // The key used for positionX here is the same key that startDiameter, getTravel and
            // emptyPasses read later.
            positionY=InstanceHolder36.GetPosition(this,StringResources.ReadString(2876));
            positionX=InstanceHolder36.GetPosition(this,StringResources.ReadString(3165));

            // A starting Y different from the embedded expected value is reported, but the check
            // goes on.
            if(positionY!=EmbeddedDataReader.ReadDouble(254244)) {
                Holder53.Report(this,StringResources.ReadString(37510),null);
            }

            // With a Z axis, positionZ is the read position scaled by an embedded factor. Without
            // one, supplying either of two Z-related parameters is an error. If neither is given,
            // positionZ keeps its default of zero.
            if(axisZ!=0) {
                positionZ=InstanceHolder36.GetPosition(this,StringResources.ReadString(2879))*EmbeddedDataReader.ReadDouble(254252);
            } else if(SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(2879)) || SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(8329))) {
                Holder53.Report(this,StringResources.ReadString(13324),null);
                return;
            }

            // With a C axis, the start C must equal an embedded value, or an error is reported and
            // the method returns. Without a C axis, one machining-mode value is rejected, because
            // that mode needs C.
            if(axisC!=0) {
                positionC=InstanceHolder36.GetPosition(this,StringResources.ReadString(2873));

                if(positionC!=EmbeddedDataReader.ReadDouble(254260)) {
                    Holder53.Report(this,StringResources.ReadString(37732),null);
                    return;
                }
            } else if(ParameterValue<int>(StringResources.ReadString(4855))==EmbeddedDataReader.ReadInt32(254268)) {
                Holder53.Report(this,StringResources.ReadString(13324),null);
                return;
            }
        }

        /// <summary>
        /// Método que define la lectura de todos los parámetros del ciclo
        /// </summary>
        private void setParameter() {
            // _value is reused as the nullable argument for several reads. Each Sentinel114.Assign
            // call refreshes it before the read that uses it.
            double? _value = null;
            // The tool compensation of the current machine channel is read once. It is used only
            // in the direction and start-Z checks at the end of this method.
            EnumToolCompensation _compensation = ColorPalette.GetCompensation(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)),Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this))));

            // interpOut takes one embedded flag when the diameter parameter is present and differs
            // from positionX, and another flag otherwise. It must be set here because the choice
            // between finalDiameter and spiralDiveDepth below depends on it.
            if(SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(3165)) && ParameterValue<double>(StringResources.ReadString(3165))!=positionX) {
                interpOut=EmbeddedDataReader.ReadInt32(254272)!=0;
            } else {
                interpOut=EmbeddedDataReader.ReadInt32(254276)!=0;
            }

            // machiningMode and emptyPassesNumber are read through ParameterReader.Apply, each
            // with its own embedded arguments.
            ParameterReader.Apply(this,ref machiningMode,StringResources.ReadString(4855),EmbeddedDataReader.ReadInt32(254280)!=0,EmbeddedDataReader.ReadInt32(254284)!=0,EmbeddedDataReader.ReadInt32(254288),EmbeddedDataReader.ReadInt32(254292),EmbeddedDataReader.ReadInt32(254296));
            ParameterReader.Apply(this,ref emptyPassesNumber,StringResources.ReadString(9089),EmbeddedDataReader.ReadInt32(254300)!=0,EmbeddedDataReader.ReadInt32(254304)!=0,EmbeddedDataReader.ReadDouble(254308),EmbeddedDataReader.ReadDouble(254316),EmbeddedDataReader.ReadDouble(254324));

            Sentinel114.Assign(ref _value,EmbeddedDataReader.ReadDouble(254340));
            // millingFeed is read with an embedded value passed as the nullable argument.
            InstanceHolder1198.Invoke(this,ref millingFeed,StringResources.ReadString(8338),EmbeddedDataReader.ReadInt32(254332)!=0,EmbeddedDataReader.ReadInt32(254336)!=0,EmbeddedDataReader.ReadInt32(254348)!=0,EmbeddedDataReader.ReadInt32(254352)!=0,null,_value,EmbeddedDataReader.ReadDouble(254356));

            // sensOfWork picks which arc writer helicoidalMilling and emptyPasses use, and it is
            // checked against the compensation further down.
            ParameterReader.Apply(this,ref sensOfWork,StringResources.ReadString(9098),EmbeddedDataReader.ReadInt32(254364)!=0,EmbeddedDataReader.ReadInt32(254368)!=0,EmbeddedDataReader.ReadInt32(254372),EmbeddedDataReader.ReadInt32(254376),EmbeddedDataReader.ReadInt32(254380));

            Sentinel114.Assign(ref _value,EmbeddedDataReader.ReadDouble(254392));
            // incrementXByMark is the per-turn diameter step. getExactTurns divides by it when
            // interpOut is set, so a zero value is not guarded here.
            InstanceHolder1198.Invoke(this,ref incrementXByMark,StringResources.ReadString(8335),EmbeddedDataReader.ReadInt32(254384)!=0,EmbeddedDataReader.ReadInt32(254388)!=0,EmbeddedDataReader.ReadInt32(254400)!=0,EmbeddedDataReader.ReadInt32(254404)!=0,_value,EmbeddedDataReader.ReadDouble(254408),EmbeddedDataReader.ReadDouble(254416));

            Sentinel114.Assign(ref _value,positionZ);
            // finalPositionZ is read with positionZ passed as the nullable argument.
            InstanceHolder1198.Invoke(this,ref finalPositionZ,StringResources.ReadString(2879),EmbeddedDataReader.ReadInt32(254424)!=0,EmbeddedDataReader.ReadInt32(254428)!=0,EmbeddedDataReader.ReadInt32(254432)!=0,EmbeddedDataReader.ReadInt32(254436)!=0,null,_value,EmbeddedDataReader.ReadDouble(254440));

            // The two branches are exclusive. finalDiameter is read only when interpOut is set,
            // and spiralDiveDepth only when it is clear, so the other field keeps its default of
            // zero.
            if(interpOut) {
                Sentinel114.Assign(ref _value,positionX);
                // When interpOut is set, the diameter parameter is read into finalDiameter with
                // positionX as the last argument.
                InstanceHolder1198.Invoke(this,ref finalDiameter,StringResources.ReadString(3165),EmbeddedDataReader.ReadInt32(254448)!=0,EmbeddedDataReader.ReadInt32(254452)!=0,EmbeddedDataReader.ReadInt32(254456)!=0,EmbeddedDataReader.ReadInt32(254460)!=0,null,EmbeddedDataReader.ReadDouble(254464),_value);
            } else {
                Sentinel114.Assign(ref _value,EmbeddedDataReader.ReadDouble(254480));
                InstanceHolder1198.Invoke(this,ref spiralDiveDepth,StringResources.ReadString(8329),EmbeddedDataReader.ReadInt32(254472)!=0,EmbeddedDataReader.ReadInt32(254476)!=0,EmbeddedDataReader.ReadInt32(254488)!=0,EmbeddedDataReader.ReadInt32(254492)!=0,null,_value,EmbeddedDataReader.ReadDouble(254496));
                // Scaled here, so getExactTurns and initVariables both work with the scaled depth
                // per turn.
                spiralDiveDepth*=EmbeddedDataReader.ReadDouble(254504);
            }

            // feedMode is one of two embedded values, chosen by comparing millingFeed with an
            // embedded threshold.
            if(millingFeed<EmbeddedDataReader.ReadDouble(254512)) {
                feedMode=EmbeddedDataReader.ReadInt32(254520);
            } else {
                feedMode=EmbeddedDataReader.ReadInt32(254524);
            }

            // Example: positionZ 2 and finalPositionZ -8 give a depth of -10. The sign is kept
            // here; only the interpOut travel takes PenRack.Abs.
            depth=finalPositionZ-positionZ;

            // Reports an error that names a missing parameter when neither the dive depth nor the
            // diameter parameter was supplied.
            if(!SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(8329)) && !SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(3165))) {
                List<object> _args = InstanceHolder1006.CreateList();
                MapperHolder.Add(_args,StringResources.ReadString(37839));
                Holder53.Report(this,StringResources.ReadString(13587),_args);
            }

            // incrementXByMark only has an effect when interpOut is set. Supplying it otherwise is
            // reported, naming the diameter parameter.
            if(SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(8335)) && !interpOut) {
                List<object> _args = InstanceHolder1006.CreateList();
                MapperHolder.Add(_args,StringResources.ReadString(3165));
                Holder53.Report(this,StringResources.ReadString(13587),_args);
            }

            // The dive depth parameter is reported through ErrorReporter when interpOut is set,
            // since that path ignores it.
            if(SelfInstanceHolder093.IsParameterPresent(this,StringResources.ReadString(8329)) && interpOut) {
                ErrorReporter.ReportError(this,StringResources.ReadString(8329),StringResources.ReadString(3165),"","","");
            }

            // Two specific pairs of work direction and compensation are rejected, each pair with
            // its own message.
            if(sensOfWork==EmbeddedDataReader.ReadInt32(254528) && (int)_compensation==EmbeddedDataReader.ReadInt32(254532)) {
                List<object> _args = InstanceHolder1006.CreateList();
                MapperHolder.Add(_args,StringResources.ReadString(37850));
                Holder53.Report(this,StringResources.ReadString(37855),_args);
            }

            if(sensOfWork==EmbeddedDataReader.ReadInt32(254536) && (int)_compensation==EmbeddedDataReader.ReadInt32(254540)) {
                List<object> _args = InstanceHolder1006.CreateList();
                MapperHolder.Add(_args,StringResources.ReadString(38001));
                Holder53.Report(this,StringResources.ReadString(38006),_args);
            }

            // With any compensation active, a start Z below the CurrentUnitProvider value is
            // reported and the method returns. Without compensation, the embedded limit below is
            // checked instead.
            if(_compensation!=EnumToolCompensation.None && positionZ<CurrentUnitProvider.GetValue(this)) {
                Holder53.Report(this,StringResources.ReadString(37617),null);
                return;
            }

            if(positionZ<EmbeddedDataReader.ReadDouble(254544)) {
                Holder53.Report(this,StringResources.ReadString(37617),null);
            }
        }

        // Must run after setParameter and before any call to getDiameter or zLevel. Later code
        // uses segmentCount and both increments without recomputing them.
        private void initVariables() {
            // The total segment count is whole turns times segments per turn. helicoidalMilling
            // derives its turn loop bound back from this value.
            segmentCount=getTurnCount()*segmentsPerTurn;

            // When interpOut is clear, the Z step is cut when the turn count is rounded up. Over
            // all segments the helix then covers exactly the travel. zIncrement × turnCount ×
            // segmentsPerTurn = spiralDiveDepth × turnCount − (turnCount − exactTurns) ×
            // spiralDiveDepth = exactTurns × spiralDiveDepth.
            if(!interpOut) {
                double _reduction = EmbeddedDataReader.ReadDouble(254552);
                if(getTurnCount()>getExactTurns()) {
                    // Example: spiralDiveDepth 2, exactTurns 2.5, turnCount 3 gives a reduction of
                    // 0.5 × 2 / 3 / S. The Z step becomes 5/(3S), and 3S segments of it add up to
                    // 5.
                    _reduction=(getTurnCount()-getExactTurns())*spiralDiveDepth/getTurnCount()/segmentsPerTurn;
                }
                zIncrement=spiralDiveDepth/segmentsPerTurn-_reduction;
                xIncrement=EmbeddedDataReader.ReadDouble(254560);
            } else {
                // When interpOut is set, the whole depth is shared evenly over all segments, and
                // the diameter changes by incrementXByMark per turn. Example: depth 6 over 12
                // segments gives a zIncrement of 0.5.
                zIncrement=depth/segmentCount;
                xIncrement=incrementXByMark/segmentsPerTurn;
            }
        }

        // Extra diameter travel created by rounding up to whole turns, since travel / exactTurns
        // equals the per-turn step. Example: travel 10 with a step of 4 gives exactTurns 2.5. If
        // turnCount is 3, the offset is 3 × 10 / 2.5 − 10 = 2.
        private double startDiameterOffset() {
            return getTurnCount()*getTravel()/getExactTurns()-getTravel();
        }

        // When interpOut is set, travel is read live from the current diameter position on each
        // call, not cached. A call made after the offset write can therefore return a different
        // value than one made before it.
        private double getTravel() {
            if(interpOut) {
                travel=PenRack.Abs(InstanceHolder36.GetPosition(this,StringResources.ReadString(3165))-finalDiameter);
            } else {
                travel=depth;
            }
            return travel;
        }

        // Travel divided by the per-turn step, which is incrementXByMark or spiralDiveDepth
        // depending on interpOut. The result can be fractional.
        private double getExactTurns() {
            if(interpOut) {
                exactTurns=getTravel()/incrementXByMark;
            } else {
                exactTurns=getTravel()/spiralDiveDepth;
            }
            return exactTurns;
        }

        // The count is built from the floor of exactTurns, with an embedded addition applied when
        // there is a fractional part. It is then adjusted once more when it leaves a particular
        // remainder under an embedded modulus. This method calls getExactTurns, and so getTravel,
        // several times.
        private int getTurnCount() {
            if(getExactTurns()-FloorCalculator.Floor(getExactTurns())!=EmbeddedDataReader.ReadDouble(254568)) {
                turnCount=(int)(FloorCalculator.Floor(getExactTurns())+EmbeddedDataReader.ReadDouble(254576));
            } else {
                turnCount=(int)getExactTurns();
            }

            // The remainder check runs after rounding, so the adjusted count can land further
            // above exactTurns. This makes the reduction in initVariables and the offset in
            // startDiameterOffset larger.
            if(turnCount%EmbeddedDataReader.ReadInt32(254584)==EmbeddedDataReader.ReadInt32(254588)) {
                turnCount+=EmbeddedDataReader.ReadInt32(254592);
            }
            return turnCount;
        }

        // Applies spindleAxis and sets positionY through the sixth argument of
        // InstanceHolder466.Write before the approach. The optional SelfHolder118.Run step is
        // matched by Sentinel54.Run in restoreSpindle.
        private void prepareSpindle() {
            double? _value = null;

            SingletonHolder0985.Apply(this,spindleAxis);
            SliderHolder.Set(this,spindleAxis,null);
            SelfHolder0242.Apply(this,EmbeddedDataReader.ReadDouble(254596));

            Sentinel114.Assign(ref _value,positionY);
            InstanceHolder466.Write(this,null,null,null,null,null,_value,null,null,null,null,null,null,null,null);

            SingletonHolder007.Apply(this,EmbeddedDataReader.ReadInt32(254604)!=0,EmbeddedDataReader.ReadInt32(254608)!=0);

            if(machiningMode==EmbeddedDataReader.ReadInt32(254612)) {
                SelfHolder118.Run(this);
            }
        }

        // Undoes prepareSpindle's optional step under its own embedded machining-mode check, then
        // applies spindleAxis again.
        private void restoreSpindle() {
            if(machiningMode==EmbeddedDataReader.ReadInt32(254616)) {
                Sentinel54.Run(this);
            }
            SingletonHolder0985.Apply(this,spindleAxis);
        }

        // Both branches follow the same sequence. First a write at positionZ closed by
        // Registry.Complete. Then feedMode is applied, followed by feed moves at millingFeed. The
        // branches differ in where the second coordinate goes: positionY in the sixth argument, or
        // an embedded value in the second argument.
        private void approach() {
            double? _positionY = null,_feed = null;

            if(machiningMode==EmbeddedDataReader.ReadInt32(254620)) {
                InstanceHolder0502.Run(this);
                SingletonHolder0873.Prepare(this);

                Sentinel114.Assign(ref _positionY,positionY);
                InstanceHolder466.Write(this,positionZ,null,null,null,null,_positionY,null,null,null,null,null,null,null,null);
                Registry.Complete(this);

                // feedMode must be applied before the SingletonHolder0444 writes that carry
                // millingFeed.
                PromiseHolder.Apply(this,feedMode);

                Sentinel114.Assign(ref _positionY,positionY);
                Sentinel114.Assign(ref _feed,millingFeed);
                SingletonHolder0444.Write(this,positionZ,null,null,null,null,_positionY,null,null,null,null,null,_feed,null,null,null);

                InstanceHolder0502.Run(this);
                InstanceHolder1039.Reset(this);

                Sentinel114.Assign(ref _positionY,positionY);
                Sentinel114.Assign(ref _feed,millingFeed);
                SingletonHolder0444.Write(this,positionZ,null,null,null,null,_positionY,null,null,null,null,null,_feed,null,null,null);
                Registry.Complete(this);
            } else {
                InstanceHolder0502.Run(this);
                SingletonHolder0873.Prepare(this);

                // In this mode, the first write at positionZ puts an embedded value in the second
                // argument instead of positionY.
                InstanceHolder466.Write(this,positionZ,EmbeddedDataReader.ReadDouble(254624),null,null,null,null,null,null,null,null,null,null,null,null);
                Registry.Complete(this);

                InstanceHolder0502.Run(this);
                PromiseHolder.Apply(this,feedMode);
                InstanceHolder1039.Reset(this);

                Sentinel114.Assign(ref _feed,millingFeed);
                SingletonHolder0444.Write(this,positionZ,EmbeddedDataReader.ReadDouble(254632),null,null,null,null,null,null,null,null,null,_feed,null,null,null);
                Registry.Complete(this);
            }
        }

        // Mirrors approach, with both branches opened by InstanceHolder0502.Run and
        // SerializerHolder.Run.
        private void retract() {
            double? _positionY = null,_feed = null;

            if(machiningMode==EmbeddedDataReader.ReadInt32(254640)) {
                InstanceHolder0502.Run(this);
                SerializerHolder.Run(this);

                Sentinel114.Assign(ref _positionY,positionY);
                Sentinel114.Assign(ref _feed,millingFeed);
                // This branch first writes positionZ divided by an embedded value at millingFeed,
                // then writes positionZ itself.
                SingletonHolder0444.Write(this,positionZ/EmbeddedDataReader.ReadDouble(254644),null,null,null,null,_positionY,null,null,null,null,null,_feed,null,null,null);
                Registry.Complete(this);

                Sentinel114.Assign(ref _positionY,positionY);
                Sentinel114.Assign(ref _feed,millingFeed);
                SingletonHolder0444.Write(this,positionZ,null,null,null,null,_positionY,null,null,null,null,null,_feed,null,null,null);
            } else {
                InstanceHolder0502.Run(this);
                SerializerHolder.Run(this);

                Sentinel114.Assign(ref _feed,millingFeed);
                // The other branch writes once at positionZ, with an embedded value in the second
                // argument and a trailing Registry.Complete.
                SingletonHolder0444.Write(this,positionZ,EmbeddedDataReader.ReadDouble(254652),null,null,null,null,null,null,null,null,null,_feed,null,null,null);
                Registry.Complete(this);
            }
        }

        // Each loop iteration is one turn and writes four arcs. After each arc, _segment advances
        // by an embedded step, so every arc takes its diameter and centre Z from the segment index
        // at that moment. The two outer branches pick the writeArc direction from sensOfWork. The
        // inner branches pick the lateral flag from machiningMode.
        private void helicoidalMilling() {
            int _segment = EmbeddedDataReader.ReadInt32(254660);
            int _turn = EmbeddedDataReader.ReadInt32(254664);
            // The loop bound equals turnCount as computed in initVariables, because segmentCount
            // is an exact multiple of segmentsPerTurn.
            int _turns = segmentCount/segmentsPerTurn;

            if(sensOfWork==EmbeddedDataReader.ReadInt32(254668)) {
                for(;_turn<_turns;_turn+=EmbeddedDataReader.ReadInt32(254836)) {
                    if(machiningMode==EmbeddedDataReader.ReadInt32(254672)) {
                        // For each arc, one end coordinate is an embedded constant and the other
                        // is a signed zLevel, sometimes divided by an embedded value and passed
                        // through InstanceHolder82.Round. The sign and the slot alternate across
                        // the four arcs of a turn.
                        writeArc(true,false,EmbeddedDataReader.ReadDouble(254684),InstanceHolder82.Round(-zLevel(_segment)/EmbeddedDataReader.ReadDouble(254676),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254692)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254696);

                        writeArc(true,false,InstanceHolder82.Round(-zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254700),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254708)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254712);

                        writeArc(true,false,EmbeddedDataReader.ReadDouble(254724),InstanceHolder82.Round(zLevel(_segment)/EmbeddedDataReader.ReadDouble(254716),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254732)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254736);

                        writeArc(true,false,InstanceHolder82.Round(zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254740),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254748)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254752);
                    } else {
                        writeArc(true,true,EmbeddedDataReader.ReadDouble(254764),InstanceHolder82.Round(-zLevel(_segment)/EmbeddedDataReader.ReadDouble(254756),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254772)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254776);

                        writeArc(true,true,InstanceHolder82.Round(-zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254780),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254788)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254792);

                        writeArc(true,true,EmbeddedDataReader.ReadDouble(254804),InstanceHolder82.Round(zLevel(_segment)/EmbeddedDataReader.ReadDouble(254796),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254812)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254816);

                        writeArc(true,true,InstanceHolder82.Round(zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254820),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254828)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254832);
                    }
                }
            } else {
                // Same four-arc pattern with the other direction flag. The signs of the zLevel
                // terms are in a different order, and the turn counter advances at the end of the
                // loop body.
                while(_turn<_turns) {
                    if(machiningMode==EmbeddedDataReader.ReadInt32(254840)) {
                        writeArc(false,false,EmbeddedDataReader.ReadDouble(254852),InstanceHolder82.Round(zLevel(_segment)/EmbeddedDataReader.ReadDouble(254844),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254860)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254864);

                        writeArc(false,false,InstanceHolder82.Round(-zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254868),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254876)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254880);

                        writeArc(false,false,EmbeddedDataReader.ReadDouble(254892),InstanceHolder82.Round(-zLevel(_segment)/EmbeddedDataReader.ReadDouble(254884),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254900)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254904);

                        writeArc(false,false,InstanceHolder82.Round(zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254908),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254916)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254920);
                    } else {
                        writeArc(false,true,EmbeddedDataReader.ReadDouble(254932),InstanceHolder82.Round(zLevel(_segment)/EmbeddedDataReader.ReadDouble(254924),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254940)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254944);

                        writeArc(false,true,InstanceHolder82.Round(-zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254948),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254956)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254960);

                        writeArc(false,true,EmbeddedDataReader.ReadDouble(254972),InstanceHolder82.Round(-zLevel(_segment)/EmbeddedDataReader.ReadDouble(254964),decimals),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254980)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(254984);

                        writeArc(false,true,InstanceHolder82.Round(zLevel(_segment),decimals),EmbeddedDataReader.ReadDouble(254988),getDiameter(_segment),getArcCenterZ(_segment),EmbeddedDataReader.ReadInt32(254996)!=0);
                        _segment+=EmbeddedDataReader.ReadInt32(255000);
                    }
                    _turn+=EmbeddedDataReader.ReadInt32(255004);
                }
            }

            // Ends the helix with a fixed, embedded number of empty passes. This runs regardless
            // of emptyPassesNumber.
            emptyPasses(EmbeddedDataReader.ReadInt32(255008));
        }

        // Linear in the segment index. Example: positionZ 0 with a zIncrement of 0.5 gives a level
        // of 4 at segment 8.
        private double zLevel(int _segment) {
            return positionZ+zIncrement*_segment;
        }

        // The arc centre Z is the rounded zLevel divided by an embedded value, plus an embedded
        // offset.
        private double getArcCenterZ(int _segment) {
            double _offset = EmbeddedDataReader.ReadDouble(255012);
            return InstanceHolder82.Round(zLevel(_segment)/EmbeddedDataReader.ReadDouble(255020),decimals)+_offset;
        }

        // When interpOut is clear, every segment uses positionX. When it is set, the diameter
        // shrinks from startDiameter by xIncrement per segment. Example: startDiameter 20 and
        // xIncrement 0.25 give 18 at segment 8.
        private double getDiameter(int _segment) {
            double _res;
            if(!interpOut) {
                _res=positionX;
            } else {
                _res=InstanceHolder82.Round(startDiameter-xIncrement*_segment,decimals);
            }
            return _res;
        }

        // Repeats four-arc turns at a fixed diameter and finalPositionZ, so the passes cover the
        // final Z and diameter without advancing further. The arc direction and lateral flag
        // follow sensOfWork and machiningMode, the same as in helicoidalMilling.
        private void emptyPasses(int _passes) {
            int _pass = EmbeddedDataReader.ReadInt32(255028);
            double _diameter;

            // When interpOut is clear, the diameter is read live from the current position. When
            // it is set, finalDiameter is used, so the passes stay on the finished diameter.
            if(!interpOut) {
                _diameter=InstanceHolder36.GetPosition(this,StringResources.ReadString(3165));
            } else {
                _diameter=finalDiameter;
            }

            // A _passes value at or below the embedded starting index writes no arcs.
            if(sensOfWork==EmbeddedDataReader.ReadInt32(255032)) {
                for(;_pass<_passes;_pass+=EmbeddedDataReader.ReadInt32(255232)) {
                    if(machiningMode==EmbeddedDataReader.ReadInt32(255036)) {
                        writeArc(true,false,EmbeddedDataReader.ReadDouble(255048),-(finalPositionZ/EmbeddedDataReader.ReadDouble(255040)),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255056),EmbeddedDataReader.ReadInt32(255064)!=0);
                        writeArc(true,false,-finalPositionZ,EmbeddedDataReader.ReadDouble(255068),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255076),EmbeddedDataReader.ReadInt32(255084)!=0);
                        writeArc(true,false,EmbeddedDataReader.ReadDouble(255096),finalPositionZ/EmbeddedDataReader.ReadDouble(255088),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255104),EmbeddedDataReader.ReadInt32(255112)!=0);
                        writeArc(true,false,finalPositionZ,EmbeddedDataReader.ReadDouble(255116),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255124),EmbeddedDataReader.ReadInt32(255132)!=0);
                    } else {
                        writeArc(true,true,EmbeddedDataReader.ReadDouble(255144),-(finalPositionZ/EmbeddedDataReader.ReadDouble(255136)),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255152),EmbeddedDataReader.ReadInt32(255160)!=0);
                        writeArc(true,true,-finalPositionZ,EmbeddedDataReader.ReadDouble(255164),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255172),EmbeddedDataReader.ReadInt32(255180)!=0);
                        writeArc(true,true,EmbeddedDataReader.ReadDouble(255192),finalPositionZ/EmbeddedDataReader.ReadDouble(255184),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255200),EmbeddedDataReader.ReadInt32(255208)!=0);
                        writeArc(true,true,finalPositionZ,EmbeddedDataReader.ReadDouble(255212),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255220),EmbeddedDataReader.ReadInt32(255228)!=0);
                    }
                }
            } else {
                while(_pass<_passes) {
                    if(machiningMode==EmbeddedDataReader.ReadInt32(255236)) {
                        writeArc(false,false,EmbeddedDataReader.ReadDouble(255248),finalPositionZ/EmbeddedDataReader.ReadDouble(255240),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255256),EmbeddedDataReader.ReadInt32(255264)!=0);
                        writeArc(false,false,-finalPositionZ,EmbeddedDataReader.ReadDouble(255268),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255276),EmbeddedDataReader.ReadInt32(255284)!=0);
                        writeArc(false,false,EmbeddedDataReader.ReadDouble(255296),-(finalPositionZ/EmbeddedDataReader.ReadDouble(255288)),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255304),EmbeddedDataReader.ReadInt32(255312)!=0);
                        writeArc(false,false,finalPositionZ,EmbeddedDataReader.ReadDouble(255316),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255324),EmbeddedDataReader.ReadInt32(255332)!=0);
                    } else {
                        writeArc(false,true,EmbeddedDataReader.ReadDouble(255344),finalPositionZ/EmbeddedDataReader.ReadDouble(255336),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255352),EmbeddedDataReader.ReadInt32(255360)!=0);
                        writeArc(false,true,-finalPositionZ,EmbeddedDataReader.ReadDouble(255364),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255372),EmbeddedDataReader.ReadInt32(255380)!=0);
                        writeArc(false,true,EmbeddedDataReader.ReadDouble(255392),-(finalPositionZ/EmbeddedDataReader.ReadDouble(255384)),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255400),EmbeddedDataReader.ReadInt32(255408)!=0);
                        writeArc(false,true,finalPositionZ,EmbeddedDataReader.ReadDouble(255412),_diameter,finalPositionZ/EmbeddedDataReader.ReadDouble(255420),EmbeddedDataReader.ReadInt32(255428)!=0);
                    }
                    _pass+=EmbeddedDataReader.ReadInt32(255432);
                }
            }
        }

        // _clockwise chooses SingletonHolder122.Write or InstanceHolder1153.Write. _lateral
        // chooses whether _second goes in the second or the sixth argument. _first, the diameter
        // in the third argument, the centre in the thirteenth and _flag last are the same in all
        // four calls.
        private void writeArc(bool _clockwise,bool _lateral,double _first,double _second,double _diameter,double _centre,bool _flag) {
            double? _secondValue = null,_diameterValue = null,_centreValue = null;
            Sentinel114.Assign(ref _secondValue,_second);
            Sentinel114.Assign(ref _diameterValue,_diameter);
            Sentinel114.Assign(ref _centreValue,_centre);

            // Every value is wrapped in a nullable through Sentinel114.Assign, so the unused
            // argument slots stay null.
            if(_clockwise) {
                if(_lateral) {
                    SingletonHolder122.Write(this,_first,_secondValue,_diameterValue,null,null,null,null,null,null,null,null,null,_centreValue,null,null,null,null,null,_flag);
                } else {
                    SingletonHolder122.Write(this,_first,null,_diameterValue,null,null,_secondValue,null,null,null,null,null,null,_centreValue,null,null,null,null,null,_flag);
                }
            } else {
                if(_lateral) {
                    InstanceHolder1153.Write(this,_first,_secondValue,_diameterValue,null,null,null,null,null,null,null,null,null,_centreValue,null,null,null,null,null,_flag);
                } else {
                    InstanceHolder1153.Write(this,_first,null,_diameterValue,null,null,_secondValue,null,null,null,null,null,null,_centreValue,null,null,null,null,null,_flag);
                }
            }
        }
    }
}
