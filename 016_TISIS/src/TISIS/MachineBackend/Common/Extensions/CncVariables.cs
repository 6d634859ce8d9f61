using System.Collections.Generic;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.DataAccess;

namespace TISIS.MachineBackend.Common.Extensions
{
    /// <summary>
    ///     Répertoire des variables CNC et PMC (CncDataAccessService.CncVariableMapping).
    /// </summary>
    public static class CncVariablesManager
    {
        public static List<CncVariable> GetCncVariables()
        {
            return CncDataAccessService.CncVariableMapping;
        }
    }

    /// <summary>
    ///     Variables d'un tableau par path et axe (CncDataAccessService.CncVariableCreation).
    /// </summary>
    public static class CncVariableHelper
    {
        public static CncVariable GetArrayVariable(string _CncVariableName, int _Path, int _Axis, EnumCncArrayValueAccesType _AccesType)
        {
            return CncDataAccessService.CncVariableCreation(_CncVariableName, _Path, _Axis, _AccesType);
        }
    }
}
