/*
 * Turns a segment length, speeds and a maximum acceleration into discrete-step motion plans: how
 * many steps to spend changing speed, cruising and stopping, and at what cruising speed. It also
 * gives the position, speed and acceleration at a given step of a speed change, and the center and
 * length of arc segments. Most step counts are Sup applied to 5 times a speed gap divided by the
 * maximum acceleration, so that factor ties the planners together. The planners return counts and
 * speed through ref arguments plus a bool, and several leave some ref outputs already overwritten
 * when they return false. The methods shown share no state other than CalculatorError, so they can
 * be called in any order.
 */
using System;


using Obnotec.ISIS.ISOAnalyzer.Data;
using Complex = Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData.Complex;


namespace Obnotec.TISIS.Interpolator
{
    internal partial class Computer
    {
        /// <summary>
        /// Error code for the last arc call. GetSegCenter and GetSegCurvLen reset it to
        /// SSL_NO_ERROR on entry and set SSL_ARC_INVALID_RADIUS or SSL_ARC_INVALID_DATA before
        /// returning a failure. The NextSpeed overload of SpeedAdjustParamsByTime writes 0 when its
        /// quadratic has no real root. Every other method leaves it untouched, so read it right
        /// after the call it belongs to.
        /// </summary>
        public UInt64 CalculatorError;




        /// <summary>
        /// Needs no setup; CalculatorError starts at 0 as the UInt64 default.
        /// </summary>
        public Computer()
        {
        }



        /// <summary>
        /// Rounds up to a whole step count: 2.3 gives 3, 4.0 stays 4, 0.4 gives 1 and -0.5 gives 0.
        /// Any positive argument yields at least 1.
        /// </summary>
        public Int64 Sup(double _Argument)
        {
            Int64 _Ceiling = (Int64)Math.Ceiling(_Argument);    // Get the least integer greater than argument

            // Math.Sign(0) is 0, so both branches return the ceiling and zero stays zero.
            if (_Ceiling == 0)
                return Math.Sign(0);
            else
                return _Ceiling;
        }

        /// <summary>
        /// Calculates the maximum posible speed for making a curve in a given lenght.
        /// </summary>
        /// <param name="_Length">Length of the curve </param>
        /// <param name="_InitialSpeed">Initial speed of the curve</param>
        /// <param name="_MaxAcceleration">Max acceleration</param>
        /// <returns></returns>
        public double MaxPossibleInitialSpeed(double _Length, double _InitialSpeed, double _MaxAcceleration)
        {
            // First tests whether the given speed fits: with a count of ceil(4·v/a), the move
            // needs v times that count plus 12 length units. If it does not fit, the count becomes
            // 5 + sqrt(25 + 4L/a), the positive root of n² - 10n - 4L/a = 0, and the length is
            // spread over that count plus 11. Example v=10, a=5, L=100: ceil(8) = 8 and 80 + 12 =
            // 92 ≤ 100, so 10 is returned. With L=50, 92 > 50, n = ceil(5 + 8.06) = 14 and the
            // result is 50/25 = 2.
            Int64 _NumberStepStop;

            _NumberStepStop = Sup(4 * _InitialSpeed / _MaxAcceleration);
            if (_InitialSpeed * _NumberStepStop + 12 <= _Length)
                return _InitialSpeed;
            _NumberStepStop = Sup(5 + Math.Sqrt(25 + 4 * _Length / _MaxAcceleration));
            return (_Length / (_NumberStepStop + 11));
        }


        /// <summary>
        /// Returns true when the length holds the full plan at the required speed: NMax steps plus
        /// NAdj steps plus 11, all at the required speed, plus NAdj steps at the initial speed.
        /// Otherwise it returns false only when even ceil(5·v0/a) + 4 steps at v0 overrun the
        /// length. Example req=10, v0=0, a=5: NMax 10, NAdj 10, (10+10+11)·10 = 310, so L=400 is
        /// long enough. With v0 = 0 the second test costs 0, so any non-negative length passes.
        /// </summary>
        public bool IsLongEnough(double _Length,
                                 double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration)
        {
            Int64 _NumberStepMax = Sup(5 * _RequiredSpeed / _MaxAcceleration);
            Int64 _NumberStepAdjust = Sup(5 * Math.Abs(_RequiredSpeed - _InitialSpeed) / _MaxAcceleration);
            if ((_NumberStepMax + _NumberStepAdjust + 11) * _RequiredSpeed + _NumberStepAdjust * _InitialSpeed
                <= _Length)
                return true;
            if ((Sup(5 * _InitialSpeed / _MaxAcceleration) + 4) * _InitialSpeed > _Length)
                return false;
            return true;
        }

        /// <summary>
        /// Stop step count for braking from _InitialSpeed, ceil(5·v/a). For example v=10, a=4 gives
        /// ceil(12.5) = 13. The result goes out through the ref argument only.
        /// </summary>
        public void StopPhaseParameters(double _InitialSpeed, double _MaxAcceleration, ref Int64 _NumberStepStop)
        {
            _NumberStepStop = Sup(5 * _InitialSpeed / _MaxAcceleration);
        }

        /// <summary>
        /// Single-pass plan: the cruising speed is the length spread evenly over all steps, and the
        /// adjust and stop counts are derived from it. Nothing is iterated to make the phases add
        /// up to the length. With the end phase, the cruising count is what remains after two
        /// adjust blocks and three stop blocks; without it, what remains after three adjust blocks.
        /// Example L=1000, N=100, v0=0, a=5: speed 10, stop 10, adjust 10, cruising 100 - 20 - 30 =
        /// 50.
        /// </summary>
        public bool GetSpeedAdjustCruise
           (double _Length,
            double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration, Int64 _NumberTotalSteps,
            ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _Cruising_Speed,
            bool _EndPhaseIncluded = true)
        {
            double _Speed = 0;
            _Speed = _Length / _NumberTotalSteps;
            _NumberStepStop = Sup(5 * _Speed / _MaxAcceleration);
            _NumberStepAdjust = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAcceleration);
            if (_EndPhaseIncluded)
                _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 2 - _NumberStepStop * 3;

            else
                _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;

