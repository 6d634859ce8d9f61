using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Configuration;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.Services.Focas.Features;
using ObnotecUtilities = Obnotec.TISIS.Services.Focas.Wrapper.ObnotecUtilities;
using ISOWriterFactory = Obnotec.DNCLib.Part.ISO.Writer.DNCWriterFactory;

namespace Singletons
{
    /// <summary>FOCAS return codes under the names the part program loader gives them.</summary>
    internal static class Nch_const
    {
        public const short FOCAS_RET_NORMAL = (short)FocasWrapper.focas_ret.EW_OK;

        /// <summary>Any failure that is not a FOCAS call's own code (the CNC is not connected).</summary>
        public const short FOCAS_RET_OTHER_ERROR = (short)FocasWrapper.focas_ret.EW_UNEXP;
    }

    /// <summary>The NC controller models the loader tells apart.</summary>
    public enum NCControllerModel
    {
        Genius,
        i16i,
        i64
    }

    /// <summary>The NC programs (one per path) the writer of a part file makes for a program.</summary>
    internal class ProgramTree
    {
        private readonly Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase m_Writer;

        private ProgramTree(PartFile _File)
        {
            m_Writer = ISOWriterFactory.GetWriterForFile(_File);
        }

        public static ProgramTree Create(PartFile _File)
        {
            return new ProgramTree(_File);
        }

        public List<NCProgram> GetNCPrograms(PartFile _File, Program _Program)
        {
            return m_Writer.WriteForNC(_File, _Program);
        }
    }

    /// <summary>The NC program of the part file's first program: its channel is the path it goes to.</summary>
    internal static class FileConverter
    {
        public static NCProgram GenerateFromProxy(PartFile _File)
        {
            return ProgramTree.Create(_File).GetNCPrograms(_File, _File.Programs.First()).OrderBy(_P => _P.PathNumber).First();
        }
    }

    /// <summary>Device calls of the controller models, by model.</summary>
    internal static class DeviceWrapper
    {
        internal static class Genius
        {
            /// <summary>Reads the number of the program the CNC executes, as text.</summary>
            public static short Cnc_rdprgnumd(ushort _Handle, out string _ProgramNumber)
            {
                string lProgramName;
                short lRet = ObnotecUtilities.GetCurrentSelectedProgram(_Handle, out lProgramName);
                _ProgramNumber = ObnotecUtilities.GetProgramNumber(lProgramName).ToString(System.Globalization.CultureInfo.InvariantCulture);
                return lRet;
            }
        }
    }

    /// <summary>The controller accesses the part program loader names (joined to the feature base).</summary>
    internal partial class PartProgramLoader
    {
        /// <summary>A handle to the CNC is open.</summary>
        private bool IsMounted
        {
            get { return m_Handle != 0; }
        }

        /// <summary>Connects to the CNC of the configuration; connecting reads its maximum path.</summary>
        private short ReadMaxPath(NCConfiguration _Configuration, WaitScreenInfo _Progress)
        {
            return ConnectNC(_Configuration, _Progress);
        }

        /// <summary>The action ended: the handle to the CNC is released.</summary>
        private void NotifyActionStopped(WaitScreenInfo _Progress)
        {
            DisconnectNC(_Progress);
        }

        /// <summary>Selects the program on the path.</summary>
        private short PathControlAdjustNce(int _Path, string _ProgramName)
        {
            return ActivatePrg(_Path, _ProgramName);
        }

        /// <summary>Selects the program of the given number on the path.</summary>
        private short PathControlAdjustNce(int _Path, int _ProgramNumber)
        {
            return ActivatePrg(_Path, "O" + _ProgramNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The program folder of the path on the CNC.</summary>
        private string GetProgramFolder(int _Path, string _ProgramName)
        {
            return GetCNCProgramPath(_Path, _ProgramName);
        }

        /// <summary>Writing programs needs the CNC in the requested (edit) mode; otherwise EW_MODE is thrown.</summary>
        private void SetEditMode(bool _Edit)
        {
            if (CheckModeEdit() != _Edit)
            {
                FocasException lException = new FocasException("Edit mode");
                lException.ErrorCode = (short)FocasWrapper.focas_ret.EW_MODE;
                throw lException;
            }
        }
    }
}

namespace Obnotec.TISIS.Services.Focas.Configuration
{
    /// <summary>The controller model and the paths of the configuration the part program loader reads.</summary>
    public partial class NCConfiguration
    {
        public Singletons.NCControllerModel Model { get; set; }

        /// <summary>Path (channel) the programs are selected on.</summary>
        public int Path { get; set; } = 1;

        /// <summary>Main path of the CNC.</summary>
        public int MainPath { get; set; } = 1;
    }
}

namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>The controller's model, control mode and path as the part program loader names them.</summary>
    public partial class NCController
    {
        public Singletons.NCControllerModel Model
        {
            get { return Configuration.Model; }
        }

        public global::SolroTro.ServiceInterface.DataModel.MachineInfos.EnumNCMode ControlMode
        {
            get { return NCMode; }
        }

        public int Path
        {
            get { return Configuration.Path; }
        }

        /// <summary>The controller answers (valid connection).</summary>
        public bool IsConnected
        {
            get { return NCState == Obnotec.TISIS.Services.Focas.Configuration.EnumNCState.ValidConnection; }
        }
    }
}
