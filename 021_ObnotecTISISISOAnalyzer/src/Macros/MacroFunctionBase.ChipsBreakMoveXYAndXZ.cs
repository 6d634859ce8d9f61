using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Clase que actúa como base para las macro funciones.
    /// </summary>
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Hace un movimiento XY con rotura de viruta.
        /// </summary>
        /// <param name="_Feed">Avance a aplicar durante el movimiento.</param>
        /// <param name="_Increment">Distancia de cada incremento.</param>
        /// <param name="_Dwell">Tiempo de permanencia tras cada retroceso.</param>
        /// <param name="_Retract">Distancia de retroceso de cada incremento.</param>
        /// <param name="_StartPositionX">Coordenada X origen.</param>
        /// <param name="_FinalPositionX">Coordenada X destino.</param>
        /// <param name="_StartPositionY">Coordenada Y origen.</param>
        /// <param name="_FinalPositionY">Coordenada Y destino.</param>
        /// <param name="_PercentFastReapproach">Porcentaje del retroceso que se recupera en rápido</param>
        public void ChipsBreakMoveXY(double _Feed, double _Increment, double _Dwell, double _Retract,
            double _StartPositionX, double _FinalPositionX, double _StartPositionY,
            double _FinalPositionY, double _PercentFastReapproach = 80)
        {
            int i = 0;

            double diffX = Differential(_StartPositionX, _FinalPositionX),
                diffY = Differential(_StartPositionY, _FinalPositionY);

            int signumX = Signum(_StartPositionX, _FinalPositionX),
                signumY = Signum(_StartPositionY, _FinalPositionY);
            // The number of whole increments along the straight-line distance, rounded down, less
            // the one cut before the loop. The remainder is cut by the final absolute move. With
            // distance 10.5 and increment 2, this gives 4.
            int numIncrements = (int) Math.Floor(Math.Abs(Math.Sqrt(diffX * diffX + diffY * diffY)) / _Increment) - 1;

            double angle = Math.Atan(Math.Abs(diffY) / Math.Abs(diffX));
            double incX = Math.Cos(angle) * _Increment,
                incY = Math.Sin(angle) * _Increment;
            double rtX = Math.Cos(angle) * _Retract,
                rtY = Math.Sin(angle) * _Retract;
            // This is the share of the retract recovered in rapid, stopping short of the cut face.
            // With retract 1 and the default 80, the rapid return is 0.8 and the last 0.2 is left
            // for the feed move.
            double fstRtrMvX = rtX / 100 * _PercentFastReapproach,
                fstRtrMvY = rtY / 100 * _PercentFastReapproach;

            // The compensation and operation state set here is restored by the last two calls of
            // the method.
            OperationResetSet();
            CompensationOff();
            // The first increment is cut before the loop, so the loop always starts from a
            // retracted position. All moves except the last are relative offsets, so they must run
            // in this order.
            LinearInterpolation(null, null, null, null, null, null, incX * signumX, incY * signumY, null, null, null,
                _Feed, null, null, null);
            // Back off against the direction of travel by the full retract so the chip breaks,
            // then dwell.
            RapidPositioning(null, null, null, null, null, null, rtX * (signumX * -1), rtY * (signumY * -1), null,
                null, null, null, null, null);
            Dwell(_Dwell);

            // Each pass repeats the cycle: rapid reapproach, feed, retract, dwell. When
            // numIncrements is zero, only the first cut and the final move are emitted.
            for (;
                i < numIncrements;
                i += 1)
            {
                // Rapid back toward the work, in the direction of travel, by only the fast share
                // of the retract.
                RapidPositioning(null, null, null, null, null, null, fstRtrMvX * signumX, fstRtrMvY * signumY, null,
                    null, null, null, null, null);
                // The feed move covers the part of the retract not recovered in rapid plus one new
                // increment, so each pass nets one increment of progress along the path. With
                // retract 1 and 80 percent, 0.2 is fed back before the 1.0 increment is cut.
                LinearInterpolation(null, null, null, null, null, null, (incX + (rtX - fstRtrMvX)) * signumX,
                    (incY + (rtY - fstRtrMvY)) * signumY, null, null, null, _Feed, null, null, null);
                RapidPositioning(null, null, null, null, null, null, rtX * (signumX * -1), rtY * (signumY * -1), null,
                    null, null, null, null, null);
                Dwell(_Dwell);
            }

            RapidPositioning(null, null, null, null, null, null, fstRtrMvX * signumX, fstRtrMvY * signumY, null,
                null, null, null, null, null);
            // Finish with an absolute feed move to the target point. This move absorbs whatever
            // distance the increments did not cover.
            LinearInterpolation(_FinalPositionX, _FinalPositionY, null, null, null, null, null, null, null, null, null,
                _Feed, null, null, null);
            CompensationCancel();
            OperationReset();
        }

        /// <summary>
        /// Hace un movimiento XZ con rotura de viruta.
        /// </summary>
        /// <param name="_Feed">Avance a aplicar durante el movimiento.</param>
        /// <param name="_Increment">Distancia de cada incremento.</param>
        /// <param name="_Dwell">Tiempo de permanencia tras cada retroceso.</param>
        /// <param name="_Retract">Distancia de retroceso de cada incremento.</param>
        /// <param name="_StartPositionX">Coordenada X origen.</param>
        /// <param name="_FinalPositionX">Coordenada X destino.</param>
        /// <param name="_StartPositionZ">Coordenada Z origen.</param>
        /// <param name="_FinalPositionZ">Coordenada Z destino.</param>
        /// <param name="_PercentFastReapproach">Porcentaje del retroceso que se recupera en rápido</param>
        public void ChipsBreakMoveXZ(double _Feed, double _Increment, double _Dwell, double _Retract,
            double _StartPositionX, double _FinalPositionX, double _StartPositionZ,
            double _FinalPositionZ, double _PercentFastReapproach = 80)
        {
            int i = 0;

            double diffX = Differential(_StartPositionX, _FinalPositionX),
                diffZ = Differential(_StartPositionZ, _FinalPositionZ);

            int signumX = Signum(_StartPositionX, _FinalPositionX),
                signumZ = Signum(_StartPositionZ, _FinalPositionZ);
            int numIncrements = (int) Math.Floor(Math.Abs(Math.Sqrt(diffX * diffX + diffZ * diffZ)) / _Increment) - 1;

            double angle = Math.Atan(Math.Abs(diffZ) / Math.Abs(diffX));
            double incX = Math.Cos(angle) * _Increment,
                incZ = Math.Sin(angle) * _Increment;
            double rtX = Math.Cos(angle) * _Retract,
                rtZ = Math.Sin(angle) * _Retract;
            // Same split as in the XY move: the fast share of the retract on each axis.
            double fstRtrMvX = rtX / 100 * _PercentFastReapproach,
                fstRtrMvZ = rtZ / 100 * _PercentFastReapproach;

            OperationResetSet();
            CompensationOff();
            LinearInterpolation(null, null, null, null, null, null, incX * signumX, null, incZ * signumZ, null, null,
                _Feed, null, null, null);
            RapidPositioning(null, null, null, null, null, null, rtX * (signumX * -1), null, rtZ * (signumZ * -1),
                null, null, null, null, null);
            Dwell(_Dwell);

            for (;
                i < numIncrements;
                i += 1)
            {
                RapidPositioning(null, null, null, null, null, null, fstRtrMvX * signumX, null, fstRtrMvZ * signumZ,
                    null, null, null, null, null);
                // Same net progress of one increment per pass as in the XY move.
                LinearInterpolation(null, null, null, null, null, null, (incX + (rtX - fstRtrMvX)) * signumX, null,
                    (incZ + (rtZ - fstRtrMvZ)) * signumZ, null, null, _Feed, null, null, null);
                RapidPositioning(null, null, null, null, null, null, rtX * (signumX * -1), null, rtZ * (signumZ * -1),
                    null, null, null, null, null);
                Dwell(_Dwell);
            }

            RapidPositioning(null, null, null, null, null, null, fstRtrMvX * signumX, null, fstRtrMvZ * signumZ,
                null, null, null, null, null);
            // Y is left null because this move works only in X and Z.
            LinearInterpolation(_FinalPositionX, null, _FinalPositionZ, null, null, null, null, null, null, null, null,
                _Feed, null, null, null);
            CompensationCancel();
            OperationReset();
        }
    }
}