            _Cruising_Speed = _Speed;
            // Only the adjust and stop counts are checked. The stop count can be negative only
            // when speed and acceleration have opposite signs, and the adjust count only for a
            // negative acceleration. A negative cruising count is returned as computed.
            if (_NumberStepAdjust < 0 || _NumberStepStop < 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Plans a move over a fixed total step count. If the segment can reach the required speed,
        /// it iterates the cruising speed until the planned phases cover the length within 0.00001,
        /// or until 500 passes. If not, it searches a few adjust/stop count pairs for the fastest
        /// speed that meets the rate limits, and plans no cruising. Returns false when the length
        /// cannot hold a stop from the initial speed, when the final mismatch exceeds 50 length
        /// units, or when a count is negative.
        /// </summary>
        public bool SpeedAdjustParamsByTimeModified
           (double _Length,
            double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration, Int64 _NumberTotalSteps,
            ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _Cruising_Speed,
            bool _EndPhaseIncluded = true)
        {
            double _Speed = 0;
            // These counts are for reaching the required speed. _Length1 is the shortest length
            // that holds the adjust steps at both speeds plus the stop steps and 3 more at the
            // required speed. It decides between the iterative branch and the search branch below.
            _NumberStepStop = Sup(5 * _RequiredSpeed / _MaxAcceleration);
            _NumberStepAdjust = Sup(5 * Math.Abs(_RequiredSpeed - _InitialSpeed) / _MaxAcceleration);
            double _Length1 = (_NumberStepStop + _NumberStepAdjust + 3) * _RequiredSpeed + _NumberStepAdjust * _InitialSpeed;
            double _Error = 1;

            int _ErrorLoop = 0;
            double _LengthCorrected = 0;

            // The starting cruising speed spreads the length over all steps, less the adjust steps
            // at the initial speed, or at the required speed when starting from rest. Example
            // L=1000, v0=0, req=10, a=5, N=100: adjust count 10, corrected length 900, starting
            // speed 9.
            if (_InitialSpeed == 0)
                _LengthCorrected = _Length - _NumberStepAdjust * _RequiredSpeed;
            else
                _LengthCorrected = _Length - _NumberStepAdjust * _InitialSpeed;


            // aqui no se debe usar Lenght directamente sino Lenght - Aceleracions

            _Speed = _LengthCorrected / _NumberTotalSteps;
            // The stop count is re-derived from the starting speed, giving ceil(9) = 9 in the
            // example. _NumberStepAdjust still holds the count for reaching the required speed
            // until the loop recomputes it.
            _NumberStepStop = Sup(5 * _Speed / _MaxAcceleration);
            /****** Aqui se obtiene el numero de pasos de frenada y el incremento de posicion ***/
            _Cruising_Speed = _Speed;

            _NumberStepCruising = 0;

            if (_Length1 <= _Length)
            {
                // _Length1 now becomes the length the current plan covers. Each adjust step moves
                // by the sum of start and cruising speeds, and each cruising and stop step by the
                // cruising speed. Continuing: cruising 100 - 20 - 27 = 53, covered 10·9 + (53+9)·9
                // = 648, mismatch 352.
                if (_EndPhaseIncluded)
                {
                    _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 2 - _NumberStepStop * 3;

                    // La longitud total debe ser la misma... si :Length1>_Length ya no es mas....

                    _Length1 = _NumberStepAdjust * (_Speed + _InitialSpeed) + (_NumberStepCruising + _NumberStepStop) * _Speed;
                }
                else
                {
                    _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;
                    _Length1 = _NumberStepAdjust * (_Speed + _InitialSpeed) + _NumberStepCruising * _Speed;
                }

                _Error = Math.Abs(_Length1 - _Length);
                // If the pass limit ends the loop, the last computed speed and counts stay in the
                // outputs. The > 50 mismatch test after the branches is what then rejects a poor
                // result.
                while (Math.Abs(_Error) >= 0.00001 && _ErrorLoop < 500)    // The loop don't execute more than 500 times
                {
                    // Each pass adjusts the length by the adjust steps at the initial speed,
                    // raising it when the plan falls short and lowering it when the plan
                    // overshoots. It divides that by the adjust, cruising and (with the end phase)
                    // stop steps, each counted once, and then recomputes every count and the
                    // covered length from the new speed. Continuing: 1000 / (10+53+9) = 13.89.
                    Int64 _NumberStepCruisingPrim = 0;
                    /****** Aqui se re-calcula el numero de pasos ***/
                    if (_EndPhaseIncluded)
                        _NumberStepCruisingPrim = _NumberStepAdjust + _NumberStepCruising + _NumberStepStop;
                    else
                        _NumberStepCruisingPrim = _NumberStepAdjust + _NumberStepCruising;
                    /****** Aqui se recalcula el incremento de posicion ***/
                    if (_Length1 < _Length)
                        _Speed = (_Length + _NumberStepAdjust * _InitialSpeed) / _NumberStepCruisingPrim;
                    else
                        _Speed = (_Length - _NumberStepAdjust * _InitialSpeed) / _NumberStepCruisingPrim;

                    // Both counts follow the new speed: the adjust count from its gap to the
                    // initial speed, the stop count from the speed itself. Continuing: adjust and
                    // stop are both 14 as v0 = 0, and cruising becomes 100 - 28 - 42 = 30.
                    _NumberStepStop = Sup(5 * _Speed / _MaxAcceleration);
                    _NumberStepAdjust = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAcceleration);

                    if (_EndPhaseIncluded)
                    {
                        _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 2 - _NumberStepStop * 3;
                        _Length1 = _NumberStepAdjust * (_Speed + _InitialSpeed) + (_NumberStepCruising + _NumberStepStop) * _Speed;
                    }
                    else
                    {
                        _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;
                        _Length1 = _NumberStepAdjust * (_Speed + _InitialSpeed) + _NumberStepCruising * _Speed;
                    }

                    // The cruising speed output is updated on every pass, so it matches the counts
                    // even when the loop stops on the pass limit.
                    _Cruising_Speed = _Speed;

                    _Error = Math.Abs(_Length1 - _Length);

                    _ErrorLoop++;
                }
            }
            //---
            else
            {
                /******* Esta parte intenta calcular la mejor aproximacion posible cuando el numero de pasos disponibles para realizar un cruzamiento es insuficiente ***********/
                /******* Aqui se determina la mejor aproximación posible para hacer un cruzamiento con un numero insuficiente de pasos, configurando a magni ***********/
                /******* una velocidad tal que sea imposible realizar un cruzamiento. Un caso particular de este es: como la velocidad es 100, 0  la =velocidad,***/
                _Length1 = (Sup(5 * _InitialSpeed / _MaxAcceleration) + 3) * _InitialSpeed;
                // Too short to stop from the initial speed within ceil(5·v0/a) + 3 steps at v0, so
                // it fails. Every ref output has already been overwritten above.
                if (_Length < _Length1)
                    return false;
                // Starting guess for the peak speed is the root of v² = v0²/4 + 2·L·a/5, and the
                // adjust and stop counts that seed the search follow from it. Example v0=0, a=5,
                // L=100: sqrt(200) = 14.14, and both counts are ceil(14.14) = 15.
                _Speed = Math.Sqrt(_InitialSpeed * _InitialSpeed / 4 + 2 * _Length * _MaxAcceleration / 5);
                _NumberStepAdjust = Sup(5 * (_Speed - _InitialSpeed) / _MaxAcceleration);
                _NumberStepStop = Sup(5 * _Speed / _MaxAcceleration);

                // _Speed now holds the best accepted candidate. It stays 0 if none passes, and
                // that 0 becomes the cruising speed.
                _Speed = 0;
                double _Aux = 2 * _MaxAcceleration / 5;
                // Both loops step by 4 from count - 4 up to count, so each takes exactly two
                // values and there are four pairs: in the example (11,11), (11,15), (15,11) and
                // (15,15). Pairs with a stop count of 0 or less are skipped, which keeps the later
                // division by it away from zero.
                for (Int64 _IncNumberStepAdjust = _NumberStepAdjust - 4; _IncNumberStepAdjust <= _NumberStepAdjust; _IncNumberStepAdjust += 4)
                {
                    for (Int64 _IncNumberStepStop = _NumberStepStop - 4; _IncNumberStepStop <= _NumberStepStop; _IncNumberStepStop += 4)
                    {
                        if (_IncNumberStepStop > 0)
                        {
                            // Upper bound for this pair, using _Aux = 2a/5 per step. It is the
                            // larger of the speed reachable in the adjust steps and the speed a
                            // stop of that many steps absorbs, capped at the required speed.
                            double _SpeedMax = _InitialSpeed + _IncNumberStepAdjust * _Aux;
                            if (_IncNumberStepStop * _Aux > _SpeedMax)
                                _SpeedMax = _IncNumberStepStop * _Aux;
                            if (_SpeedMax > _RequiredSpeed)
                                _SpeedMax = _RequiredSpeed;
                            // The candidate speed is the length, less the adjust steps at the
                            // initial speed, over adjust plus stop steps plus 3. _EndSpeed is
                            // 5·v/steps, the rate that stopping in that many steps implies.
                            // _AdjustIncrement is twice the per-step gain over the adjust steps; a
                            // zero adjust count sets it to 2a so it still meets the upper limit.
                            double _Speed1 = (_Length - _InitialSpeed * _IncNumberStepAdjust) / (_IncNumberStepAdjust + _IncNumberStepStop + 3);
                            double _EndSpeed = 5 * _Speed1 / _IncNumberStepStop;
                            double _AdjustIncrement = 0;
                            if (_IncNumberStepAdjust != 0)
                                _AdjustIncrement = 2 * (_Speed1 - _InitialSpeed) / _IncNumberStepAdjust;
                            else
                                _AdjustIncrement = 2 * _MaxAcceleration;

                            // A candidate is kept only if it meets every test: no slower than the
                            // start, faster than the best so far, stop and adjust rates between
                            // 2a/5 and 2a, at or under the bound, and equal to the initial speed
                            // when there are zero adjust steps. Each accepted pair must beat the
                            // one before, so the last one accepted is the fastest.
                            if ((_Speed1) >= _InitialSpeed && _EndSpeed <= 2 * _MaxAcceleration && _Speed1 > _Speed)
                            {
                                if (_AdjustIncrement <= 2 * _MaxAcceleration && _AdjustIncrement >= _Aux && _EndSpeed >= _Aux
                                    && _Speed1 <= _SpeedMax)
                                {
                                    if (_IncNumberStepAdjust != 0 || _Speed1 == _InitialSpeed)
                                    {
                                        _Speed = _Speed1;
                                        _NumberStepAdjust = _IncNumberStepAdjust;
                                        _NumberStepStop = _IncNumberStepStop;
                                    }
                                }
                            }
                        }
                    }
                }
                // The search branch reports a fixed mismatch of 1, so the tests below can fail it
                // only through a negative count.
                _Error = 1;
                _NumberStepCruising = 0;
                _Cruising_Speed = _Speed;

            }
            // ---


            if (Math.Abs(_Error) > 50)
            {
                // A mismatch above 50 length units can come only from the iterative branch, and
                // the outputs stay as last written.
                return false;
            }
            if (_NumberStepAdjust < 0 || _NumberStepStop < 0)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Fixed-step-count plan that iterates the cruising speed up to 50 times, until adjust,
        /// cruising and stop steps cover the length within 0.00001. Unlike the Modified variant,
        /// the mismatch is signed. The formula for the next speed depends on whether any cruising
        /// steps remain and on how the initial speed compares with the required one. _CruisingSpeed
        /// is written only on success; the counts are written even when it returns false.
        /// </summary>
        public bool SpeedAdjustParamsByTime
            (double _Length,
             double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration, Int64 _NumberTotalSteps,
             ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _CruisingSpeed,
             bool _EndPhaseIncluded = true)
        {


            double _Speed;
            Int64 _NumberStepMax = Sup(5 * _RequiredSpeed / _MaxAcceleration);
            Int64 _NumberStepAdjust1 = Sup(5 * Math.Abs(_RequiredSpeed - _InitialSpeed) / _MaxAcceleration);
            // _NumberStepAdjust1 is the count for going from v0 to the required speed. It stays
            // fixed through the loop and weights the correction for a moving start.
            _NumberStepAdjust = _NumberStepAdjust1;

            // The first pass uses a stop count based on the initial speed, assigned after the
            // speed-based count, and an adjust count based on the even-spread speed.
            Int64 _NumberStepStop1 = Sup(5 * _InitialSpeed / _MaxAcceleration);
            _Speed = _Length / _NumberTotalSteps;
            _NumberStepStop = Sup(5 * _Speed / _MaxAcceleration);
            _NumberStepAdjust = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAcceleration);
            _NumberStepStop = _NumberStepStop1;

            double _Error = 1;

            if (_EndPhaseIncluded)
            {
                // Example L=1000, N=100, v0=0, a=5, end phase: speed 10, stop 0 since v0 = 0,
                // adjust 10, cruising 100 - 20 - 0 = 80, mismatch 1000 - 0 - 100 - 800 = 100.
                _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 2 - _NumberStepStop * 3;
                _Error = _Length - _NumberStepStop * _Speed - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
            }
            else
            {
                _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;
                _Error = _Length - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
            }
            int _ErrorLoop = 0;

            while (Math.Abs(_Error) > 0.00001 && _ErrorLoop < 50)       // The loop don't execute more than 50 times
            {
                /******* Aqui se calcula el incremento de posición según varios casos ******/
                if (_NumberStepCruising > 0)
                {
                    // With cruising room: from rest, the length is spread over the adjust,
                    // cruising and (with the end phase) stop steps. From a moving start, both the
                    // length and the total step count are corrected by _NumberStepAdjust1·v0/a
                    // terms. The sign of the step correction follows whether the move speeds up or
                    // slows down. Continuing: 1000 / (10+80+0) = 11.11.
                    if (_InitialSpeed == 0)
                    {
                        if (_EndPhaseIncluded)
                            _Speed = _Length / (_NumberStepAdjust + _NumberStepCruising + _NumberStepStop);
                        else
                            _Speed = _Length / (_NumberStepAdjust + _NumberStepCruising);
                    }
                    else if (_InitialSpeed < _RequiredSpeed)
                        _Speed = (_Length - _NumberStepAdjust1 * _InitialSpeed * _InitialSpeed / _MaxAcceleration) / (_NumberTotalSteps + 2 * _NumberStepAdjust1 * _InitialSpeed / _MaxAcceleration);
                    else
                        _Speed = (_Length - _NumberStepAdjust1 * _InitialSpeed * _InitialSpeed / _MaxAcceleration) / (_NumberTotalSteps - 2 * _NumberStepAdjust1 * _InitialSpeed / _MaxAcceleration);
                }
                else //(_NumberStepCruising == 0)
                {
                    // No cruising room, meaning a zero or negative count: the length, less the
                    // adjust steps at the initial speed, is spread over the adjust and (with the
                    // end phase) stop steps.
                    if (_EndPhaseIncluded)
                        _Speed = (_Length - _NumberStepAdjust * _InitialSpeed) / (_NumberStepStop + _NumberStepAdjust);
                    else
                        _Speed = (_Length - _NumberStepAdjust * _InitialSpeed) / _NumberStepAdjust;
                }

                /****** Aquí está una parte un poco especial para el caso en que se tengan que buscar pasos de frenado insuficientes,
                sacrificandose posibilidades en la velocidad. Esto sólo se ejecutará cuando desde la función llamante no se obtengan buenos resultados, ejecutandose esta de nuevo */
                _NumberStepAdjust = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAcceleration);
                // Counts and mismatch are recomputed from the new speed as before the loop, except
                // that the stop count now follows the cruising speed instead of the initial speed.
                // Continuing: adjust 12, stop 12, cruising 100 - 24 - 36 = 40.
                _NumberStepStop = Sup(5 * _Speed / _MaxAcceleration);
                if (_EndPhaseIncluded)
                {
                    _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 2 - _NumberStepStop * 3;
                    _Error = _Length - _NumberStepStop * _Speed - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
                }
                else
                {
                    _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;
                    _Error = _Length - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
                }

                _ErrorLoop++;
            }
            // The mismatch is signed, so both a shortfall and an overrun beyond 50 fail. On either
            // failure _CruisingSpeed keeps its incoming value.
            if (Math.Abs(_Error) > 50)
                return false;
            if (_NumberStepAdjust < 0 || _NumberStepStop < 0)
                return false;
            _CruisingSpeed = _Speed;
            return true;
        }

