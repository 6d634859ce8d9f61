/*
 * Exception type for interpolation errors and warnings; it passes the message and optional values
 * unchanged to ISOAnalyzerException.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception
{
    public class InterpolatorException : ISOAnalyzerException
    {
        public InterpolatorException(
            string _Message,
            Object[] _Values = null
        ) : base(
                _Message, _Values
            )
        { }
    }
}
