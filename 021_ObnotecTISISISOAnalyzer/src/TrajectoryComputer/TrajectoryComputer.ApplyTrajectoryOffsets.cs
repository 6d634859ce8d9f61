using System;
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Clase para calcular la tayectoria de la herramienta
    /// </summary>
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Calcular la trayectoria de la herramienta desplazando los segmentos de los movimientos.
        /// </summary>
        /// <param name="movements">Movimientos a calcular</param>
        /// <param name="previousMovements">Movimientos anteriores, para poder tener en cuenta el origen</param>
        /// <param name="takeOnlyFirstFillMovement">Indica si se toma como referencia el primer movimiento que cumpla la condición</param>
        private void ApplyTrajectoryOffsets(List<Movement> movements, List<Movement> previousMovements, bool takeOnlyFirstFillMovement)
        {
            // Both lists must be non-empty: the reference movement is taken from previousMovements
            // and the offsets are applied to movements, so with either empty nothing is changed.
            if (!movements.Any() || !previousMovements.Any())
            {
                return;
            }

            // The reference is the first previous movement whose M value equals the Discharge
            // mode, or else one read by index; an index outside previousMovements throws.
            Movement refMov = takeOnlyFirstFillMovement ? previousMovements.FirstOrDefault(a => a.Options.GetGcodeValue(GCodeLetter.M) == (int)EnumISOG01Modes.Discharge) ?? previousMovements[EmbeddedDataReader.ReadInt32(2720)] : previousMovements[EmbeddedDataReader.ReadInt32(2716)];
            EnumISOPlane refPlane = refMov.GetPlane();
            Tuple<AxisSegment, AxisSegment, AxisSegment> segments = this.SelectPlaneSegments(refMov, refPlane);
            AxisSegment APrima = segments.Item1, BPrima = segments.Item2, zSegment = segments.Item3;
            // Without both plane segments on the reference there is no offset to apply, so every
            // movement is left as it was.
            if ((APrima == null) || (BPrima == null)) return;

            // Desplazamiento de cada segmento respecto a su origen
            double offsetA = APrima.Start.Value - APrima.Start.Origin;
            double offsetB = BPrima.Start.Value - BPrima.Start.Origin;
            // When the reference has no Z segment, the Z offset falls back to a stored constant.
            double offsetZ = zSegment == null ? EmbeddedDataReader.ReadDouble(2724) : zSegment.Start.Value - zSegment.Start.Origin;

            bool takeToolToMove = EmbeddedDataReader.ReadInt32(2732) != 0;
            foreach (Movement movement in movements)
            {
                // Reaching the reference movement's block resets the shift flag, so the flag can
                // change partway through the list.
                if (refMov.Block == movement.Block)
                {
                    takeToolToMove = EmbeddedDataReader.ReadInt32(2736) != 0;
                }

                if (takeToolToMove)
                {
                    segments = this.SelectPlaneSegments(movement, refPlane);
                    APrima = segments.Item1;
                    BPrima = segments.Item2;
                    zSegment = segments.Item3;

                    // Buscar el movimiento anterior referente a este movimiento
                    Movement previousMovement = previousMovements.FirstOrDefault(a => a.Equals(movement));
                    // Z is only rebased when the movement has a match in previousMovements; its
                    // origin then becomes the previous movement's Z values.
                    if ((previousMovement != null) && (zSegment != null))
                    {
                        AxisSegment previousZSegment = this.SelectPlaneSegments(previousMovement, previousMovement.GetPlane()).Item3;
                        if (previousZSegment != null)
                        {
                            zSegment.Start.Origin = previousZSegment.Start.Value;
                            zSegment.End.Origin = previousZSegment.End.Value;
                            zSegment.Start.Value = zSegment.Start.Value - offsetZ;
                        }
                    }

                    // Both ends of A and B are shifted by the same offset, which keeps the
                    // segment's length; X=12 with offsetA=2 becomes 10.
                    if (APrima != null) APrima.Start.Value = APrima.Start.Value - offsetA;
                    if (BPrima != null) BPrima.Start.Value = BPrima.Start.Value - offsetB;
                    if (APrima != null) APrima.End.Value = APrima.End.Value - offsetA;
                    if (BPrima != null) BPrima.End.Value = BPrima.End.Value - offsetB;

                    // The other axes each use their own start-minus-origin offset, and only their
                    // End is shifted.
                    foreach (AxisSegment segmentPart in movement.Segments.Where(a => a != APrima && a != BPrima))
                    {
                        double offset = segmentPart.Start.Value - segmentPart.Start.Origin;

                        segmentPart.End.Value = segmentPart.End.Value - offset;
                    }
                }
            }
        }
        
        /// <summary>
        /// Devuelve los vectores de ejes de los movimientos.
        /// </summary>
        /// <param name="movements">Movimientos desde el que extraer los vectores</param>
        /// <returns>Listado de los vectores</returns>
        private List<AxisVector> ToAxisVectors(IList<Movement> movements)
        {
            var ret = new List<AxisVector>();

            foreach (Movement movement in movements)
            {
                var vector = AxisRotator.ComputeAxisVector(movement);
                ret.Add(vector);
            }

            return ret;
        }
    }
}
