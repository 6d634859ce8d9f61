using TISIS.MachineBackend.Access.Exceptions;

namespace TISIS.MachineBackend.Common.Exceptions
{
    /// <summary>
    ///     Variable CNC absente du répertoire des variables.
    /// </summary>
    public class InvalidCncVariableNameException : CncVariableNotFoundException
    {
        public InvalidCncVariableNameException(string _CncVariableName) : base(_CncVariableName) { }
    }
}
