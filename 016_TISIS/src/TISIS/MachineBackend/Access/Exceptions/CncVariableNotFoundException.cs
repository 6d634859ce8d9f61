/*
 * An exception that carries the name of the CNC variable that could not be found; no message is
 * passed to the base class.
 */
using System;

namespace TISIS.MachineBackend.Access.Exceptions
{
    public class CncVariableNotFoundException : Exception
    {
        private readonly string mCncVariableName;

        public CncVariableNotFoundException(string _CncVariableName)
        {
            mCncVariableName = _CncVariableName;
        }

        public string CncVariableName => mCncVariableName;
    }
}
