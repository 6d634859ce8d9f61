using TISIS.MachineBackend.Access.Exceptions;
using TISIS.MachineBackend.Common.Data;

namespace TISIS.MachineBackend.Common
{
    /// <summary>
    ///     Erreur d'accès aux correcteurs d'outils et à la SRAM : code message, code retour Focas et donnée.
    /// </summary>
    public class TISPacketMachineException : FocasException
    {
        public TISPacketMachineException(string _MessageCode, int _FunctionReturn, CncData _CncData) : base(_MessageCode, _FunctionReturn, _CncData) { }
    }
}
