/*
 * Holds the state an interpolation step starts from: the acceleration, speed and position before
 * it, the direction of the velocity vector, the curvilinear acceleration it applies, and the
 * movement it belongs to. The constructor fills every field through the public setters. Each
 * property only reads or writes its backing field, with no check or conversion, so a result can be
 * changed freely after it is built.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result
{
    public class InterpolationResult
    {
        /// <summary>
        /// Aceleración previa a la ejecución de la interpolación
        /// </summary>
        private Double _PreviousAcceleration;

        /// <summary>
        /// Velocidad previa a la ejecución de la interpolación
        /// </summary>
        private Double _PreviousSpeed;

        /// <summary>
        /// Dirección del vector velocidad actual
        /// </summary>
        private Vector _Direction;

        /// <summary>
        /// Posición previa a la ejecución de la interpolación
        /// </summary>
        private Vector _PreviousPosition;

        /// <summary>
        /// Aceleración de la interpolación
        /// </summary>
        private Double _CurvilinearAcceleration;

        /// <summary>
        /// Posicionamiento al que corresponde la interpopación
        /// </summary>
        private Movement _Movement;

        /// <summary>
        /// The parameters have the same names as the private fields and shadow them. Inside the
        /// body, each unqualified name on the right is therefore the argument. No argument is
        /// checked, so null vectors or a null movement are stored as given.
        /// </summary>
        public InterpolationResult(
            Double _PreviousAcceleration,
            Double _PreviousSpeed,
            Vector _Direction,
            Vector _PreviousPosition,
            Double _CurvilinearAcceleration,
            Movement _Movement
        )
        {
            this.PreviousAcceleration = _PreviousAcceleration;
            this.PreviousSpeed = _PreviousSpeed;
            this.Direction = _Direction;
            this.PreviousPosition = _PreviousPosition;
            this.CurvilinearAcceleration = _CurvilinearAcceleration;
            this.Movement = _Movement;
        }

        /// <summary>
        /// This is the value before the interpolation runs. It is kept apart from
        /// CurvilinearAcceleration, which is the acceleration the interpolation itself uses.
        /// </summary>
        public Double PreviousAcceleration
        {
            get
            {
                return this._PreviousAcceleration;
            }
            set
            {
                this._PreviousAcceleration = value;
            }
        }

        public Double PreviousSpeed
        {
            get
            {
                return this._PreviousSpeed;
            }
            set
            {
                this._PreviousSpeed = value;
            }
        }

        /// <summary>
        /// This is only the direction of the current velocity. The speed is held separately in
        /// PreviousSpeed, so the velocity is built from both values.
        /// </summary>
        public Vector Direction
        {
            get
            {
                return this._Direction;
            }
            set
            {
                this._Direction = value;
            }
        }

        public Vector PreviousPosition
        {
            get
            {
                return this._PreviousPosition;
            }
            set
            {
                this._PreviousPosition = value;
            }
        }

        /// <summary>
        /// This value is stored exactly as passed to the constructor or setter. Nothing here
        /// derives it from the previous acceleration or speed.
        /// </summary>
        public Double CurvilinearAcceleration
        {
            get
            {
                return this._CurvilinearAcceleration;
            }
            set
            {
                this._CurvilinearAcceleration = value;
            }
        }

        /// <summary>
        /// This links the result back to the positioning it was computed for. It may be null if the
        /// caller passed null.
        /// </summary>
        public Movement Movement
        {
            get
            {
                return this._Movement;
            }
            set
            {
                this._Movement = value;
            }
        }
    }
}
