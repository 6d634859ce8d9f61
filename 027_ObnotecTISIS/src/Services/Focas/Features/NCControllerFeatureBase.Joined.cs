using System;
using System.Collections.Generic;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Services.Focas.Configuration;
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Features
{
    /// <summary>
    /// The names ProgramGetFeature and ProgramListFeature give the base accesses: connection
    /// (OpenHandle / ReleaseHandle: ConnectNC / DisconnectNC), program list (GetProgramsList,
    /// GetProgramInfoListNC: GetNCProgramList), PMC (WritePMC / ReadPMC: ForceValue / ReadValue)
    /// and the refresh of the CNC program folders (pdf_refresh). The DNC state, the NC type of the
    /// signal database and the program counts those two features also read are named nowhere
    /// else: they are not in the source, and reading them throws NotSupportedException.
    /// </summary>
    public abstract partial class NCControllerFeatureBase
    {
        /// <summary>Connects with the configuration and keeps the result on the controller.</summary>
        protected short OpenHandle(NCConfiguration _Cfg, WaitScreenInfo _Progress)
        {
            short ret = ConnectNC(_Cfg, _Progress);
            m_Controller.sErrorConnectByServer = ret;
            return ret;
        }

        protected short ReleaseHandle(WaitScreenInfo _Progress)
        {
            return DisconnectNC(_Progress);
        }

        protected short GetProgramsList(out IList<NCProgramInfo> _ProgramInfos)
        {
            return GetNCProgramList(out _ProgramInfos);
        }

        protected short GetProgramInfoListNC(out IList<NCProgramInfo> _ProgramInfos)
        {
            return GetNCProgramList(out _ProgramInfos);
        }

        protected short WritePMC(PMCAddress _Data, int _Value)
        {
            return ForceValue(_Data, _Value);
        }

        protected short ReadPMC(PMCAddress _Data, out int _Value)
        {
            return ReadValue(_Data, out _Value);
        }

        /// <summary>Refreshes the program folders of the current path on the CNC.</summary>
        protected short UpdateProgramsList(bool _Refresh)
        {
            return FocasWrapper.pdf_refresh(m_Handle);
        }

        protected bool GetDNCcomment()
        {
            throw NotInSource(nameof(GetDNCcomment));
        }

        protected int M_ProgramPrepareEjecution
        {
            get { throw NotInSource(nameof(M_ProgramPrepareEjecution)); }
        }

        protected int M_NCTYPE
        {
            get { throw NotInSource(nameof(M_NCTYPE)); }
        }

        protected int B_TYPE
        {
            get { throw NotInSource(nameof(B_TYPE)); }
        }

        protected bool ProgramsMemory()
        {
            throw NotInSource(nameof(ProgramsMemory));
        }

        protected int GetProgramListNumberOfPrograms(int _MaxProgramCount, WaitScreenInfo _Progress)
        {
            throw NotInSource(nameof(GetProgramListNumberOfPrograms));
        }

        protected short GetProgramListFromAccess(WaitScreenInfo _Progress)
        {
            throw NotInSource(nameof(GetProgramListFromAccess));
        }

        internal static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException(_Name + " is not in the source.");
        }
    }

    /// <summary>DNC modes of the controller (ProgramGetFeature): not in the source.</summary>
    internal static class DNCoptions
    {
        public static int REC_READY
        {
            get { throw NCControllerFeatureBase.NotInSource(nameof(REC_READY)); }
        }
    }

    /// <summary>PMC values of the program preparation handshake (ProgramGetFeature): not in the source.</summary>
    internal static class M_Wrapper
    {
        internal static class M_Setting
        {
            public static int M_ProgramEjectutionReady
            {
                get { throw NCControllerFeatureBase.NotInSource(nameof(M_ProgramEjectutionReady)); }
            }

            public static int M_ProgramEjectutionDown
            {
                get { throw NCControllerFeatureBase.NotInSource(nameof(M_ProgramEjectutionDown)); }
            }
        }
    }

    /// <summary>Ready signals of the program storages (ProgramListFeature): not in the source.</summary>
    internal static class DatabaseConstants
    {
        public static int D_BTYPE_BNC
        {
            get { throw NCControllerFeatureBase.NotInSource(nameof(D_BTYPE_BNC)); }
        }

        public static bool M_RDY(int _Index) { throw NCControllerFeatureBase.NotInSource(nameof(M_RDY)); }

        public static bool M_CRDY(int _Index) { throw NCControllerFeatureBase.NotInSource(nameof(M_CRDY)); }

        public static bool M_MRDY(int _Index) { throw NCControllerFeatureBase.NotInSource(nameof(M_MRDY)); }

        public static bool M_SRDY(int _Index) { throw NCControllerFeatureBase.NotInSource(nameof(M_SRDY)); }
    }

    /// <summary>NC types of the controller (ProgramListFeature): not in the source.</summary>
    internal static class FocasConstants
    {
        public static int G_MODEL_D
        {
            get { throw NCControllerFeatureBase.NotInSource(nameof(G_MODEL_D)); }
        }

        public static int G_NCTYPE_M_PSM
        {
            get { throw NCControllerFeatureBase.NotInSource(nameof(G_NCTYPE_M_PSM)); }
        }

        public static int G_NCTYPE_M_PT
        {
            get { throw NCControllerFeatureBase.NotInSource(nameof(G_NCTYPE_M_PT)); }
        }

        public static int G_NCTYPE_M_GATE
        {
            get { throw NCControllerFeatureBase.NotInSource(nameof(G_NCTYPE_M_GATE)); }
        }
    }

    /// <summary>Texts of ProgramListFeature, by section and key: the key is looked up in the current language.</summary>
    internal static class LocalizationData
    {
        public static string GetString(string _Section, string _Key)
        {
            return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key, true);
        }
    }
}
