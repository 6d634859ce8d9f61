/*
 * Collects the NC program list and checks whether a program transfer can start.
 * GetProgramListFromNC counts programs, fills the list from controller memory only when the type
 * is zero and memory holds programs, then returns the status code of the access-list read.
 * CheckGetProgramListReady picks a localized message and readiness flag by controller type.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Features
{
    public partial class ProgramListFeature : NCControllerFeatureBase
    {
        public ProgramListFeature(NCController _Controller) : base(_Controller) { }

        /// <summary>
        /// The out list stays empty unless the memory branch runs; the return value comes only from
        /// GetProgramListFromAccess.
        /// </summary>
        public short GetProgramListFromNC(WaitScreenInfo _Progress, out IList<NCProgramInfo> _ProgramList)
        {
            IList<NCProgramInfo> ncProgramInfos = new List<NCProgramInfo>();

            var numberOfPrograms = GetProgramListNumberOfPrograms(m_Controller.MaxProgramCount, _Progress);

            if (M_NCTYPE == 0 && ProgramsMemory())
                GetProgramInfoListNC(out ncProgramInfos);

            var programListFromAccess = GetProgramListFromAccess(_Progress);

            _ProgramList = ncProgramInfos;

            return programListFromAccess;
        }

        public bool CheckGetProgramListReady(out string _Message)
        {
            // Default flag, kept with an empty message when the controller type matches no branch
            // below.
            var isReady = DatabaseConstants.M_RDY(1);
            _Message = "";

            if (M_NCTYPE == FocasConstants.G_MODEL_D)
            {
                // For the D model, the B type chooses between card and memory readiness.
                if (B_TYPE == DatabaseConstants.D_BTYPE_BNC)
                {
                    _Message = LocalizationData.GetString("LOCARD", "TRANSFER_PGM_CARD_FROM_SERVICE");
                    isReady = DatabaseConstants.M_CRDY(1);
                }
                else
                {
                    _Message = LocalizationData.GetString("LOCARD", "TRANSFER_PGM_MEMORY_FROM_SERVICE");
                    isReady = DatabaseConstants.M_MRDY(1);
                }
            }
            else if (M_NCTYPE == FocasConstants.G_NCTYPE_M_PSM || M_NCTYPE == FocasConstants.G_NCTYPE_M_PT)
            {
                _Message = LocalizationData.GetString("LCSMC", "TRANSFER_PGM_SMC_FROM_SERVICE");
                isReady = DatabaseConstants.M_SRDY(1);
            }
            else if (M_NCTYPE == FocasConstants.G_NCTYPE_M_GATE)
            {
                _Message = LocalizationData.GetString("LOCARD", "TRANSFER_GATE_CARD_FROM_SERVICE");
                isReady = DatabaseConstants.M_CRDY(1);
            }

            return isReady;
        }
    }
}
