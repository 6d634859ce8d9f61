/*
 * Interprets one G960 macro call and writes it out as a sequence of moves. SetParameters reads the
 * key-letter arguments into fields. DeterminateValues and SetCycleParameters then derive the
 * radius, pitch steps, depths, feed and loop counters from those fields. MoveToStartPosition,
 * ConstructPath and ReturnToStartPosition emit the approach moves, one linear move per computed
 * path point, and the closing moves. Each stage communicates only through the instance fields, so
 * the stages must run in the order InterpreteFunction calls them.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Registers the class as the G960 function; each MacroParameters attribute below describes one
    // key letter, and its ParameterName matches the field that SetParameters fills.
    [Function(Name = "ISOAnalyzerG960_InclinedThreadMilling", HelpIdent = "G960")]

    #region Atributos para los parámetros

    // Parámetro opcional de trabajo en plano

    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingWorkPlaneName",
                     Description = "ISOAnalyzerInclinedThreadMillingWorkPlaneDescription",
                     KeyName = "A",
                     ParameterName = "WorkPlane",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_A_ALL.png",
                     ParameterType = typeof(int),
                     IsOptional = true,
                     UnitType = EnumUnitType.None,
                     LineOrder = 1)]

    // Parámetro obligatorio del ángulo de maquinado

    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingMachiningAngleName",
                     Description = "ISOAnalyzerInclinedThreadMillingMachiningAngleDescription",
                     KeyName = "B",
                     ParameterName = "MachiningAngle",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_B_ALL.png",
                     ParameterType = typeof(double),
                     IsOptional = false,
                     UnitType = EnumUnitType.Angle,
                     LineOrder = 2)]

    // Parámetro opcional del sentido de rotación de la pieza

    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingSensOfWorkName",
                     Description = "ISOAnalyzerInclinedThreadMillingSensOfWorkDescription",
                     KeyName = "J",
                     ParameterName = "SensOfThreadWhirlingWork",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_J_PTO.png",
                     ParameterType = typeof(int),
                     IsOptional = true,
                     UnitType = EnumUnitType.None,
                     LineOrder = 3)]


    // Parámetro obligatorio del diámetro exterior
    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingExternalDiameterName",
                     Description = "ISOAnalyzerInclinedThreadMillingExternalDiameterDescription",
                     KeyName = "C",
                     ParameterName = "ExternalDiameter",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_C_PTO.png",
                     ParameterType = typeof(double),
                     IsOptional = false,
                     UnitType = EnumUnitType.Length,
                     LineOrder = 4)]

    //Parámetro obligatorio del número de círculos en el radio
    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingNCirclesRadiusName",
                     Description = "ISOAnalyzerInclinedThreadMillingNCirclesRadiusDescription",
                     KeyName = "D",
                     ParameterName = "NCirclesRadius",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_D_ALL.png",
                     ParameterType = typeof(int),
                     IsOptional = false,
                     UnitType = EnumUnitType.None,
                     LineOrder = 5)]

    //Parámetro opcional del número de puntos del círculo descrito
    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingNPointsDescribedCircleName",
                     Description = "ISOAnalyzerInclinedThreadMillingNPointsDescribedCircleDescription",
                     KeyName = "E",
                     DefaultText = "30",
                     ParameterName = "NPointsDescribedCircle",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_E_ALL.png",
                     ParameterType = typeof(int),
                     IsOptional = true,
                     UnitType = EnumUnitType.None,
                     LineOrder = 6)]

    // Parámetro obligatorio del paso de rosa
    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingThreadingPitchName",
                     Description = "ISOAnalyzerInclinedThreadMillingThreadingPitchDescription",
                     KeyName = "F",
                     ParameterName = "ThreadingPitch",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_F_PTO.png",
                     ParameterType = typeof(double),
                     IsOptional = false,
                     UnitType = EnumUnitType.Length,
                     LineOrder = 7)]

    // Parámetro opcional del sentido de rosca 
    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingSensOfPitchName",
                     Description = "ISOAnalyzerInclinedThreadMillingSensOfPitchDescription",
                     KeyName = "I",
                     ParameterName = "SensOfPitch",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_I_PTO.png",
                     ParameterType = typeof(int),
                     IsOptional = true,
                     UnitType = EnumUnitType.None,
                     LineOrder = 8)]

    // Parámetro obligatorio de la velocidad de giro de la herramiento
    [MacroParameters(Name = "ISOAnalyzerInclinedThreadMillingToolPeriphalSpeedName",
                     Description = "ISOAnalyzerInclinedThreadMillingToolPeriphalSpeedDescription",
                     KeyName = "H",
                     ParameterName = "ToolPeriphalSpeed",
                     Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G960_H_ALL.png",
                     ParameterType = typeof(double),
                     IsOptional = false,
                     UnitType = EnumUnitType.SpindleSpeed,
                     LineOrder = 9)]
    #endregion
    public class G960_InclinedThreadMilling : MacroFunctionBase
    {

        #region Variables

        // These nine fields receive the call's arguments by reference in SetParameters;
        // ThreadingPitch is later rescaled in place, so its meaning differs between stages.
        int WorkPlane;
        double MachiningAngle;
        int SensOfThreadWhirlingWork;
        double ExternalDiameter;
        int NCirclesRadius;
        int NPointsDescribedCircle;
        double ThreadingPitch;
        int SensOfPitch;
        double ToolPeriphalSpeed;

        // Computed in SetParameters from ExternalDiameter, then multiplied again in
        // DeterminateValues and in SetCycleParameters, so its scale depends on which stage has
        // run.
        double radius;

        // Chosen from WorkPlane in SetCycleParameters; every first-axis or second-axis delta
        // written by this class is divided by one of these.
        int firstAxisDivisor, secondAxisDivisor;
        // feedRate is derived once from pathLength and ToolPeriphalSpeed, and is the feed for
        // every linear move the cycle writes.
        double pathFactor, pathLength, feedRate;
        // Absolute value of the rounded radius, so it is never negative; any sign of radius
        // survives only in radiusOffsetA and radiusOffsetB.
        double roundedRadius;
        double radiusOffsetA, radiusOffsetB;
        // The Step values are per-circle advances along the first and third axes; the TotalDepth
        // values are those advances times NCirclesRadius, rounded, and give the final point and
        // the depth positioning moves.
        double pitchStepA, totalDepthA, pitchStepB, totalDepthB;
        // Incremental components handed to the move writers; WriteRapidMove, MoveToStartPosition
        // and ConstructPath all overwrite them.
        double deltaFirst, deltaSecond, deltaThird;
        // The previous absolute path point, so each move is written as the difference to it; the
        // initial values are set in SetCycleParameters.
        double lastFirst, lastSecond, lastThird;
        double posFirst, posSecond, posThird;
        // Fractional count of circles travelled; it grows by turnStep per point and is compared
        // against NCirclesRadius to end the path.
        double circleCounter;
        int pointIndex;
        // turnStep is the fraction of a circle per point, angleStep its angular equivalent, and
        // currentAngle the angle of the point being built.
        double turnStep, angleStep, currentAngle;

        #endregion

        //----------------------------------------------------------------------
        /// <summary>
        /// Creador de la instancia de la función.
        /// </summary>
        /// <param name="_FunctionCodeElement">Elemento código de la función asociada a la instancia a crear.</param>
        /// <returns>Función de usuario</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own instance, so the working fields start at their
            // defaults for every call.
            G960_InclinedThreadMilling objTmp = new G960_InclinedThreadMilling();
            // The new instance is bound to the code element before it is returned; the parameter
            // reads in SetParameters are made against this instance.
            InterpreterRuntime.FunctionBinder.Initialize(objTmp, _FunctionCodeElement);
            return objTmp;
        }


        //----------------------------------------------------------------------
        /// <summary>
        /// Interpreta la función.
        /// </summary>
        protected override void InterpreteFunction()
        {

            // The starter and finisher calls enclose all moves this function writes.
            InterpreterRuntime.FunctionStarter.Run(this);

            //Obtenemos los valores de los parámetros de la función
            SetParameters();

            // Must follow SetParameters, because it scales the radius and ThreadingPitch computed
            // there.
            DeterminateValues();

            // Must follow DeterminateValues; feed, offsets and depths all use the scaled radius
            // and pitch.
            SetCycleParameters();

            MoveToStartPosition();

            // Relies on the last-position and counter fields that SetCycleParameters initialises
            // and that MoveToStartPosition leaves unchanged.
            ConstructPath();

            ReturnToStartPosition();

            InterpreterRuntime.FunctionFinisher.Run(this);

        }

        // Asignamos los valores a la función
        private void SetParameters()
        {
            // Only a warning is reported here; loading continues either way.
            if (InterpreterRuntime.FeedModeReader.Read(this) == InterpreterRuntime.NumericConstants.ReadDouble(259960))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38152), null);
            }

            // Each Apply or Invoke call fills the field passed by reference, using a string-table
            // entry and further values read from the constant table.
            InterpreterRuntime.ParameterLoader.Apply(this, ref WorkPlane, InterpreterRuntime.StringTable.ReadString(4852),
                InterpreterRuntime.NumericConstants.ReadInt32(259968) != 0, InterpreterRuntime.NumericConstants.ReadInt32(259972) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(259976), InterpreterRuntime.NumericConstants.ReadInt32(259980), InterpreterRuntime.NumericConstants.ReadInt32(259984));

            InterpreterRuntime.ParameterLoader.Apply(this, ref SensOfThreadWhirlingWork, InterpreterRuntime.StringTable.ReadString(9077),
                InterpreterRuntime.NumericConstants.ReadInt32(259988) != 0, InterpreterRuntime.NumericConstants.ReadInt32(259992) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(259996), InterpreterRuntime.NumericConstants.ReadInt32(260000), InterpreterRuntime.NumericConstants.ReadInt32(260004));

            InterpreterRuntime.ParameterLoader.Apply(this, ref SensOfPitch, InterpreterRuntime.StringTable.ReadString(9080),
                InterpreterRuntime.NumericConstants.ReadInt32(260008) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260012) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(260016), InterpreterRuntime.NumericConstants.ReadInt32(260020), InterpreterRuntime.NumericConstants.ReadInt32(260024));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref MachiningAngle, InterpreterRuntime.StringTable.ReadString(4855),
                InterpreterRuntime.NumericConstants.ReadInt32(260028) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260032) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(260036) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260040) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(260044), InterpreterRuntime.NumericConstants.ReadDouble(260052));

            InterpreterRuntime.ParameterLoader.Apply(this, ref NPointsDescribedCircle, InterpreterRuntime.StringTable.ReadString(9089),
                InterpreterRuntime.NumericConstants.ReadInt32(260060) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260064) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(260068), InterpreterRuntime.NumericConstants.ReadInt32(260072), InterpreterRuntime.NumericConstants.ReadDouble(260076));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref ExternalDiameter, InterpreterRuntime.StringTable.ReadString(2876),
                InterpreterRuntime.NumericConstants.ReadInt32(260084) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260088) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(260100) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260104) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(260092), InterpreterRuntime.NumericConstants.ReadDouble(260108));

            // This check runs after NPointsDescribedCircle has been loaded, so when it matches it
            // replaces whatever E supplied.
            if (ExternalDiameter == InterpreterRuntime.NumericConstants.ReadDouble(260116))
            {
                NPointsDescribedCircle = InterpreterRuntime.NumericConstants.ReadInt32(260124);
            }

            // Uses ExternalDiameter, so it must follow that load. Only the magnitude of the
            // FeedModeReader value enters the result, so its sign has no effect here.
            radius = (ExternalDiameter - InterpreterRuntime.MathOps.Abs(InterpreterRuntime.FeedModeReader.Read(this)) * InterpreterRuntime.NumericConstants.ReadDouble(260128))
                / InterpreterRuntime.NumericConstants.ReadDouble(260136);

            InterpreterRuntime.ParameterLoader.Apply(this, ref NCirclesRadius, InterpreterRuntime.StringTable.ReadString(9000),
                InterpreterRuntime.NumericConstants.ReadInt32(260144) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260148) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(260152), InterpreterRuntime.NumericConstants.ReadDouble(260160));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref ThreadingPitch, InterpreterRuntime.StringTable.ReadString(8338),
                InterpreterRuntime.NumericConstants.ReadInt32(260168) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260172) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(260176) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260180) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(260184), InterpreterRuntime.NumericConstants.ReadDouble(260192));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref ToolPeriphalSpeed, InterpreterRuntime.StringTable.ReadString(9074),
                InterpreterRuntime.NumericConstants.ReadInt32(260200) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260204) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(260216) != 0, InterpreterRuntime.NumericConstants.ReadInt32(260220) != 0,
                null, InterpreterRuntime.NumericConstants.ReadInt32(260208), InterpreterRuntime.NumericConstants.ReadInt32(260212));
        }

        private void DeterminateValues()
        {

            // Tests four combinations of J and I. The first match scales ThreadingPitch and radius
            // by its own pair of constants and returns, so at most one scaling is applied.
            if (SensOfThreadWhirlingWork == InterpreterRuntime.NumericConstants.ReadInt32(260224)
             && SensOfPitch == InterpreterRuntime.NumericConstants.ReadInt32(260228))
            {
                ThreadingPitch *= InterpreterRuntime.NumericConstants.ReadDouble(260232);
                radius *= InterpreterRuntime.NumericConstants.ReadDouble(260240);
                return;
            }
            if (SensOfThreadWhirlingWork == InterpreterRuntime.NumericConstants.ReadInt32(260248)
             && SensOfPitch == InterpreterRuntime.NumericConstants.ReadInt32(260252))
            {
                ThreadingPitch *= InterpreterRuntime.NumericConstants.ReadDouble(260256);
                radius *= InterpreterRuntime.NumericConstants.ReadDouble(260264);
                return;
            }
            if (SensOfThreadWhirlingWork == InterpreterRuntime.NumericConstants.ReadInt32(260272)
             && SensOfPitch == InterpreterRuntime.NumericConstants.ReadInt32(260276))
            {
                ThreadingPitch *= InterpreterRuntime.NumericConstants.ReadDouble(260280);
                radius *= InterpreterRuntime.NumericConstants.ReadDouble(260288);
                return;
            }
            if (SensOfThreadWhirlingWork == InterpreterRuntime.NumericConstants.ReadInt32(260296)
             && SensOfPitch == InterpreterRuntime.NumericConstants.ReadInt32(260300))
            {
                ThreadingPitch *= InterpreterRuntime.NumericConstants.ReadDouble(260304);
                radius *= InterpreterRuntime.NumericConstants.ReadDouble(260312);
                return;
            }

            // Reached only when no pair matched; a warning is reported and ThreadingPitch and
            // radius are left unscaled.
            InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), null);
        }


        //Parámetros del ciclo
        private void SetCycleParameters()
        {

            // WorkPlane decides the divisor pair here, and the same kind of check in the writers
            // decides which output slot receives the first-axis and second-axis values.
            if (WorkPlane == InterpreterRuntime.NumericConstants.ReadInt32(260320))
            {
                firstAxisDivisor = InterpreterRuntime.NumericConstants.ReadInt32(260324);
                secondAxisDivisor = InterpreterRuntime.NumericConstants.ReadInt32(260328);
            }
            else
            {
                firstAxisDivisor = InterpreterRuntime.NumericConstants.ReadInt32(260332);
                secondAxisDivisor = InterpreterRuntime.NumericConstants.ReadInt32(260336);
            }

            // Combines the radius and the pitch into pathFactor; the pitch term uses the value as
            // scaled by DeterminateValues.
            pathFactor = Singletons.InstanceHolder0026.Evaluate(InterpreterRuntime.NumericConstants.ReadDouble(260340) * radius, InterpreterRuntime.NumericConstants.ReadDouble(260348))
                       + Singletons.InstanceHolder0026.Evaluate(ThreadingPitch, InterpreterRuntime.NumericConstants.ReadDouble(260356));
            pathLength = Singletons.InstanceHolder0083.Evaluate(pathFactor);
            // Computed before radius and ThreadingPitch are rescaled below, so the feed uses the
            // values left by DeterminateValues.
            feedRate = pathLength * ToolPeriphalSpeed;

            // This rescaled radius feeds roundedRadius and both offsets; it is not used for the
            // feed.
            radius *= InterpreterRuntime.NumericConstants.ReadDouble(260364);
            roundedRadius = InterpreterRuntime.MathOps.Abs(InterpreterRuntime.MathRounder.Round(radius));
            // Both offsets take the machining angle through ConvertToUnit before the
            // trigonometric-named calls. Their signs follow radius, with A additionally negated.
            radiusOffsetA = Singletons.InstanceHolder102.Cosine(Singletons.InstanceHolder1213.ConvertToUnit(this, MachiningAngle)) * -radius;
            radiusOffsetB = Singletons.SingletonHolder23.Evaluate(Singletons.InstanceHolder1213.ConvertToUnit(this, MachiningAngle)) * radius;

            // The pitch is rescaled after feedRate, and this value also drives the > and < checks
            // in MoveToStartPosition and ReturnToStartPosition.
            ThreadingPitch *= InterpreterRuntime.NumericConstants.ReadDouble(260372);
            pitchStepA = Singletons.InstanceHolder102.Cosine(Singletons.InstanceHolder1213.ConvertToUnit(this, MachiningAngle)) * ThreadingPitch;
            // The total depth is rounded once from step times circle count, not summed per circle,
            // so it matches the rounded final point in ConstructPath.
            totalDepthA = InterpreterRuntime.MathRounder.Round(pitchStepA * NCirclesRadius);
            pitchStepB = Singletons.SingletonHolder23.Evaluate(Singletons.InstanceHolder1213.ConvertToUnit(this, MachiningAngle)) * ThreadingPitch;
            totalDepthB = InterpreterRuntime.MathRounder.Round(pitchStepB * NCirclesRadius);

            // The approach move in MoveToStartPosition travels roundedRadius on the second axis,
            // and lastSecond records that same position so the first path delta is measured from
            // it.
            deltaSecond = roundedRadius;
            lastFirst = InterpreterRuntime.NumericConstants.ReadDouble(260380);
            lastSecond = roundedRadius;
            lastThird = InterpreterRuntime.NumericConstants.ReadDouble(260388);
            circleCounter = InterpreterRuntime.NumericConstants.ReadDouble(260396);
            pointIndex = InterpreterRuntime.NumericConstants.ReadInt32(260404);
            // turnStep divides a constant by the converted point count, so more points per circle
            // give a smaller advance per point.
            turnStep = InterpreterRuntime.NumericConstants.ReadDouble(260408) / Singletons.InstanceHolder0533.Convert(NPointsDescribedCircle);
            angleStep = turnStep * InterpreterRuntime.NumericConstants.ReadDouble(260416);

        }

        #region Movimientos

        // Movimientos de aproximación a la posición inicial
        private void MoveToStartPosition()
        {
            // These three calls run before the first move is written.
            Singletons.InstanceHolder0213.Run(this);
            Singletons.InstanceHolder575.Run(this);
            Singletons.InstanceHolder1039.Reset(this);

            // The depth positioning happens here only when the pitch exceeds this constant.
            // ReturnToStartPosition makes its own independent check with a different comparison.
            if (ThreadingPitch > InterpreterRuntime.NumericConstants.ReadDouble(260424))
            {
                WriteRapidMove(totalDepthA, totalDepthB, firstAxisDivisor);
            }

            // Moves the second axis out by roundedRadius at feed, matching the lastSecond value
            // set in SetCycleParameters.
            WriteFeedMove(deltaSecond, feedRate, secondAxisDivisor);
        }

        // Genera el movimiento de posicionamiento en los ejes de profundidad
        private void WriteRapidMove(double _First, double _Third, double _Divisor)
        {
            // Both components are negated. The first is divided by the supplied divisor, but the
            // third always uses a fixed constant rather than secondAxisDivisor.
            deltaFirst = -_First / _Divisor;
            deltaThird = -_Third / InterpreterRuntime.NumericConstants.ReadDouble(260432);

            // WorkPlane selects whether deltaFirst goes to the first or second argument slot;
            // deltaThird goes to the third slot in both cases.
            if (WorkPlane == InterpreterRuntime.NumericConstants.ReadInt32(260440))
            {
                InterpreterRuntime.MoveCommandWriter.Write(this, deltaFirst, null, deltaThird,
                    null, null, null, null, null, null, null, null,
                    null, null, null);
                return;
            }

            InterpreterRuntime.MoveCommandWriter.Write(this, null, deltaFirst, deltaThird,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }

        // Genera el movimiento lineal con avance
        private void WriteFeedMove(double _Position, double _Feed, int _Divisor)
        {
            // Divides only the local copy; the caller's deltaSecond is unchanged.
            _Position /= _Divisor;

            // Same slot choice as in WriteRapidMove: for one plane the value goes to the second
            // slot, otherwise to the first.
            if (WorkPlane == InterpreterRuntime.NumericConstants.ReadInt32(260444))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, _Position,
                    null, null, null, null, null, null, null, null, null,
                    _Feed, null, null, null);
                return;
            }

            InterpreterRuntime.LinearMoveWriter.Write(this, _Position,
                null, null, null, null, null, null, null, null, null, null,
                _Feed, null, null, null);
        }

        //Calcular puntos de la trayectoria
        private void ConstructPath()
        {
            // Each pass computes one absolute point and writes one linear feed move to it, so the
            // move count is roughly NPointsDescribedCircle per circle plus one closing move per
            // circle.
            do
            {
                // When the last point of a circle has been produced, this branch emits a point
                // back on roundedRadius at a whole-circle depth instead of another circle point.
                if (pointIndex >= NPointsDescribedCircle)
                {
                    pointIndex = InterpreterRuntime.NumericConstants.ReadInt32(260448);
                    // Once the required circle count is reached, the point is the final depth.
                    // Because totalDepthA and totalDepthB were rounded from the same products, the
                    // path ends exactly on the depth that the return move uses.
                    if (circleCounter >= NCirclesRadius)
                    {
                        posFirst = totalDepthA;
                        posSecond = roundedRadius;
                        posThird = totalDepthB;
                    }
                    else
                    {
                        // The counter is recomputed from its accumulated value rather than kept.
                        // This resets the small drift from adding turnStep many times before the
                        // next circle starts.
                        circleCounter = Singletons.FloorCalculator.Calculate(circleCounter + InterpreterRuntime.NumericConstants.ReadDouble(260452));
                        posFirst = InterpreterRuntime.MathRounder.Round(circleCounter * pitchStepA);
                        posSecond = roundedRadius;
                        posThird = InterpreterRuntime.MathRounder.Round(circleCounter * pitchStepB);
                    }
                }
                else
                {
                    // A point on the circle: the second axis follows the SingletonHolder23 result
                    // scaled by roundedRadius. The first and third axes combine the linear pitch
                    // advance for the current circleCounter with the InstanceHolder102.Cosine
                    // result times an offset.
                    currentAngle = angleStep * pointIndex;
                    posSecond = InterpreterRuntime.MathRounder.Round(Singletons.SingletonHolder23.Evaluate(Singletons.InstanceHolder1213.ConvertToUnit(this, currentAngle)) * roundedRadius);
                    circleCounter += turnStep;
                    // Note the pairing: the first axis uses radiusOffsetB and the third uses
                    // radiusOffsetA, the reverse of their A/B names.
                    posFirst = InterpreterRuntime.MathRounder.Round(circleCounter * pitchStepA
                        + Singletons.InstanceHolder102.Cosine(Singletons.InstanceHolder1213.ConvertToUnit(this, currentAngle)) * radiusOffsetB);
                    posThird = InterpreterRuntime.MathRounder.Round(circleCounter * pitchStepB
                        + Singletons.InstanceHolder102.Cosine(Singletons.InstanceHolder1213.ConvertToUnit(this, currentAngle)) * radiusOffsetA);
                    pointIndex += InterpreterRuntime.NumericConstants.ReadInt32(260460);
                }

                // Every pos value is rounded before differencing, so the deltas telescope. For
                // example, absolute points 0, 0.3 and 0.7 on the first axis give deltas 0.3 and
                // 0.4 with a divisor of 1, and their sum is exactly the last rounded point.
                // Rounding error therefore never accumulates across moves.
                deltaFirst = (posFirst - lastFirst) / firstAxisDivisor;
                deltaSecond = (posSecond - lastSecond) / secondAxisDivisor;
                deltaThird = (posThird - lastThird) / InterpreterRuntime.NumericConstants.ReadDouble(260464);
                lastFirst = posFirst;
                lastSecond = posSecond;
                lastThird = posThird;

                // Swaps which slot receives the first-axis and second-axis deltas according to
                // WorkPlane, consistent with the writer methods.
                if (WorkPlane == InterpreterRuntime.NumericConstants.ReadInt32(260472))
                {
                    InterpreterRuntime.LinearMoveWriter.Write(this, deltaFirst, deltaSecond, deltaThird,
                        null, null, null, null, null, null, null, null,
                        feedRate, null, null, null);
                }
                else
                {
                    InterpreterRuntime.LinearMoveWriter.Write(this, deltaSecond, deltaFirst, deltaThird,
                        null, null, null, null, null, null, null, null,
                        feedRate, null, null, null);
                }
            } while (circleCounter < NCirclesRadius || pointIndex >= NPointsDescribedCircle);
        }

        // Movimientos de retorno al final del ciclo
        private void ReturnToStartPosition()
        {
            // Reverses the approach move from MoveToStartPosition, taking the second axis back by
            // roundedRadius at the same feed.
            deltaSecond = -roundedRadius;
            WriteFeedMove(deltaSecond, feedRate, secondAxisDivisor);

            // The pitch tested here is the value after all in-place scalings. Whether a depth move
            // is also written at the start depends on the separate check in MoveToStartPosition.
            if (ThreadingPitch < InterpreterRuntime.NumericConstants.ReadDouble(260476))
            {
                WriteRapidMove(totalDepthA, totalDepthB, firstAxisDivisor);
            }
        }

        #endregion
    }
}
