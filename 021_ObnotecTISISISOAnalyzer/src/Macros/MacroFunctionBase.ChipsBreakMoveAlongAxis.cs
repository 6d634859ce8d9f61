using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Cuts along X in steps of the increment. After each step it retracts, then dwells.
        /// </summary>
        public void ChipsBreakMoveX(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionX, double _FinalPositionX, double _PercentFastReapproach = 80)
        {
            int i = 0;
            double TotalLength = this.Distance(_StartPositionX, _FinalPositionX);
            // The sign makes every incremental move point from the start toward the final
            // position, so one step sequence serves both directions.
            int Sign = this.Sign(_StartPositionX, _FinalPositionX);
            // This is the number of loop passes after the first cut, rounded down so no pass goes
            // past the final position. For example, length 7 with increment 2 gives 2 passes.
            int NumberOfRetractions = (int)Math.Floor(Math.Abs(TotalLength) / _Increment) - 1;
            // This is the share of the retract that is re-approached at rapid speed. For example,
            // retract 1.0 at 80 percent gives 0.8, which leaves 0.2 of clearance to feed through
            // before reaching the previous depth.
            double RetractPoint = _Retract / 100 * _PercentFastReapproach;
            /* Cancel mirror image - 14/11/16 */
            this.CancelMirrorImageZ();
            this.CancelMirrorImageX();
            /* Cancel mirror image - 14/11/16 */

            //Do first cut-
            this.G01(U: _Increment * Sign, F: _Feed);
            this.Move(U: -_Retract * (Sign));

            //Deal with dwell time-
            this.Dwell(_Dwell);

            while (i < NumberOfRetractions)
            {
                // The rapid stops short of the previous depth by the retract minus the retract
                // point, so the tool never rapids into uncut material.
                this.Move(U: RetractPoint * Sign);
                // Feeds the increment plus the part of the retract that the rapid did not cover,
                // so each step ends one increment deeper than the last. With retract 1 and 80
                // percent, this is increment + 0.2.
                this.G01(U: (_Increment + (_Retract - RetractPoint)) * Sign, F: _Feed);
                this.Move(U: -_Retract * (Sign));
                //Deal with dwell time-
                this.Dwell(_Dwell);

                i += 1;
            }

            //Last approach and go to final point-
            this.Move(U: RetractPoint * Sign);

            this.G03();
            // This is an absolute feed to the final position, so it ends there whatever distance
            // the incremental steps left over.
            this.G01(X: _FinalPositionX, F: _Feed);
            this.G40();
            // This is paired with the mirror-image cancels at the start, and it runs after the
            // last move.
            this.RestoreMirrorImage();
        }


        /// <summary>
        /// Cuts along Y with the same step, retract and dwell sequence as the X cycle.
        /// </summary>
        public void ChipsBreakMoveY(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionY, double _FinalPositionY, double _PercentFastReapproach = 80)
        {
            int i = 0;
            double TotalLength = this.Distance(_StartPositionY, _FinalPositionY);
            int Sign = this.Sign(_StartPositionY, _FinalPositionY);
            int NumberOfRetractions = (int)Math.Floor(Math.Abs(TotalLength) / _Increment) - 1;
            double RetractPoint = _Retract / 100 * _PercentFastReapproach;

            /* Cancel mirror image - 14/11/16 */
            this.CancelMirrorImageZ();
            this.CancelMirrorImageX();
            /* Cancel mirror image - 14/11/16 */

            //Do first cut-
            this.G01(V: _Increment * Sign, F: _Feed);
            this.Move(V: -_Retract * (Sign));

            //Deal with dwell time-
            this.Dwell(_Dwell);

            while (i < NumberOfRetractions)
            {
                this.Move(V: RetractPoint * Sign);
                this.G01(V: (_Increment + (_Retract - RetractPoint)) * Sign, F: _Feed);
                this.Move(V: -_Retract * (Sign));
                //Deal with dwell time-
                this.Dwell(_Dwell);

                i += 1;
            }

            //Last approach and go to final point-
            this.Move(V: RetractPoint * Sign);

            this.G03();
            this.G01(Y: _FinalPositionY, F: _Feed);
            this.G40();
            this.RestoreMirrorImage();
        }

        /// <summary>
        /// Cuts along Z with the same step, retract and dwell sequence as the X cycle.
        /// </summary>
        public void ChipsBreakMoveZ(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionZ, double _FinalPositionZ, double _PercentFastReapproach = 80)
        {
            int i = 0;
            double TotalLength = this.Distance(_StartPositionZ, _FinalPositionZ);
            int Sign = this.Sign(_StartPositionZ, _FinalPositionZ);
            int NumberOfRetractions = (int)Math.Floor(Math.Abs(TotalLength) / _Increment) - 1;
            double RetractPoint = _Retract / 100 * _PercentFastReapproach;
            /* Cancel mirror image - 14/11/16 */
            this.CancelMirrorImageZ();
            this.CancelMirrorImageX();
            /* Cancel mirror image - 14/11/16 */

            //Do first cut-
            this.G01(W: _Increment * Sign, F: _Feed);
            this.Move(W: -_Retract * (Sign));

            //Deal with dwell time-
            this.Dwell(_Dwell);

            while (i < NumberOfRetractions)
            {
                this.Move(W: RetractPoint * Sign);
                this.G01(W: (_Increment + (_Retract - RetractPoint)) * Sign, F: _Feed);
                this.Move(W: -_Retract * (Sign));
                //Deal with dwell time-
                this.Dwell(_Dwell);

                i += 1;
            }

            //Last approach and go to final point-
            this.Move(W: RetractPoint * Sign);

            this.G03();
            this.G01(Z: _FinalPositionZ, F: _Feed);
            this.G40();
            this.RestoreMirrorImage();
        }
    }
}
