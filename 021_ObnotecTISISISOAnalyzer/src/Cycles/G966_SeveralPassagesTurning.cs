/*
 * Interprets a multi-pass turning cycle. It reads the cycle's address parameters, then derives the
 * start point, cut directions, pass count and taper amounts from the current axis positions. It
 * then emits motion blocks for a series of roughing passes, an optional finishing pass and a
 * retract. InterpreteFunction fixes the order: parameters are read first, geometry is computed
 * from them, and then one of two pass generators runs depending on _turningType. The longitudinal
 * path steps in X and cuts along Z; the facing path steps in Z and cuts along X, adding a growing
 * X shift per pass. All methods share state through the private fields, so the geometry fields are
 * valid only after CalcularGeometriaCiclo has run.
 */
using System;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // The attributes below declare seventeen parameters, each tied to an address letter, a value
    // type, a unit type and a LineOrder running from 1 to 17; the //A to //Z comments on the
    // fields map those letters to the fields that receive them.
    [Function(HelpIdent = "G966", Name = "ISOAnalyzerG966_SeveralPassagesTurningFunctionName")]

    [MacroParameters(
        ParameterName = "TurningType",
        KeyName = "A",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_A_PTO.png",
        Description = "ISOAnalyzerTurningTypeDescription",
        UnitType = EnumUnitType.None,
        LineOrder = 1,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerTurningTypeName")]

    [MacroParameters(
        ParameterName = "DraftPassHeight",
        KeyName = "B",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_B_PTO.png",
        Description = "ISOAnalyzerDraftPassHeightDescription",
        UnitType = EnumUnitType.Length,
        LineOrder = 2,
        IsOptional = false,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerDraftPassHeightName")]

    [MacroParameters(
        ParameterName = "DraftPassFeed",
        KeyName = "F",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_F_PTO.png",
        Description = "ISOAnalyzerDraftPassFeedDescription",
        UnitType = EnumUnitType.Feed,
        LineOrder = 3,
        IsOptional = false,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerDraftPassFeedName")]

    [MacroParameters(
        ParameterName = "SpecialOptionnalFeed",
        KeyName = "E",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_E_PTO.png",
        Description = "ISOAnalyzerSpecialOptionnalFeedDescription",
        UnitType = EnumUnitType.Feed,
        LineOrder = 4,
        DefaultText = "G0",
        IsOptional = true,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerSpecialOptionnalFeedName")]

    [MacroParameters(
        ParameterName = "WithFinishPass",
        KeyName = "H",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_H_PTO.png",
        Description = "ISOAnalyzerWithFinishPassDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        LineOrder = 5,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerWithFinishPassName")]

    [MacroParameters(
        ParameterName = "FinishPassHeightOnDiameter",
        KeyName = "I",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_I_PTO.png",
        Description = "ISOAnalyzerFinishPassHeightOnDiameterDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        LineOrder = 6,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerFinishPassHeightOnDiameterName")]

    [MacroParameters(
        ParameterName = "FinishPassHeightOnFace",
        KeyName = "J",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_J_PTO.png",
        Description = "ISOAnalyzerFinishPassHeightOnFaceDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        LineOrder = 7,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerFinishPassHeightOnFaceName")]

    [MacroParameters(
        ParameterName = "FinishPassFeed",
        KeyName = "K",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_K_PTO.png",
        Description = "ISOAnalyzerFinishPassFeedDescription",
        UnitType = EnumUnitType.Feed,
        DefaultText = "F",
        IsOptional = false,
        LineOrder = 8,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerFinishPassFeedName")]

    [MacroParameters(
        ParameterName = "CheapBreakerType",
        KeyName = "N",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_N_PTO.png",
        Description = "ISOAnalyzerCheapBreakerTypeDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        LineOrder = 9,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerCheapBreakerTypeName")]

    [MacroParameters(
        ParameterName = "ChipBreakIncrement",
        KeyName = "O",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_O_PTO.png",
        Description = "ISOAnalyzerChipBreakIncrementDescription",
        UnitType = EnumUnitType.Length,
        DefaultText = "0",
        IsOptional = false,
        LineOrder = 10,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerChipBreakIncrementName")]

    [MacroParameters(
        ParameterName = "ChipBreakDeadTime",
        KeyName = "P",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_P_PTO.png",
        Description = "ISOAnalyzerChipBreakDeadTimeDescription",
        UnitType = EnumUnitType.Time,
        DefaultText = "0",
        IsOptional = true,
        LineOrder = 11,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerChipBreakDeadTimeName")]

    [MacroParameters(
        ParameterName = "ChipBreakRetract",
        KeyName = "Q",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_Q_PTO.png",
        Description = "ISOAnalyzerChipBreakRetractDescription",
        UnitType = EnumUnitType.Length,
        DefaultText = "0",
        IsOptional = true,
        LineOrder = 12,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerChipBreakRetractName")]

    [MacroParameters(
        ParameterName = "Conicity",
        KeyName = "R",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_R_PTO.png",
        Description = "ISOAnalyzerConicityDescription",
        UnitType = EnumUnitType.Length,
        DefaultText = "0",
        IsOptional = true,
        LineOrder = 13,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerConicityName")]

    [MacroParameters(
        ParameterName = "RetractToolPositionX",
        KeyName = "U",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_U_PTO.png",
        Description = "ISOAnalyzerRetractToolPositionXDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = true,
        LineOrder = 14,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerRetractToolPositionXName")]

    [MacroParameters(
        ParameterName = "RetractToolPositionZ",
        KeyName = "W",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_W_PTO.png",
        Description = "ISOAnalyzerRetractToolPositionZDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = true,
        LineOrder = 15,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerRetractToolPositionZName")]

    [MacroParameters(
        ParameterName = "PointX",
        KeyName = "X",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_X_PTO.png",
        Description = "ISOAnalyzerPointXDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        LineOrder = 16,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerPointXName")]

    [MacroParameters(
        ParameterName = "PointZ",
        KeyName = "Z",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_Z_PTO.png",
        Description = "ISOAnalyzerPointZDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        LineOrder = 17,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerPointZName")]

    public partial class G966_SeveralPassagesTurning : MacroFunctionBase
    {
        //Input variables
        //A
        private int _turningType;
        
        //B
        private double _draftPassHeight;
        
        //F
        private double _draftPassFeed;
        
        //E
        private double _specialOptionnalFeed = EmbeddedDataReader.ReadDouble(259952);
        
        //H
        private int _withFinishPass; 

        //I
        private double _finishPassHeightOnDiameter;
        
        //J
        private double _finishPassHeightOnFace;
        
        //K
        private double _finishPassFeed;
        
        //N
        private int _cheapBreakerType;
        
        //O
        private double _chipBreakIncrement;
        
        //P
        private double _chipBreakDeadTime;
        
        //Q
        private double _chipBreakRetract;
        
        //R
        private double _conicity;

        //U
        private double _retractToolPositionX;
        
        //W
        private double _retractToolPositionZ;
        
        //X
        private double _pointX;
        
        //Z
        private double _pointZ;

        //Private variables
        private double _startX;
        // _startX and _startZ hold the axis positions read when the geometry is computed; the
        // passes return to them, and the last roughing pass without a finish pass ends on _startX.
        private double _startZ;
        // Each direction is one of two stored values, chosen by comparing the start position with
        // the target point; every incremental amount on that axis is multiplied by it, so the same
        // moves serve either side of the target.
        private int _directionX;
        // Chosen the same way from _startZ and _pointZ; it scales the Z finish stock and every Z
        // step of the facing passes.
        private int _directionZ;
        // Multiplies X distances, the conicity and the taper amounts, but never Z distances.
        private int _diameterFactor;
        private double _roughingX;
        private double _roughingZ;
        // The roughing distance divided by the draft pass height; its whole part counts full
        // passes, and its fractional part sets both the first pass position and whether one more
        // pass is added.
        private double _passRatio;
        // Set only in longitudinal mode, while _firstPassZ is set only in facing mode; the other
        // one keeps its default 0.
        private double _firstPassX;
        // Kept as a double and compared directly with the int pass index in both loops; it holds
        // Math.Floor of the ratio, possibly plus a stored increment.
        private double _passCount;
        // A stored distance added to each lift and taken off again before the next pass starts.
        private double _clearance;
        // The axis indices come from an evaluated context value and are formatted into the
        // register names that every position lookup uses.
        private int _axisXIndex;
        private int _axisZIndex;
        private string _axisXName;
        private string _axisZName;
        private double _firstPassZ;
        // R scaled by the diameter factor; roughing cuts add it along the cut and the return moves
        // take it off again, which makes the cut tapered.
        private double _conicityOffset;
        // The angle and the three taper amounts below are computed only in facing mode and stay 0
        // in longitudinal mode.
        private double _taperAngle;
        // The X shift per facing pass; the pass with index n ends n times this amount further
        // along the X direction.
        private double _taperStepX;
        private double _taperFinishX;
        // The X part of the lift after each facing pass, scaled by draft height plus clearance
        // rather than draft height alone.
        private double _taperRetractX;

        // Acts as a factory: each code element gets a fresh cycle object, so field state from one
        // block never carries into another.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G966_SeveralPassagesTurning function = new G966_SeveralPassagesTurning();
            // Binds the new object to its code element before it is returned; everything later
            // works on this object's fields.
            WarehouseBins.Initialize(function, _FunctionCodeElement);
            return function;
        }
       
        // Runs in a fixed order: TokenHolder50.Run, parameter reading, geometry, the pass
        // generator for the chosen mode, then InstanceHolder374.Run. Moving the geometry step
        // before the reading, or the passes before the geometry, would leave fields such as
        // _passCount or _roughingZ unset when the blocks are written.
        protected override void InterpreteFunction()
        {
            TokenHolder50.Run(this);
            ObtenerParametrosCicloG966();
            CalcularGeometriaCiclo();

            // _turningType is compared with a stored value: a match selects the longitudinal mode,
            // and any other value selects facing.
            if (_turningType == EmbeddedDataReader.ReadInt32(259064))
            {
                // Positions X at the first pass before the pass loop, which then works in
                // increments from there.
                CycleG94_LongitudinalCut();
                PresentarPasadasLongitudinales();
                // The finish pass depends on H matching a stored value, while the roughing passes
                // test H against 0 to decide whether to end at the start position.
                if (_withFinishPass == EmbeddedDataReader.ReadInt32(259068))
                    PresentarCicloDeMaterialSobrante();
            }
            else
            {
                // Positions Z at the first facing pass before its loop.
                CycleG95_FacingCut();
                PresentarCicloDeMaterialSobreDelEstaria();
                if (_withFinishPass == EmbeddedDataReader.ReadInt32(259072))
                    PresentarCicloDeMaterialSobreDelEstariaAcabado();
            }

            // Runs after every motion block of the cycle has been written.
            InstanceHolder374.Run(this);
        }

        // The reading order matters. F comes before K because K defaults to F's value, and each
        // axis name is built before U or W because their defaults are the current positions of
        // those axes. Each reader gets the field by ref, the letter's resource name, flags and
        // stored limits. B, F, X and Z pass null as their default where the other letters pass a
        // value.
        private void ObtenerParametrosCicloG966()
        {
            // A
            ParameterReader.Apply(this, ref _turningType, StringResources.ReadString(4852),
                EmbeddedDataReader.ReadInt32(259076) != 0, EmbeddedDataReader.ReadInt32(259080) != 0,
                EmbeddedDataReader.ReadInt32(259084), EmbeddedDataReader.ReadInt32(259088), EmbeddedDataReader.ReadInt32(259092));

            // B
            InstanceHolder1198.Invoke(this, ref _draftPassHeight, StringResources.ReadString(4855),
                EmbeddedDataReader.ReadInt32(259096) != 0, EmbeddedDataReader.ReadInt32(259100) != 0,
                EmbeddedDataReader.ReadInt32(259112) != 0, EmbeddedDataReader.ReadInt32(259116) != 0,
                null, EmbeddedDataReader.ReadDouble(259104), EmbeddedDataReader.ReadDouble(259120));

            // E
            InstanceHolder1198.Invoke(this, ref _specialOptionnalFeed, StringResources.ReadString(9089),
                EmbeddedDataReader.ReadInt32(259128) != 0, EmbeddedDataReader.ReadInt32(259132) != 0,
                EmbeddedDataReader.ReadInt32(259140) != 0, EmbeddedDataReader.ReadInt32(259144) != 0,
                EmbeddedDataReader.ReadInt32(259136), EmbeddedDataReader.ReadDouble(259148), EmbeddedDataReader.ReadDouble(259156));

            // F
            InstanceHolder1198.Invoke(this, ref _draftPassFeed, StringResources.ReadString(8338),
                EmbeddedDataReader.ReadInt32(259164) != 0, EmbeddedDataReader.ReadInt32(259168) != 0,
                EmbeddedDataReader.ReadInt32(259180) != 0, EmbeddedDataReader.ReadInt32(259184) != 0,
                null, EmbeddedDataReader.ReadDouble(259172), EmbeddedDataReader.ReadDouble(259188));

            // H
            ParameterReader.Apply(this, ref _withFinishPass, StringResources.ReadString(9074),
                EmbeddedDataReader.ReadInt32(259196) != 0, EmbeddedDataReader.ReadInt32(259200) != 0,
                EmbeddedDataReader.ReadDouble(259204), EmbeddedDataReader.ReadDouble(259212), EmbeddedDataReader.ReadInt32(259220));

            // N
            ParameterReader.Apply(this, ref _cheapBreakerType, StringResources.ReadString(9092),
                EmbeddedDataReader.ReadInt32(259224) != 0, EmbeddedDataReader.ReadInt32(259228) != 0,
                EmbeddedDataReader.ReadDouble(259232), EmbeddedDataReader.ReadDouble(259240), EmbeddedDataReader.ReadInt32(259248));

            // R
            InstanceHolder1198.Invoke(this, ref _conicity, StringResources.ReadString(9101),
                EmbeddedDataReader.ReadInt32(259252) != 0, EmbeddedDataReader.ReadInt32(259256) != 0,
                EmbeddedDataReader.ReadInt32(259276) != 0, EmbeddedDataReader.ReadInt32(259280) != 0,
                EmbeddedDataReader.ReadDouble(259260), EmbeddedDataReader.ReadDouble(259268), EmbeddedDataReader.ReadDouble(259284));

            // I, J and K are read only when H matches a stored value; otherwise the finish heights
            // and feed keep their default 0, so the roughing targets equal the X and Z point.
            if (_withFinishPass == EmbeddedDataReader.ReadInt32(259292))
            {
                // I
                InstanceHolder1198.Invoke(this, ref _finishPassHeightOnDiameter, StringResources.ReadString(9077),
                    EmbeddedDataReader.ReadInt32(259296) != 0, EmbeddedDataReader.ReadInt32(259300) != 0,
                    EmbeddedDataReader.ReadInt32(259312) != 0, EmbeddedDataReader.ReadInt32(259316) != 0,
                    null, EmbeddedDataReader.ReadDouble(259304), EmbeddedDataReader.ReadDouble(259320));

                // J
                InstanceHolder1198.Invoke(this, ref _finishPassHeightOnFace, StringResources.ReadString(9080),
                    EmbeddedDataReader.ReadInt32(259328) != 0, EmbeddedDataReader.ReadInt32(259332) != 0,
                    EmbeddedDataReader.ReadInt32(259344) != 0, EmbeddedDataReader.ReadInt32(259348) != 0,
                    null, EmbeddedDataReader.ReadDouble(259336), EmbeddedDataReader.ReadDouble(259352));

                // K, defaults to the draft pass feed
                InstanceHolder1198.Invoke(this, ref _finishPassFeed, StringResources.ReadString(9083),
                    EmbeddedDataReader.ReadInt32(259360) != 0, EmbeddedDataReader.ReadInt32(259364) != 0,
                    EmbeddedDataReader.ReadInt32(259376) != 0, EmbeddedDataReader.ReadInt32(259380) != 0,
                    _draftPassFeed, EmbeddedDataReader.ReadDouble(259368), EmbeddedDataReader.ReadDouble(259384));
            }

            // O, P and Q are read only when N is present and nonzero, otherwise they stay 0; the
            // presence check uses the same resource name as the N read.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9092)) && _cheapBreakerType != 0)
            {
                // O
                InstanceHolder1198.Invoke(this, ref _chipBreakIncrement, StringResources.ReadString(9095),
                    EmbeddedDataReader.ReadInt32(259392) != 0, EmbeddedDataReader.ReadInt32(259396) != 0,
                    EmbeddedDataReader.ReadInt32(259408) != 0, EmbeddedDataReader.ReadInt32(259412) != 0,
                    null, EmbeddedDataReader.ReadDouble(259400), EmbeddedDataReader.ReadDouble(259416));

                // P
                InstanceHolder1198.Invoke(this, ref _chipBreakDeadTime, StringResources.ReadString(9614),
                    EmbeddedDataReader.ReadInt32(259424) != 0, EmbeddedDataReader.ReadInt32(259428) != 0,
                    EmbeddedDataReader.ReadInt32(259448) != 0, EmbeddedDataReader.ReadInt32(259452) != 0,
                    EmbeddedDataReader.ReadDouble(259432), EmbeddedDataReader.ReadDouble(259440), EmbeddedDataReader.ReadDouble(259456));

                // Q
                InstanceHolder1198.Invoke(this, ref _chipBreakRetract, StringResources.ReadString(9098),
                    EmbeddedDataReader.ReadInt32(259464) != 0, EmbeddedDataReader.ReadInt32(259468) != 0,
                    EmbeddedDataReader.ReadInt32(259488) != 0, EmbeddedDataReader.ReadInt32(259492) != 0,
                    EmbeddedDataReader.ReadDouble(259472), EmbeddedDataReader.ReadDouble(259480), EmbeddedDataReader.ReadDouble(259496));
            }

            // The X axis index is evaluated from the context and then formatted with the resource
            // string that also names the X parameter, giving the register name used by the
            // position lookups.
            _axisXIndex = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),
                EmbeddedDataReader.ReadInt32(259504), EmbeddedDataReader.ReadDouble(259508),
                EmbeddedDataReader.ReadInt32(259516) != 0, EmbeddedDataReader.ReadInt32(259520) != 0);
            _axisXName = SingletonHolder1074.Format(StringResources.ReadString(2879), InstanceHolder10.Box(ref _axisXIndex));

            // U, defaults to the current X position
            InstanceHolder1198.Invoke(this, ref _retractToolPositionX, StringResources.ReadString(8329),
                EmbeddedDataReader.ReadInt32(259524) != 0, EmbeddedDataReader.ReadInt32(259528) != 0,
                EmbeddedDataReader.ReadInt32(259532) != 0, EmbeddedDataReader.ReadInt32(259536) != 0,
                ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                EmbeddedDataReader.ReadDouble(259540), EmbeddedDataReader.ReadDouble(259548));

            // Derives Z the same way; _axisZName must exist before W is read, because W falls back
            // to the current Z position.
            _axisZIndex = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),
                EmbeddedDataReader.ReadInt32(259556), EmbeddedDataReader.ReadDouble(259560),
                EmbeddedDataReader.ReadInt32(259568) != 0, EmbeddedDataReader.ReadInt32(259572) != 0);
            _axisZName = SingletonHolder1074.Format(StringResources.ReadString(3165), InstanceHolder10.Box(ref _axisZIndex));

            // W, defaults to the current Z position
            InstanceHolder1198.Invoke(this, ref _retractToolPositionZ, StringResources.ReadString(8335),
                EmbeddedDataReader.ReadInt32(259576) != 0, EmbeddedDataReader.ReadInt32(259580) != 0,
                EmbeddedDataReader.ReadInt32(259584) != 0, EmbeddedDataReader.ReadInt32(259588) != 0,
                ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)),
                EmbeddedDataReader.ReadDouble(259592), EmbeddedDataReader.ReadDouble(259600));

            // X
            InstanceHolder1198.Invoke(this, ref _pointX, StringResources.ReadString(2879),
                EmbeddedDataReader.ReadInt32(259608) != 0, EmbeddedDataReader.ReadInt32(259612) != 0,
                EmbeddedDataReader.ReadInt32(259616) != 0, EmbeddedDataReader.ReadInt32(259620) != 0,
                null, EmbeddedDataReader.ReadDouble(259624), EmbeddedDataReader.ReadDouble(259632));

            // Z
            InstanceHolder1198.Invoke(this, ref _pointZ, StringResources.ReadString(3165),
                EmbeddedDataReader.ReadInt32(259640) != 0, EmbeddedDataReader.ReadInt32(259644) != 0,
                EmbeddedDataReader.ReadInt32(259648) != 0, EmbeddedDataReader.ReadInt32(259652) != 0,
                null, EmbeddedDataReader.ReadDouble(259656), EmbeddedDataReader.ReadDouble(259664));
        }

        // Must run after the parameter reading, because every value here comes from those fields
        // and from the axis names built there.
        private void CalcularGeometriaCiclo()
        {
            // The start point is the position of both axes at the moment the cycle is interpreted.
            _startX = ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName));
            _startZ = ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName));

            // A start below the target selects one stored direction value and any other start
            // selects the second; equal positions fall into the second case.
            if (_startX < _pointX)
                _directionX = EmbeddedDataReader.ReadInt32(259672);
            else
                _directionX = EmbeddedDataReader.ReadInt32(259676);

            if (_startZ < _pointZ)
                _directionZ = EmbeddedDataReader.ReadInt32(259680);
            else
                _directionZ = EmbeddedDataReader.ReadInt32(259684);

            // The diameter factor and clearance are stored constants, not parameters.
            _diameterFactor = EmbeddedDataReader.ReadInt32(259688);
            _clearance = EmbeddedDataReader.ReadDouble(259692);

            _roughingX = _pointX + _finishPassHeightOnDiameter * _diameterFactor * _directionX;
            // The Z finish stock J is applied without the diameter factor.
            _roughingZ = _pointZ + _finishPassHeightOnFace * _directionZ;
            _conicityOffset = _conicity * _diameterFactor;

            if (_turningType == EmbeddedDataReader.ReadInt32(259700))
            {
                // In longitudinal mode the X distance includes the conicity offset, so a taper
                // changes how many passes are needed.
                double distanceX = PenRack.Abs(_startX - _roughingX + _conicityOffset);
                _passRatio = distanceX / (_draftPassHeight * _diameterFactor);
                // Offsets the first pass so the remaining passes are whole draft heights. For
                // example, a distance of 7 over a draft height times factor of 2 gives a ratio of
                // 3.5 and a fraction of 0.5, so the first pass lies (stored value minus 0.5) times
                // 2 from _startX.
                _firstPassX = _startX + (EmbeddedDataReader.ReadDouble(259704) - (_passRatio - Math.Floor(_passRatio))) * (_draftPassHeight * _diameterFactor);
            }
            else
            {
                // Facing measures the Z distance only; conicity enters only through the taper
                // amounts below.
                double distanceZ = PenRack.Abs(_startZ - _roughingZ);
                _passRatio = distanceZ / _draftPassHeight;
                _firstPassZ = _startZ + (EmbeddedDataReader.ReadDouble(259712) - (_passRatio - Math.Floor(_passRatio))) * _draftPassHeight;

                // Reads the Z position again and divides |R| by its distance to the Z point; the
                // result goes through ToDegrees and then AdjustRadius.
                _taperAngle = SelfHolder0522.AdjustRadius(this, SingletonHolder121.ToDegrees(
                    PenRack.Abs(_conicity) / PenRack.Abs(ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)) - _pointZ)));
                // The three taper amounts share one converted and inverted angle value, scaled in
                // turn by draft height, by draft height plus clearance, and by the finish face
                // height, each times the diameter factor.
                _taperStepX = PenRack.Abs(InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, _taperAngle))) * _draftPassHeight * _diameterFactor;
                _taperRetractX = PenRack.Abs(InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, _taperAngle))) * (_draftPassHeight + _clearance) * _diameterFactor;
                _taperFinishX = PenRack.Abs(InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, _taperAngle))) * _finishPassHeightOnFace * _diameterFactor;
            }

            // The fraction left after the whole passes is compared with a stored threshold; above
            // it, a stored increment is added to the floor. A ratio of 3.5 has fraction 0.5, so
            // the count is 3 plus that increment if 0.5 exceeds the threshold, else 3; a ratio of
            // exactly 3 gives 3.
            if (_passRatio - Math.Floor(_passRatio) > EmbeddedDataReader.ReadDouble(259720))
                _passCount = Math.Floor(_passRatio) + EmbeddedDataReader.ReadDouble(259728);
            else
                _passCount = Math.Floor(_passRatio);
        }

        private void CycleG94_LongitudinalCut()
        {
            // Writes only the first argument, the first-pass X scaled by the direction, through
            // the writer that is given no feed.
            InstanceHolder466.Write(this, _firstPassX * _directionX, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        // The first pass is written before the loop, so at least one pass is produced even when
        // _passCount is 0.
        private void PresentarPasadasLongitudinales()
        {
            int passIndex = EmbeddedDataReader.ReadInt32(259736);
            bool bolLastStep = EmbeddedDataReader.ReadInt32(259740) != 0;

            // The last-step flag is set when the index plus a stored step equals the pass count;
            // once set, it is never cleared for later calls.
            if (passIndex + EmbeddedDataReader.ReadInt32(259744) == _passCount)
            {
                bolLastStep = EmbeddedDataReader.ReadInt32(259748) != 0;
            }

            CrearPasos(bolLastStep);
            passIndex += EmbeddedDataReader.ReadInt32(259752);

            // Each further pass writes another X step of one draft height, then builds the pass.
            while (passIndex < _passCount)
            {
                if (passIndex + EmbeddedDataReader.ReadInt32(259756) == _passCount)
                {
                    bolLastStep = EmbeddedDataReader.ReadInt32(259760) != 0;
                }

                // If E still equals its stored default, the step uses the writer with no feed; any
                // other E value is passed as the feed.
                if (_specialOptionnalFeed == EmbeddedDataReader.ReadDouble(259764))
                {
                    InstanceHolder466.Write(this, null, null, null, null, null, null,
                        -_draftPassHeight * _diameterFactor * _directionX,
                        null, null, null, null, null, null, null);
                }
                else
                {
                    SingletonHolder0444.Write(this, null, null, null, null, null, null,
                        -_draftPassHeight * _diameterFactor * _directionX,
                        null, null, null, null, _specialOptionnalFeed, null, null, null);
                }

                CrearPasos(bolLastStep);
                passIndex += EmbeddedDataReader.ReadInt32(259772);
            }
        }

        // Builds one longitudinal roughing pass: a plunge, a cut along Z to _roughingZ, and then
        // either an end at the start X or a lift, a return and a step back ready for the next
        // pass.
        private void CrearPasos(bool bolLastStep)
        {
            // Plunge to the next pass
            if (_specialOptionnalFeed == EmbeddedDataReader.ReadDouble(259776))
            {
                // E is compared with its stored default to pick the writer with no feed; any other
                // E value becomes the feed of the plunge.
                InstanceHolder466.Write(this, null, null, null, null, null, null,
                    -_draftPassHeight * _diameterFactor * _directionX,
                    null, null, null, null, null, null, null);
            }
            else
            {
                SingletonHolder0444.Write(this, null, null, null, null, null, null,
                    -_draftPassHeight * _diameterFactor * _directionX,
                    null, null, null, null, _specialOptionnalFeed, null, null, null);
            }

            // Cut along Z
            if (_cheapBreakerType != 0)
            {
                // With chip breaking, the Z cut goes through the chip-break routine with the draft
                // feed, O, P and Q, from the current X to that X plus the conicity offset, and
                // from the current Z to _roughingZ.
                SingletonHolder0172.Invoke(this, _draftPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)) + _conicityOffset * _directionX,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)),
                    _roughingZ,
                    EmbeddedDataReader.ReadDouble(259784));
            }
            else
            {
                // Without chip breaking, one block carries both the Z target and the conicity
                // offset, placed in the same slot that carries the plunge amount, so the cut runs
                // tapered.
                SingletonHolder0444.Write(this, null, null, _roughingZ, null, null, null,
                    _conicityOffset * _directionX,
                    null, null, null, null, _draftPassFeed, null, null, null);
            }

            // Only the last pass with H equal to 0 ends here, sending X back to _startX at the
            // draft feed and retracting. With a finish pass, the last roughing pass returns like
            // any other.
            if (bolLastStep && _withFinishPass == 0)
            {
                SingletonHolder0444.Write(this, _startX, null, null, null, null, null, null, null, null, null, null, _draftPassFeed, null, null, null);
                RetirarHerramienta();
                return;
            }

            // Back and forth movement
            SingletonHolder0444.Write(this, null, null, null, null, null, null,
                (_draftPassHeight + _clearance) * _diameterFactor * _directionX,
                null, null, null, null, _draftPassFeed, null, null, null);

            // Z goes back to _startZ and the conicity offset is taken off in the same block, with
            // no feed.
            InstanceHolder466.Write(this, null, null, _startZ, null, null, null,
                -_conicityOffset * _directionX,
                null, null, null, null, null, null, null);

            // The slot amounts after the plunge add up to the offset, plus draft plus clearance,
            // minus the offset, minus clearance, all times factor and direction. That equals the
            // draft height, opposite to the plunge.
            if (_specialOptionnalFeed == EmbeddedDataReader.ReadDouble(259792))
            {
                InstanceHolder466.Write(this, null, null, null, null, null, null,
                    -_clearance * _diameterFactor * _directionX,
                    null, null, null, null, null, null, null);
                return;
            }

            SingletonHolder0444.Write(this, null, null, null, null, null, null,
                -_clearance * _diameterFactor * _directionX,
                null, null, null, null, _specialOptionnalFeed, null, null, null);
        }

        // Longitudinal finish: moves X to the target less the conicity offset, cuts along Z to the
        // Z point at the finish feed with the offset added back, then returns X to _startX and
        // retracts.
        private void PresentarCicloDeMaterialSobrante()
        {
            if (_specialOptionnalFeed == EmbeddedDataReader.ReadDouble(259800))
            {
                InstanceHolder466.Write(this, _pointX - _conicityOffset * _directionX,
                    null, null, null, null, null, null, null, null, null, null, null, null, null);
            }
            else
            {
                SingletonHolder0444.Write(this, _pointX - _conicityOffset * _directionX,
                    null, null, null, null, null, null, null, null, null, null, _specialOptionnalFeed, null, null, null);
            }

            // Chip breaking here depends on N matching a stored value, whereas the roughing passes
            // only test N for nonzero.
            if (_cheapBreakerType == EmbeddedDataReader.ReadInt32(259808))
            {
                SingletonHolder0172.Invoke(this, _finishPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)) + _conicityOffset * _directionX,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)),
                    _pointZ,
                    EmbeddedDataReader.ReadDouble(259812));
                // Takes X from the current position back to _startX with chip breaking at the
                // finish feed.
                InstanceHolder0610.Invoke(this, _finishPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    _startX,
                    EmbeddedDataReader.ReadDouble(259820));
            }
            else
            {
                // Cuts to the Z point with the conicity offset in one block, then returns X to
                // _startX, both at the finish feed.
                SingletonHolder0444.Write(this, null, null, _pointZ, null, null, null,
                    _conicityOffset * _directionX,
                    null, null, null, null, _finishPassFeed, null, null, null);
                SingletonHolder0444.Write(this, _startX, null, null, null, null, null, null, null, null, null, null, _finishPassFeed, null, null, null);
            }

            RetirarHerramienta();
        }

        // Moves both axes to U and W in one block; when those letters are absent, they hold the
        // positions read during parameter reading, before any block of this cycle was written.
        private void RetirarHerramienta()
        {
            InstanceHolder466.Write(this, _retractToolPositionX, null, _retractToolPositionZ,
                null, null, null, null, null, null, null, null, null, null, null);
        }

        // Writes the first-pass Z scaled by the Z direction, through the writer that is given no
        // feed.
        private void CycleG95_FacingCut()
        {
            InstanceHolder466.Write(this, null, null, _firstPassZ * _directionZ,
                null, null, null, null, null, null, null, null, null, null, null);
        }

        // Mirrors the longitudinal loop, stepping in Z instead, and hands the pass index to each
        // pass so that the pass gets its taper shift; the first pass uses the stored start index.
        private void PresentarCicloDeMaterialSobreDelEstaria()
        {
            int passIndex = EmbeddedDataReader.ReadInt32(259828);
            bool bolLastStep = EmbeddedDataReader.ReadInt32(259832) != 0;

            if (passIndex + EmbeddedDataReader.ReadInt32(259836) == _passCount)
            {
                bolLastStep = EmbeddedDataReader.ReadInt32(259840) != 0;
            }

            CrearPasoRefrentado(bolLastStep, passIndex);
            passIndex += EmbeddedDataReader.ReadInt32(259844);

            while (passIndex < _passCount)
            {
                if (passIndex + EmbeddedDataReader.ReadInt32(259848) == _passCount)
                {
                    bolLastStep = EmbeddedDataReader.ReadInt32(259852) != 0;
                }

                // The extra Z step between passes always uses the writer with no feed, unlike the
                // longitudinal loop, which honours E.
                InstanceHolder466.Write(this, null, null, null, null, null, null, null, null,
                    -_draftPassHeight * _directionZ,
                    null, null, null, null, null);

                CrearPasoRefrentado(bolLastStep, passIndex);
                passIndex += EmbeddedDataReader.ReadInt32(259856);
            }
        }

        // Builds one facing roughing pass: a Z plunge and a cut along X. Then either Z returns to
        // _startZ and the tool retracts (last pass, no finish), or the tool lifts, returns X to
        // _startX and steps Z back by the clearance.
        private void CrearPasoRefrentado(bool bolLastStep, int passIndex)
        {
            // Plunge to the next pass
            InstanceHolder466.Write(this, null, null, null, null, null, null, null, null,
                -_draftPassHeight * _directionZ,
                null, null, null, null, null);

            // Cut along X
            if (_cheapBreakerType != 0)
            {
                // The X target is the roughing X less the conicity offset, plus one taper step per
                // pass index; with a taper step of 0.4 and index 2, it moves 0.8 along the X
                // direction.
                InstanceHolder0610.Invoke(this, _draftPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    _roughingX - _conicityOffset * _directionX + _taperStepX * _directionX * passIndex,
                    EmbeddedDataReader.ReadDouble(259860));
            }
            else
            {
                SingletonHolder0444.Write(this, _roughingX - _conicityOffset * _directionX + _taperStepX * _directionX * passIndex,
                    null, null, null, null, null, null, null, null, null, null, _draftPassFeed, null, null, null);
            }

            // A last pass with H equal to 0 ends the cycle from here.
            if (bolLastStep && _withFinishPass == 0)
            {
                if (_cheapBreakerType != 0)
                {
                    // Returns Z to _startZ while shifting X by a stored multiple of the taper
                    // step, through the chip-break routine when N is nonzero.
                    SingletonHolder0172.Invoke(this, _draftPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                        ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                        ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)) + _taperStepX * _directionX * EmbeddedDataReader.ReadDouble(259868),
                        ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)),
                        _startZ,
                        EmbeddedDataReader.ReadDouble(259876));
                }
                else
                {
                    SingletonHolder0444.Write(this, null, null, _startZ, null, null, null,
                        _taperStepX * _directionX * EmbeddedDataReader.ReadDouble(259884),
                        null, null, null, null, _draftPassFeed, null, null, null);
                }

                RetirarHerramienta();
                return;
            }

            // Back and forth movement
            if (_cheapBreakerType != 0)
            {
                // The lift combines an X shift of the taper retract amount times a stored multiple
                // with a Z move of draft height plus clearance.
                SingletonHolder0172.Invoke(this, _draftPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)) + _taperRetractX * _directionX * EmbeddedDataReader.ReadDouble(259892),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)) + (_draftPassHeight + _clearance) * _directionZ,
                    EmbeddedDataReader.ReadDouble(259900));
            }
            else
            {
                // Makes the same lift in a single block; the Z amount sits in the slot used by the
                // Z plunges.
                SingletonHolder0444.Write(this, null, null, null, null, null, null,
                    _taperRetractX * _directionX * EmbeddedDataReader.ReadDouble(259908),
                    null,
                    (_draftPassHeight + _clearance) * _directionZ,
                    null, null, _draftPassFeed, null, null, null);
            }

            // If E is at its stored default, X goes back to _startX with no feed; any other E
            // value becomes the return feed.
            if (_specialOptionnalFeed == EmbeddedDataReader.ReadDouble(259916))
            {
                InstanceHolder466.Write(this, _startX, null, null, null, null, null, null, null, null, null, null, null, null, null);
            }
            else
            {
                SingletonHolder0444.Write(this, _startX, null, null, null, null, null, null, null, null, null, null, _specialOptionnalFeed, null, null, null);
            }

            // Takes off the clearance in Z; the pass's Z amounts sum to minus draft, plus draft
            // plus clearance, minus clearance, which is zero, so the pass ends on the Z level
            // where it began.
            InstanceHolder466.Write(this, null, null, null, null, null, null, null, null,
                -_clearance * _directionZ,
                null, null, null, null, null);
        }

        // Facing finish: moves Z to the Z point with no feed, cuts X to the target, then runs Z
        // back to _startZ with an X adjustment and retracts.
        private void PresentarCicloDeMaterialSobreDelEstariaAcabado()
        {
            InstanceHolder466.Write(this, null, null, _pointZ,
                null, null, null, null, null, null, null, null, null, null, null);

            if (_cheapBreakerType == EmbeddedDataReader.ReadInt32(259924))
            {
                // With chip breaking, the X target includes the conicity offset, and the Z return
                // adds a stored multiple of the finish taper amount to X.
                InstanceHolder0610.Invoke(this, _finishPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    _pointX + _conicityOffset * _directionX,
                    EmbeddedDataReader.ReadDouble(259928));
                SingletonHolder0172.Invoke(this, _finishPassFeed, _chipBreakIncrement, _chipBreakDeadTime, _chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisXName)) + _taperFinishX * _directionX * EmbeddedDataReader.ReadDouble(259936),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, _axisZName)),
                    _startZ,
                    EmbeddedDataReader.ReadDouble(259944));
            }
            else
            {
                // Without chip breaking, X goes to the bare X point and the Z return takes the
                // conicity offset off.
                SingletonHolder0444.Write(this, _pointX, null, null, null, null, null, null, null, null, null, null, _finishPassFeed, null, null, null);
                SingletonHolder0444.Write(this, null, null, _startZ, null, null, null,
                    -_conicityOffset * _directionX,
                    null, null, null, null, _finishPassFeed, null, null, null);
            }

            // Retracts to U and W, the same end point used by a last roughing pass when no finish
            // pass is requested.
            RetirarHerramienta();
        }
    }
}
