using System;
using System.Collections.Generic;
using TISIS.MachineBackend.Access.DataAccess;

namespace TISIS.MachineBackend.Access.Data
{
    public abstract partial class CncMultipleDataBase<T>
    {
        /// <summary>
        ///     Répertoire des variables CNC et PMC (CncDataAccessService.CncVariableMapping).
        /// </summary>
        protected static List<CncVariable> Variables => CncDataAccessService.CncVariableMapping;
    }
}
