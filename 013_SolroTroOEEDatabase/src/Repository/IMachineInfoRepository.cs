/*
 * Repository contract for machine information, with a single-record getter and a create-or-update
 * call returning the stored record.
 */
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    public interface IMachineInfoRepository : IRepository<MachineInfo>
    {
        #region Query

        MachineInfo GetMachineInfo();

        #endregion

        #region Operations

        MachineInfo CreateOrUpdateMachineInfo(MachineInfo _MachineInfo);

        #endregion
    }
}
