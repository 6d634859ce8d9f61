/*
 * Collects what a trajectory computation produces: interpolated positions, a second list of
 * interpolated positions kept under the threading name, and the errors and warnings raised as
 * InterpolatorException. The typed lists are exposed directly so they can be appended to. The
 * ITrajectoryComputerResult view shows the errors and warnings as lists of the base
 * ISOAnalyzerException type.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result
{
    public class TrajectoryComputerResult : ITrajectoryComputerResult
    {
        /// <summary>
        /// Posiciones interpoladas
        /// </summary>
        private List<InterpolatedPosition> _InterpolatedPositions;

        /// <summary>
        /// Posiciones interpoladas
        /// </summary>
        private List<InterpolatedPosition> _ThreadingInterpolatedPositions;
        
        /// <summary>
        /// Errores que se han producido
        /// </summary>
        private List<InterpolatorException> _Errors;

        /// <summary>
        /// Advertencias que se han producido
        /// </summary>
        private List<InterpolatorException> _Warnings;

        /// <summary>
        /// All four lists start empty rather than null, so callers can add to them or enumerate
        /// them at once. A setter can still replace any of them with null.
        /// </summary>
        public TrajectoryComputerResult()
        {
            this.InterpolatedPositions = new List<InterpolatedPosition>();
            this.Errors = new List<InterpolatorException>();
            this.Warnings = new List<InterpolatorException>();
            this.ThreadingInterpolatedPositions = new List<InterpolatedPosition>();
        }
        
        public List<InterpolatedPosition> InterpolatedPositions
        {
            get
            {
                return this._InterpolatedPositions;
            }
            set
            {
                this._InterpolatedPositions = value;
            }
        }

        /// <summary>
        /// This list is kept separate from InterpolatedPositions. Nothing in this class merges the
        /// two or keeps them in step.
        /// </summary>
        public List<InterpolatedPosition> ThreadingInterpolatedPositions
        {
            get
            {
                return this._ThreadingInterpolatedPositions;
            }
            set
            {
                this._ThreadingInterpolatedPositions = value;
            }
        }

        public List<InterpolatorException> Errors
        {
            get
            {
                return this._Errors;
            }
            set
            {
                this._Errors = value;
            }
        }

        /// <summary>
        /// The getter builds a new list on every call, so adding to the returned list does not
        /// change Errors. New errors must go through the typed property. OfType also drops any null
        /// entries.
        /// </summary>
        List<ISOAnalyzerException> ITrajectoryComputerResult.Errors 
        {
            get
            {
                return this.Errors.OfType<ISOAnalyzerException>().ToList();
            }
            // Only InterpolatorException instances are kept. For example, a list of three where
            // one item is a plain ISOAnalyzerException is stored as a list of two. A null value
            // makes OfType throw ArgumentNullException.
            set
            {
                var _CastedValue = new List<InterpolatorException>();
                foreach (var _Error in value.OfType<InterpolatorException>()) 
                {
                    _CastedValue.Add(_Error);
                }
                this.Errors = _CastedValue;
            }
        }

        public List<InterpolatorException> Warnings
        {
            get
            {
                return this._Warnings;
            }
            set
            {
                this._Warnings = value;
            }
        }

        /// <summary>
        /// This applies the same conversion as the interface Errors property, here to the warnings
        /// list: the getter returns a copy, and the setter drops items that are not
        /// InterpolatorException.
        /// </summary>
        List<ISOAnalyzerException> ITrajectoryComputerResult.Warnings
        {
            get
            {
                return this.Warnings.OfType<ISOAnalyzerException>().ToList();
            }
            set
            {
                var _CastedValue = new List<InterpolatorException>();
                foreach (var _Error in value.OfType<InterpolatorException>()) 
                {
                    _CastedValue.Add(_Error);
                }
                this.Warnings = _CastedValue;
            }
        }
    }
}
