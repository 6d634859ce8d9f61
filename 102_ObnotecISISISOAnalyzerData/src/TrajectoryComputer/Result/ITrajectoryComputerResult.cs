/*
 * Trajectory computation result: error and warning lists, plus interpolated positions with
 * threading positions kept in a list of their own, all settable. It sits under the Obnotec.TISIS
 * namespace, apart from the Data types it uses.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result
{
    public interface ITrajectoryComputerResult
    {
        List<ISOAnalyzerException> Errors { get; set; }

        List<ISOAnalyzerException> Warnings { get; set; }

        List<InterpolatedPosition> InterpolatedPositions { get; set; }

        List<InterpolatedPosition> ThreadingInterpolatedPositions { get; set; }
    }
}