        /// <summary>
        /// Plan with no fixed step count. If the length holds the full plan at the required speed
        /// (the same first test IsLongEnough makes), it picks the smallest step count whose even
        /// spread does not exceed the required speed, and cruises for what is left after the adjust
        /// and stop steps. Otherwise it searches for the fastest feasible peak and plans no
        /// cruising. It returns false only when the length cannot hold a stop from the initial
        /// speed.
        /// </summary>
        public bool SpeedAdjustParams
            (double _Length,
             double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration,
             ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _CruisingSpeed)
        {

            double _Speed;

            Int64 _NumberStepMax = Sup(5 * _RequiredSpeed / _MaxAcceleration);
            Int64 _NumberStepAdjust1 = Sup(5 * Math.Abs(_RequiredSpeed - _InitialSpeed) / _MaxAcceleration);

            double _Length1 = (_NumberStepMax + _NumberStepAdjust1 + 11) * _RequiredSpeed + _NumberStepAdjust1 * _InitialSpeed;
            if (_Length1 <= _Length)            // The required speed can be reached "speed adjust" 
            {
                // Example req=10, v0=0, a=5, L=400: NMax 10, adjust 10, threshold (10+10+11)·10 =
                // 310 ≤ 400. The length less the adjust steps at v0 is 400, giving ceil(400/10) =
                // 40 steps at 400/40 = 10. The stop count is ceil(10) = 10 and cruising is 40 - 10
                // - 10 = 20.
                double _Length2 = _Length - _NumberStepAdjust1 * _InitialSpeed;

                Int64 _NumberStepMax2 = Sup(_Length2 / _RequiredSpeed);
                // Rounding the count up keeps this speed at or below the required one. The stop
                // count is taken from this speed rather than from the required one.
                _Speed = _Length2 / _NumberStepMax2;
                Int64 _NumberStepStop2 = Sup(5 * _Speed / _MaxAcceleration);
                _NumberStepCruising = _NumberStepMax2 - _NumberStepStop2 - _NumberStepAdjust1;
                _NumberStepAdjust = _NumberStepAdjust1;
                _NumberStepStop = _NumberStepStop2;
                _CruisingSpeed = _Speed;
            }

            else                                // The required speed cannot be reached
            {
                // The minimum length here allows 4 extra steps at v0, one more than the Modified
                // variant's search branch. The candidate denominator below likewise adds 4 instead
                // of 3.
                _Length1 = (Sup(5 * _InitialSpeed / _MaxAcceleration) + 4) * _InitialSpeed;
                if (_Length < _Length1)         // The length is not enough longer to can move 
                    return false;
                // Same peak guess and four-pair search as in SpeedAdjustParamsByTimeModified. The
                // nested tests below are the same acceptance rules, written one per level.
                _Speed = Math.Sqrt(_InitialSpeed * _InitialSpeed / 4 + 2 * _Length * _MaxAcceleration / 5);
                _NumberStepAdjust1 = Sup(5 * (_Speed - _InitialSpeed) / _MaxAcceleration);
                Int64 _NumberStepStop1 = Sup(5 * _Speed / _MaxAcceleration);
                _Speed = 0;

                double _Aux = 2 * _MaxAcceleration / 5;
                for (Int64 _IncNumberStepAdjust = _NumberStepAdjust1 - 4; _IncNumberStepAdjust <= _NumberStepAdjust1; _IncNumberStepAdjust += 4)
                {
                    for (Int64 _IncNumberStepStop = _NumberStepStop1 - 4; _IncNumberStepStop <= _NumberStepStop1; _IncNumberStepStop += 4)
                    {
                        if (_IncNumberStepStop > 0)
                        {
                            double _SpeedMax = _InitialSpeed + _IncNumberStepAdjust * _Aux;
                            if (_IncNumberStepStop * _Aux > _SpeedMax)
                            {
                                _SpeedMax = _IncNumberStepStop * _Aux;
                            }
                            if (_SpeedMax > _RequiredSpeed)
                            {
                                _SpeedMax = _RequiredSpeed;
                            }
                            double _Speed1 = (_Length - _InitialSpeed * _IncNumberStepAdjust) / (_IncNumberStepAdjust + _IncNumberStepStop + 4);
                            double _EndSpeed = 5 * _Speed1 / _IncNumberStepStop;
                            double _AdjustIncrement = 0;


                            if (_IncNumberStepAdjust != 0)
                            {
                                _AdjustIncrement = 2 * (_Speed1 - _InitialSpeed) / _IncNumberStepAdjust;
                            }
                            else
                            {
                                _AdjustIncrement = 2 * _MaxAcceleration;
                            }

                            if ((_Speed1) >= _InitialSpeed)
                            {
                                if (_EndSpeed <= 2 * _MaxAcceleration
                                    && _Speed1 > _Speed)
                                {
                                    if (_AdjustIncrement <= 2 * _MaxAcceleration)
                                    {
                                        if (_AdjustIncrement >= _Aux)
                                        {
                                            if (_EndSpeed >= _Aux)
                                            {
                                                if (_Speed1 <= _SpeedMax)
                                                {
                                                    if (_IncNumberStepAdjust != 0
                                                        || _Speed1 == _InitialSpeed)
                                                    {
                                                        _Speed = _Speed1;
                                                        _NumberStepAdjust = _IncNumberStepAdjust;
                                                        _NumberStepStop = _IncNumberStepStop;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // With no accepted pair, the cruising speed is 0 and the adjust and stop counts
                // keep their incoming values, yet true is still returned.
                _NumberStepCruising = 0;
                _CruisingSpeed = _Speed;
            }
            return true;
        }

        /// <summary>
        /// Same plan as the overload above, except that the stop phase ends at _NextSpeed instead
        /// of at rest, so the stop counts use the gap between the speed and _NextSpeed. In the
        /// short-segment branch the peak guess depends on whether _NextSpeed is below the required
        /// speed. Here the method returns false when no candidate pair is accepted.
        /// </summary>
        public bool SpeedAdjustParams
            (double _Length,
             double _InitialSpeed, double _RequiredSpeed, double _NextSpeed, double _MaxAcceleration,
             ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double Cruising_Speed)
        {

            double _Speed;

            Int64 _NumberStepMax = Sup(5 * Math.Abs(_RequiredSpeed - _NextSpeed) / _MaxAcceleration);
            Int64 _NumberStepAdjust1 = Sup(5 * Math.Abs(_RequiredSpeed - _InitialSpeed) / _MaxAcceleration);

            // The long-enough threshold still multiplies every count by the required speed.
            // Example req=10, v0=0, next=4, a=5, L=400: stop count ceil(6) = 6, adjust 10,
            // threshold 27·10 = 270 ≤ 400. Then 40 steps at 10, stop ceil(5·6/5) = 6, cruising 40
            // - 6 - 10 = 24.
            double _Length1 = (_NumberStepMax + _NumberStepAdjust1 + 11) * _RequiredSpeed + _NumberStepAdjust1 * _InitialSpeed;
            if (_Length1 <= _Length)            // The required speed can be reached "speed adjust" 
            {
                double _Length2 = _Length - _NumberStepAdjust1 * _InitialSpeed;

                Int64 _NumberStepMax2 = Sup(_Length2 / _RequiredSpeed);
                _Speed = _Length2 / _NumberStepMax2;
                Int64 _NumberStepStop2 = Sup(5 * Math.Abs(_Speed - _NextSpeed) / _MaxAcceleration);
                _NumberStepCruising = _NumberStepMax2 - _NumberStepStop2 - _NumberStepAdjust1;
                _NumberStepAdjust = _NumberStepAdjust1;
                _NumberStepStop = _NumberStepStop2;
                Cruising_Speed = _Speed;

            }
            else                                // The required speed cannot be reached
            {
                // Too short for a stop from the initial speed, so it fails before any ref output
                // is written.
                _Length1 = (Sup(5 * _InitialSpeed / _MaxAcceleration) + 4) * _InitialSpeed;
                if (_Length < _Length1)         // The length is not enough longer to can move 
                    return false;

                // Aqui se debe suponer un arranque en rampa

                if (_NextSpeed < _RequiredSpeed)
                    _Speed = Math.Sqrt((_InitialSpeed * _InitialSpeed + _NextSpeed * _NextSpeed) / 4 + 2 * _Length * _MaxAcceleration / 5);
                else
                    _Speed = _Length - 2 * (_NextSpeed * _NextSpeed - _InitialSpeed * _InitialSpeed) * _MaxAcceleration;
                // When next is below the required speed, the peak guess above is the root of v² =
                // (v0² + next²)/4 + 2·L·a/5. Otherwise it is L - 2·(next² - v0²)·a, used as a
                // speed as it stands. The adjust count uses the signed gap to v0.
                _NumberStepAdjust1 = Sup(5 * (_Speed - _InitialSpeed) / _MaxAcceleration);
                // The stop count uses the absolute gap between the guess and the next speed.
                Int64 _NumberStepStop1 = Sup(5 * Math.Abs(_Speed - _NextSpeed) / _MaxAcceleration);

                _Speed = 0;
                double _Aux = 2 * _MaxAcceleration / 5;
                // Set when any pair is accepted. Without one the method fails, and the adjust and
                // stop counts stay as they came in.
                bool _StartRamp = false;

                for (Int64 _IncNumberStepAdjust = _NumberStepAdjust1 - 4; _IncNumberStepAdjust <= _NumberStepAdjust1; _IncNumberStepAdjust += 4)
                {
                    for (Int64 _IncNumberStepStop = _NumberStepStop1 - 4; _IncNumberStepStop <= _NumberStepStop1; _IncNumberStepStop += 4)
                    {
                        if (_IncNumberStepStop > 0)
                        {
                            double _SpeedMax = _InitialSpeed + _IncNumberStepAdjust * _Aux;
                            if (_IncNumberStepStop * _Aux > _SpeedMax)
                            {
                                _SpeedMax = _IncNumberStepStop * _Aux;
                            }
                            if (_SpeedMax > _RequiredSpeed)
                            {
                                _SpeedMax = _RequiredSpeed;
                            }
                            // The denominator adds 3 steps, as in SpeedAdjustParamsByTimeModified.
                            // The acceptance tests that follow match the other searches, in a
                            // different nesting order.
                            double _Speed1 = (_Length - _InitialSpeed * _IncNumberStepAdjust) / (_IncNumberStepAdjust + _IncNumberStepStop + 3);
                            double _EndSpeed = 5 * _Speed1 / _IncNumberStepStop;
                            double _AdjustIncrement;

                            if (_IncNumberStepAdjust != 0)
                            {
                                _AdjustIncrement = 2 * (_Speed1 - _InitialSpeed) / _IncNumberStepAdjust;
                            }
                            else
                            {
                                _AdjustIncrement = 2 * _MaxAcceleration;
                            }

                            if (((_Speed1) >= _InitialSpeed))
                            {
                                if (_AdjustIncrement <= 2 * _MaxAcceleration)
                                {
                                    if (_Speed1 > _Speed)
                                    {
                                        if (_EndSpeed <= 2 * _MaxAcceleration)
                                        {
                                            if (_EndSpeed >= _Aux)
                                            {
                                                if (_AdjustIncrement >= _Aux)
                                                {
                                                    if (_Speed1 <= _SpeedMax)
                                                    {
                                                        if (_IncNumberStepAdjust != 0
                                                            || _Speed1 == _InitialSpeed)
                                                        {
                                                            _Speed = _Speed1;
                                                            _NumberStepAdjust = _IncNumberStepAdjust;
                                                            _NumberStepStop = _IncNumberStepStop;
                                                            _StartRamp = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (!_StartRamp)
                {
                    return false;
                }
                _NumberStepCruising = 0;
                Cruising_Speed = _Speed;
            }
            return true;
        }
        /// <summary>
        /// Fixed-step-count plan whose stop phase ends at _NextSpeed. Each of up to 50 passes picks
        /// the next speed by where the current speed lies relative to the initial and next speeds,
        /// and two of the four cases solve a quadratic. The loop stops once the signed mismatch is
        /// within 0.00001. Failure comes from a quadratic with no real root or a final mismatch
        /// over 50; the counts are not checked for sign here.
        /// </summary>
        public bool SpeedAdjustParamsByTime
          (double _Length,
           double _InitialSpeed, double _RequiredSpeed, double _NextSpeed, double _MaxAcceleration, Int64 _NumberTotalSteps,
           ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _Cruising_Speed,
           Boolean _EndPhaseIncluded = true)
        {


            double _Speed = _RequiredSpeed;
            double _MaxAccelerationTmp = _MaxAcceleration;
            Int64 _NumberStepMax = Sup(5 * Math.Abs(_Speed - _NextSpeed) / _MaxAccelerationTmp);

            // _NumberStepAdjust1 is the count for going from v0 to the required speed and stays
            // fixed. It weights the correction terms in the accelerating and braking formulas.
            Int64 _NumberStepAdjust1 = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAccelerationTmp);
            double _Length1 = _Length - _NumberStepAdjust1 * _InitialSpeed;

            // Cuando está acelerando la aceleración final es la máxima
            _NumberStepCruising = Sup(_Length1 / _Speed);

            // The first pass uses the even-spread speed, and its stop count is taken from the gap
            // to _NextSpeed, assigned over the speed-based count. Example L=1000, N=100, v0=0,
            // next=4, a=5, end phase: speed 10, adjust 10, stop ceil(6) = 6.
            _Speed = _Length / _NumberTotalSteps;
            _NumberStepStop = Sup(5 * (_Speed) / _MaxAcceleration);
            _NumberStepAdjust = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAcceleration);

            Int64 _NumberStepStop1 = Sup(5 * Math.Abs(_Speed - _NextSpeed) / _MaxAcceleration);
            _NumberStepStop = _NumberStepStop1;

            double _Error = 0;
            // The stop phase is dropped only when the end phase is excluded and the speed is below
            // _NextSpeed. Every other case counts the adjust and stop blocks three times each.
            if (!_EndPhaseIncluded && _Speed < _NextSpeed)
            {
                _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;
                _Error = _Length - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
            }
            else
            {
                // Each stop step moves by speed plus next speed, and each adjust step by initial
                // plus speed. Continuing: cruising 100 - (10+6)·3 = 52, mismatch 1000 - 6·14 -
                // 10·10 - 10·52 = 296.
                _NumberStepCruising = _NumberTotalSteps - (_NumberStepAdjust + _NumberStepStop) * 3;
                _Error = _Length - _NumberStepStop * (_Speed + _NextSpeed) - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
            }
            int _ErrorLoop = 0;
            /********* Aqui se obtiene el numero de pasos de frenada y el incremento de posicion ***********/



            while (Math.Abs(_Error) > 0.00001 && _ErrorLoop < 50)       // The loop don't execute more than 50 times
            {
                /******* Aqui se calcula el incremento de posición según varios casos ******/
                if (_NumberStepCruising > 0)                            // There is space for the travelling phase
                {
                    /******** Este caso se ejecuta si la máquina está acelerando ************/
                    if (_Speed <= _NextSpeed && _Speed >= _InitialSpeed)
                    {
                        // Accelerating case, v0 ≤ speed ≤ next. The length and the step count are
                        // corrected by _NumberStepAdjust1 times the squared-speed gap and the
                        // speed gap between v0 and next, over a. In the example the speed 10
                        // exceeds next = 4, so this case is skipped.
                        _Speed = (_Length - _NumberStepAdjust1 * (_NextSpeed * _NextSpeed - _InitialSpeed * _InitialSpeed) / _MaxAcceleration) / (_NumberTotalSteps - 2 * _NumberStepAdjust1 * (_NextSpeed - _InitialSpeed) / _MaxAcceleration);
                    }
                    /********* Esta caso se ejecuta si la máquina está frenado *********/
                    else if (_Speed >= _NextSpeed && _Speed <= _InitialSpeed)
                    {
                        // Braking case, next ≤ speed ≤ v0, with the same corrections and the signs
                        // reversed. The cases are tested in order, so a speed equal to v0 or next
                        // takes the first case that matches.
                        _Speed = (_Length + _NumberStepAdjust1 * (_NextSpeed * _NextSpeed - _InitialSpeed * _InitialSpeed) / _MaxAcceleration) / (_NumberTotalSteps + 2 * _NumberStepAdjust1 * (_NextSpeed - _InitialSpeed) / _MaxAcceleration);
                    }

                    /********* Este caso se ejecutará si la inicial y final están por debajo de la máximas soportadas, con la máquina yendo hacia adelante ********/
                    else if (_Speed <= _NextSpeed && _Speed <= _InitialSpeed)
                    {
                        // Speed below both v0 and next: the speed is a root of (2/a)·s² + _Aux1·s
                        // + _Aux2 = 0. The smaller root is used unless it is negative. A negative
                        // discriminant sets CalculatorError to 0 and fails, with the counts
                        // already written and _Cruising_Speed untouched.
                        double _Aux = 2 / _MaxAcceleration;
                        double _Aux1 = _NumberTotalSteps - _Aux * (_InitialSpeed + _NextSpeed);
                        double _Aux2 = 2 * (_InitialSpeed * _InitialSpeed + _NextSpeed * _NextSpeed) / _MaxAcceleration - (_Length);
                        double _Aux3 = _Aux1 * _Aux1 - 4 * _Aux * _Aux2;
                        if (_Aux3 < 0)
                        {
                            CalculatorError = 0;
                            return false;
                        }
                        _Speed = (-_Aux1 - Math.Sqrt(_Aux3)) / (2 * _Aux);
                        if (_Speed < 0)
                        {
                            _Speed = (-_Aux1 + Math.Sqrt(_Aux3)) / (2 * _Aux);
                        }
                    }

                    /***** Este caso se ejecutará si la velocidad final y la inicial están por encima de las máximas soportadas, con la máquina yendo hacia atras ********/
                    else if (_Speed >= _NextSpeed && _Speed >= _InitialSpeed)
                    {
                        // Speed above both: the same quadratic, with the step and length terms of
                        // _Aux1 and _Aux2 sign-flipped. Continuing: _Aux = 0.4, _Aux1 = -(100 +
                        // 0.4·4) = -101.6, _Aux2 = 2·16/5 + 1000 = 1006.4. The discriminant is
                        // 10322.56 - 1610.24 = 8712.32, and the smaller root is (101.6 -
                        // 93.34)/0.8 ≈ 10.33.
                        double _Aux = 2 / _MaxAcceleration;
                        double _Aux1 = -(_NumberTotalSteps + _Aux * (_InitialSpeed + _NextSpeed));
                        double _Aux2 = 2 * (_InitialSpeed * _InitialSpeed + _NextSpeed * _NextSpeed) / _MaxAcceleration + (_Length);
                        double _Aux3 = _Aux1 * _Aux1 - 4 * _Aux * _Aux2;

                        if (_Aux3 < 0)
                        {
                            CalculatorError = 0;
                            return false;
                        }
                        _Speed = (-_Aux1 - Math.Sqrt(_Aux3)) / (2 * _Aux);
                        if (_Speed < 0)
                        {
                            _Speed = (-_Aux1 + Math.Sqrt(_Aux3)) / (2 * _Aux);
                        }
                    }
                }
                else                                                //(_NumberStepCruising == 0)
                {
                    // No cruising room: the length is reduced by the adjust steps at v0 and, when
                    // the stop phase counts, by the stop steps at next. It is then spread over the
                    // adjust steps, plus the stop steps when they count.
                    if (!_EndPhaseIncluded && _Speed < _NextSpeed)
                        _Speed = (_Length - _NumberStepAdjust * _InitialSpeed) / _NumberStepAdjust;
                    else
                        _Speed = (_Length - _NumberStepStop * _NextSpeed - _NumberStepAdjust * _InitialSpeed) / (_NumberStepStop + _NumberStepAdjust);
                }

                /****** Aquí está una parte un poco especial para el caso en que se tengan que buscar pasos de frenado insuficientes,
                sacrificandose posibilidades en la velocidad. Esto sólo se ejecutará cuando desde la función llamante no se obtengan buenos resultados, ejecutandose esta de nuevo ******/
                _NumberStepAdjust = Sup(5 * Math.Abs(_Speed - _InitialSpeed) / _MaxAcceleration);
                // Counts and mismatch are recomputed from the new speed, with the same end-phase
                // rule as before the loop. Continuing: a speed of 10.33 gives adjust ceil(10.33) =
                // 11 and stop ceil(6.33) = 7.
                _NumberStepStop = Sup(5 * Math.Abs(_Speed - _NextSpeed) / _MaxAcceleration);

                if (!_EndPhaseIncluded && _Speed < _NextSpeed)
                {
                    _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3;
                    _Error = _Length - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
                }
                else
                {
                    _NumberStepCruising = _NumberTotalSteps - _NumberStepAdjust * 3 - _NumberStepStop * 3;
                    _Error = _Length - _NumberStepStop * (_Speed + _NextSpeed) - _NumberStepAdjust * (_InitialSpeed + _Speed) - _Speed * _NumberStepCruising;
                }

                _ErrorLoop++;
            }

            // Only the mismatch is checked, so negative counts pass. _Cruising_Speed is written
            // only when true is returned.
            if (Math.Abs(_Error) > 50)
            {
                return false;
            }

            _Cruising_Speed = _Speed;
            return true;
        }

        /// <summary>
        /// Sets the adjust count and end speed for handing over to the next segment's speed. If the
        /// next speed is higher, the speed is kept and the adjust count equals the stop count.
        /// Otherwise, the length the stop covers at cruising speed is split into adjust steps that
        /// each move by cruising plus end speed, and the end speed is solved back from the rounded
        /// count.
        /// </summary>
        public void AdjustNextParams
           (double _CruisingSpeed,
            double _NextRequiredSpeed, double _MaxAcceleration, Int64 _NumberStepStop,
            ref Int64 _NumberStepAdjust, ref double _EndSpeed)
        {
            if (_NextRequiredSpeed > _CruisingSpeed)
            {
                _EndSpeed = _CruisingSpeed;
                _NumberStepAdjust = _NumberStepStop;
            }
            else
            {
                // Example cruising 10, next 4, stop 10: length 100, ceil(100/14) = 8 steps, end
                // speed 100/8 - 10 = 2.5. Equal speeds also land here: 10 and 10 with 10 stop
                // steps give 5 steps and an end speed of 10.
                double _Length1 = _CruisingSpeed * _NumberStepStop;
                Int64 _NumberStepAdjust1 = Sup(_Length1 / (_CruisingSpeed + _NextRequiredSpeed));

                _NumberStepAdjust = _NumberStepAdjust1;
                // This is close to _NextRequiredSpeed, adjusted so the rounded step count covers
                // the stop length.
                _EndSpeed = _Length1 / _NumberStepAdjust1 - _CruisingSpeed;
            }
        }

        /// <summary>
        /// Samples a speed change from _InitialSpeed to _FinalSpeed, spread over
        /// 2·_NumberStepAdjust steps, at step _NumberStep, and returns position, speed and
        /// acceleration through ref. The end and the midpoint have their own branches. Every other
        /// step uses polynomials in t = (step - adjust)/adjust, which runs from -1 at step 0 to 1
        /// at the end.
        /// </summary>
        public void CalculateSpeedAdjustTrajectory
           (double _InitialSpeed, double _FinalSpeed,
            Int64 _NumberStepAdjust, Int64 _NumberStep,
            ref double _Position, ref double _Speed, ref double _Acceleration)
        {
            // A zero adjust count with step 0 lands here, since 0 == 2·0, so that case never
            // reaches the general branch's division by the adjust count. Example 0 to 10 with
            // adjust 5 at step 10: speed 10, position 50, acceleration 0.
            if (_NumberStep == 2 * _NumberStepAdjust)
            {
                _Speed = _FinalSpeed;
                _Position = _NumberStepAdjust * (_FinalSpeed + _InitialSpeed);
                _Acceleration = 0;
            }
            else if (_NumberStep == _NumberStepAdjust)
            {
                // Midpoint: average speed and the peak acceleration 5·Δv/adjust. Example 0 to 10
                // with adjust 5 at step 5: speed 5, position 5·60/20 = 15, acceleration 10.
                _Speed = (_FinalSpeed + _InitialSpeed) / 2;
                _Position = _NumberStepAdjust * ((6 * _FinalSpeed + 14 * _InitialSpeed) / 20);
                _Acceleration = 5 * (_FinalSpeed - _InitialSpeed) / _NumberStepAdjust;
            }
            else
            {
                double _Slope = ((double)(_NumberStep - _NumberStepAdjust)) / (_NumberStepAdjust);
                double _Slope2 = _Slope * _Slope;
                // Speed polynomial: at t = -1 the bracket is (v0 - vf)·(-1)·(-8)/8 = v0 - vf, so
                // the speed is v0. At t = 1 the bracket is vf - v0 and the speed is vf, and at t =
                // 0 it is the average, matching the midpoint branch.
                _Speed = 0.5 * ((_InitialSpeed - _FinalSpeed) * _Slope * (_Slope2 * 10 - 15 - 3 * _Slope2 * _Slope2) / 8 + _InitialSpeed + _FinalSpeed);
                // The acceleration is zero at both ends and 5·(vf - v0)/adjust at t = 0, the value
                // the midpoint branch returns.
                _Acceleration = 5 * (_InitialSpeed - _FinalSpeed) * (_Slope2 - 1) / _NumberStepAdjust;

                // Scaling by 5 turns the position terms into (v0 + vf)·5t and (v0 - vf)·(25t⁴ -
                // 15t²). These are added to the midpoint base (6·vf + 14·v0)/20, and the sum is
                // multiplied by the adjust count.
                _Slope *= 5;
                _Slope2 *= 5;
                _Position = _NumberStepAdjust * ((6 * _FinalSpeed + 14 * _InitialSpeed) / 20 + (_InitialSpeed + _FinalSpeed) * _Slope
                          + (_InitialSpeed - _FinalSpeed) * (_Slope2 * _Slope2 - 3 * _Slope2));
            }
        }

        /// <summary>
        /// Stopping distance, taken as the stop step count ceil(5·v/a) times the current speed. It
        /// uses the same count as StopPhaseParameters; for example v=10, a=4 gives 13·10 = 130.
        /// </summary>
        public double GetStopDist(double _ActSpeed, double _MaxAcceleration)
        {
            Int64 _Ceiling;
            _Ceiling = Sup(5 * _ActSpeed / _MaxAcceleration);
            return (_Ceiling * _ActSpeed);
        }

        /// <summary>
        /// Finds an arc center from the radius and the end point's distance from the origin, taken
        /// as the chord, in the plane the movement type selects, and writes it to the ref outputs.
        /// A type with the SSL_ARC_PLANE_RATIO bit fails with no error code. A zero radius fails
        /// with SSL_ARC_INVALID_RADIUS, and an end point beyond the diameter by more than a small
        /// tolerance fails with SSL_ARC_INVALID_DATA.
        /// </summary>
        public bool GetSegCenter
            (UInt64 _MovementType, double _Radius, double _EndPointX, double _EndPointY, ref double _CenterX, ref double _CenterY)
        {
            CalculatorError = SSL_NO_ERROR;
            // Only the plane bits are kept, so the plane comparisons at the end see the plane
            // alone.
            _MovementType &= SSL_ARC_PLANE_MASK;
            _CenterX = 0;
            _CenterY = 0;
            if ((_MovementType & SSL_ARC_PLANE_RATIO) != 0)     // Radius is a function
                return false;

            // Only a zero radius is rejected here; the sign of the radius is not tested.
            if (_Radius == 0)
            {
                CalculatorError = SSL_ARC_INVALID_RADIUS;
                return false;
            }

            Complex _Point = new Complex(_EndPointX, _EndPointY);
            double _EndPointLength = CalcComplexAbsolute(_Point);
            // For chord d and radius r, 0.5·sqrt(4r² - d²) is the distance from the chord midpoint
            // to the center. Math.Max keeps that square root real even before the range check
            // below.
            Complex _EndPoint2 = CalcComplexSub(CalcComplexSub(_Point, CalcComplexScale(_EndPointLength, 0.5)),
                                    new Complex(0, 0.5 * Math.Sqrt(Math.Max(0, 4 * _Radius * _Radius - _EndPointLength * _EndPointLength))));

            double _Sen;
            // A chord longer than the diameter by a little, with 4r² - d² above -0.01, is treated
            // as exactly a diameter; anything more fails. Example r=1, d=2.001: 4 - 4.004 =
            // -0.004, which is clamped to 0.
            double _SenTmp = 4 * _Radius * _Radius - _EndPointLength * _EndPointLength;
            if (_SenTmp < 0)
            {
                if (_SenTmp > -0.01)
                    _SenTmp = 0;
                else
                {
                    CalculatorError = SSL_ARC_INVALID_DATA;
                    return false;
                }
            }
            _Sen = Math.Sqrt(_SenTmp);

            Complex _Point1 = CalcComplexSub(_Point, new Complex(0, 0.5 * _Sen));

            Complex _AuxCenter = CalcComplexAdd(_EndPoint2, CalcComplexScale(_Sen, -0.5));
            Complex _Center = CalcComplexScale(
                                CalcComplexSub(CalcComplexScale(_AuxCenter, _Point1.Real),
                                CalcComplexScale(_AuxCenter, _Point1.Imaginary)),
                            (1 / _Sen));

            // XY and U planes swap the real and imaginary parts. Every other plane both swaps and
            // negates them, which mirrors the center through the origin relative to the swapped
            // result.
            if (_MovementType == SSL_ARC_XY_PLANE || _MovementType == SSL_ARC_U_PLANE)
                _Center = new Complex(_Center.Imaginary, _Center.Real);
            else
                _Center = new Complex(-_Center.Imaginary, -_Center.Real);

            _CenterX = _Center.Real;
            _CenterY = _Center.Imaginary;

            return true;
        }

        /// <summary>
        /// Returns the arc length of a segment and writes its length in the plane to the ref
        /// output, for types that carry the SSL_ARC_PLANE_RATIO bit. Without that bit the result is
        /// 0, with SSL_ARC_INVALID_DATA. In the UV plane the length is the straight distance to the
        /// end point; elsewhere it is the radius times an angle taken from the chord. A nonzero Z
        /// turns it into the length of a helix over that planar length.
        /// </summary>
        public double GetSegCurvLen
            (ulong _MovementType, double _Radius, double _EndPointX, double _EndPointY, double _EndPointZ, ref double _LengthComplexPlane)
        {
            CalculatorError = SSL_NO_ERROR;
            _MovementType &= SSL_ARC_PLANE_MASK;
            _LengthComplexPlane = 0;

            if ((_MovementType & SSL_ARC_PLANE_RATIO) == 0)
            {
                CalculatorError = SSL_ARC_INVALID_DATA;
                return 0;
            }

            double _Length;
            if ((_MovementType & SSL_ARC_PLANE_MASK) == SSL_ARC_UV_PLANE)
            {
                _Length = Math.Sqrt(_EndPointX * _EndPointX + _EndPointY * _EndPointY);
            }
            else
            {
                if (_Radius < 0)
                {
                    CalculatorError = SSL_ARC_INVALID_RADIUS;
                    return 0;
                }
                else
                {
                    double _EndPointLength = Math.Sqrt(_EndPointX * _EndPointX + _EndPointY * _EndPointY);
                    // A negative 2r - d means the chord exceeds the diameter. Within 0.01 the
                    // radius grows by 0.01, so d/(2r) stays at most 1 and Math.Asin returns a
                    // number rather than NaN.
                    double _CenterPointLength = _Radius * 2 - _EndPointLength;
                    if (_CenterPointLength < 0)
                    {
                        // Add a slight turbulence to the circunfernece radius to compensate 
                        // the approimation error that appears in the conversion Rad/Deg:
                        // In order to avoid false alarms, modify erroneous data, when 
                        // the difference are equal or less than 0.01 µm.
                        if (_CenterPointLength > -0.01)
                            _Radius += 0.01;
                        else
                        {
                            CalculatorError = SSL_ARC_INVALID_RADIUS;
                            return 0;
                        }
                    }

                    // With s = |asin(d/2r)| the angle is π - 2s, and clockwise types use 2π minus
                    // that. Example r=2, d=2: s = π/6 and the angle is 2π/3, giving length 4π/3 ≈
                    // 4.19. Clockwise, the angle is 4π/3 and the length ≈ 8.38.
                    double _X = Math.Abs(Math.Asin(_EndPointLength / (2 * _Radius)));
                    _X = Math.PI - 2 * _X;
                    if ((_MovementType & SSL_ARC_CLOCKWISE) == SSL_ARC_CLOCKWISE)
                        _X = 2 * Math.PI - _X;
                    _Length = _Radius * _X;
                }
            }

            // The planar length is saved before Z is added. Continuing with Z = 3: sqrt(4.19² + 9)
            // ≈ 5.15.
            _LengthComplexPlane = _Length;
            if (Math.Abs(_EndPointZ) > 0)
                _Length = Math.Sqrt(_Length * _Length + _EndPointZ * _EndPointZ);

            return _Length;
        }



    }
}
