/*
 * Treats machine info as a single row. GetMachineInfo returns the first stored row or null.
 * CreateOrUpdateMachineInfo either adds the given object or copies its id, name and type onto that
 * row, without saving.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Repository
{
    public class MachineInfoRepository : Repository<MachineInfo>, IMachineInfoRepository
    {
        public MachineInfoRepository(DbContext _DbContext)
            :base (_DbContext)
        {
        }

        public MachineInfo GetMachineInfo()
        {
            return MachineInfoContext.MachineInfo.FirstOrDefault();    
        }

        public MachineInfo CreateOrUpdateMachineInfo(MachineInfo _MachineInfo)
        {
            // When a row exists, any other fields of the argument are ignored and the stored
            // entity is returned.
            MachineInfo info = GetMachineInfo();
            if (info == null)
            {
                info = _MachineInfo;
                this.Add(info);
            }
            else
            {
                info.MachineId = _MachineInfo.MachineId;
                info.MachineName = _MachineInfo.MachineName;
                info.MachineType = _MachineInfo.MachineType;
            }

            return info;
        }

        public MachineInfoContext MachineInfoContext
        {
            get { return m_DbContext as MachineInfoContext; }
        }

    }
}
