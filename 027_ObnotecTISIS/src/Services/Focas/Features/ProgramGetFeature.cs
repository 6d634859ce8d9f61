namespace Obnotec.TISIS.Services.Focas.Features
{
    #region *USING...

    using System;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Threading;

    using Obnotec.TISIS.MachineBackend.Wrapper;
    using Obnotec.TISIS.Services.Focas.Data;

#if !NoCarouselMachines
#endif
    #endregion*

    public partial class ProgramGetFeature : NCControllerFeatureBase
    {
        private const int _nTimeoutActiveProgram = 20000;
        private const string _sProgramPrepareToStart = "O9991";
        public ProgramGetFeature(NCController _Controller)
           : base(_Controller)
        {
        }

        public short GetProgramFromNC(WaitScreenInfo _Progress, string _ProgramName, out string _TextProgram)
        {
            String _BufferToFile = "";
            short nObtain = 0;

            short nRet = OpenHandle(m_Controller.IPAdress, _Progress);
            if (m_Controller.sErrorConnectByServer == 0)
            {
                if (GetDNCcomment())
                {
                    nObtain = ObtainProgram(_Progress, _ProgramName, out _BufferToFile);
                }
            }
            nRet = ReleaseHandle(_Progress);
            if (nObtain != 0) nRet = nObtain;
            _TextProgram = _BufferToFile;
            return nRet;
        }


        public Boolean CheckRecieveReady(String _ProgramName, out string _Message)
        {
            Boolean _bSuccess = false;

            //Reset error Message
            _Message = "";
            if (m_Controller.sErrorConnectByServer == 0)
            {
                //Esta preparado para recibir programas ?
                if (m_Controller.nModeDNC == DNCoptions.REC_READY)
                {
                    short nRet = OpenHandle(m_Controller.IPAdress, WaitScreenInfo.Empty);
                    IList<NCProgramInfo> Programs;
                    nRet = GetProgramsList(out Programs);
                    nRet = ReleaseHandle(WaitScreenInfo.Empty);

                    if (Programs.Any(x => x.ProgramNumber == _ProgramName))
                    {
                        _Message = Obnotec.TISIS.Common.Properties.Resources.NCCONTROL_PROGRAM_EXIST;
                        
                        _bSuccess = true;
                    }
                    else
                    {
                        _Message = Obnotec.TISIS.Common.Properties.Resources.NCCONTROL_TRANSMISIONNOTALLOWED;
                        _bSuccess = false;
                    }
                }
                else
                {
                    _Message = Obnotec.TISIS.Common.Properties.Resources.NCCONTROL_RECEPTIONNOTALLOWED; 
                    _bSuccess = false;
                }
            }
            else if (m_Controller.sErrorConnectByServer == -16)
            {
                _Message = Obnotec.TISIS.Common.Properties.Resources.NCCONTROL_TIMEOUT;
                _bSuccess = false;
            }
            else if (m_Controller.sErrorConnectByServer == -9)
            {
                _Message = Obnotec.TISIS.Common.Properties.Resources.NCCONTROL_INTEGRITY_ERROR_NOT_ALLOWED;
                _bSuccess = false;
            }

            return _bSuccess;
        }


        public bool ExtractActiveProgramInNC(WaitScreenInfo _Progress, string _ProgramName)
        {
            bool bStatus = false;
            short nRet = OpenHandle(m_Controller.IPAdress, _Progress);
            if (m_Controller.sErrorConnectByServer == 0)
            {
                if (GetDNCcomment())
                {
                    #region Check if a PMC program is in execution, setting M999= 1
                    nRet = WritePMC(m_Controller.IPAdress.ProgramPrepareEjecution, M_ProgramPrepareEjecution);
                    int M_PMC_Status = M_Wrapper.M_Setting.M_ProgramEjectutionReady;

                    DateTime _DateNow = DateTime.Now;
                    bStatus = true;
                    PMCAddress _ADR = m_Controller.IPAdress.ProgramEjecutionStatus;

                    while (M_PMC_Status != M_Wrapper.M_Setting.M_ProgramEjectutionDown)
                    {
                        nRet = ReadPMC(_ADR, out M_PMC_Status);

                        if (M_PMC_Status != M_Wrapper.M_Setting.M_ProgramEjectutionReady)
                        {
                            TimeSpan _TimeFromUpdateStatus = DateTime.Now - _DateNow;
                            if (_TimeFromUpdateStatus.TotalSeconds > 10) //10S PARA PODER CONTROLAR TIMEOUT O PROGRAMAS MUY LARGOS
                            {
                                bStatus = false;
                                break;
                            }
                        }
                        else if ((DateTime.Now - _DateNow).TotalMilliseconds > _nTimeoutActiveProgram)
                        {
                            bStatus = false;
                            break;
                        }
                        Thread.Sleep(50);
                    }
                    nRet = WritePMC(m_Controller.IPAdress.ProgramPrepareEjecution, 0);
                    nRet = WritePMC(
                         _ADR,
                         0);
                    #endregion
                }

            }

            nRet = ReleaseHandle(_Progress);

            return bStatus;
        }
        public short GetActiveProgramFromNC(WaitScreenInfo _Progress, string _ProgramName, out string _TextProgram)
        {
            String _BufferToFile = "";
            short nObtain = 0;
            short nRet = OpenHandle(m_Controller.IPAdress, _Progress);
            if (m_Controller.sErrorConnectByServer == 0)
            {
                if (GetDNCcomment())
                {
                    string _BufferAux;
                    nObtain = ObtainProgram(_Progress, _sProgramPrepareToStart, out _BufferAux);
                    _BufferToFile = _BufferAux.Replace(_sProgramPrepareToStart, _ProgramName);
                }
            }

            nRet = ReleaseHandle(_Progress);
            if (nObtain != 0) nRet = nObtain;
            _TextProgram = _BufferToFile;
            return nRet;
        }

        #region Methods             //PRIVADOS

        /// <summary>
        /// Obtiene un programa de la máquina.
        /// </summary>
        private short ObtainProgram(WaitScreenInfo _Progress, string _ProgramName, out string _TextProgram)
        {
            IList<NCProgramInfo> _NCProgramList;
            NCProgramInfo _NCProgramOwner;
            List<String> _BloqueList = new List<string>();

            short nRet = 0;
            foreach (int i in Enumerable.Range(1, m_sMaxPath))
            {
                FocasWrapper.cnc_setpath(m_Handle, (short)i);
                UpdateProgramsList(true);
            }
            nRet = this.GetProgramsList(out _NCProgramList);

            //Busco si el programa que quiero obtener esta en algún canal, si está devuelvo el programa
            _NCProgramOwner = _NCProgramList.FirstOrDefault(x => x.ProgramNumber == _ProgramName);

            foreach (int i in Enumerable.Range(1, m_sMaxPath))
            {
                short _nCanal = (short)i;
                string _ProgramBlock;

                nRet = GetProgram(_nCanal, _ProgramName, _NCProgramOwner, _Progress, out _ProgramBlock);
                if (nRet == 0)
                {
                    _BloqueList.Add(_ProgramBlock);
                }
                else
                {
                    _TextProgram = "";
                    return nRet;
                }
            }
            foreach (int i in Enumerable.Range(1, m_sMaxPath))
            {
                FocasWrapper.cnc_setpath(m_Handle, (short)i);
                UpdateProgramsList(true);
            }
            _TextProgram = String.Concat(_BloqueList).Replace(Properties.Resources.TOKEN_END_PROGRAM_CHARACTER, "").Replace(Environment.NewLine, Environment.NewLine);

            return 0;
        }

        private short GetProgram(short _Channel, String _ProgramName, NCProgramInfo _NCProgramOwner, WaitScreenInfo _Progress, out string _TextProgram)
        {
            int nLength = 0;
            short nRet = 0;

            nRet = FocasWrapper.cnc_setpath(m_Handle, _Channel);
            if (nRet != 0)
            {
                _TextProgram = "";
                return nRet;
            }

            nRet = FocasWrapper.cnc_rdprgnum_wcf(m_Handle, FocasWrapper.rRDPGNMS__wcf, _ProgramName);
            if (nRet != 0)
            {
                FocasWrapper.ODBERR _err = new Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper.ODBERR();
                short nErrRet = FocasWrapper.cnc_rdextmsgerr(m_Handle, _err);
                FocasException _ex = new FocasException("Error Retrieving NC program. Aborting process.");

                _ex.Code = nRet;
                _ex.ErrorCode = _err.err_no;
                _ex.ErrorMessage = "Error Retrieving NC program. Aborting process.";
                throw _ex;
            }

            StringBuilder Buffer = new StringBuilder();

            NCProgramChannelInfo _IProgramChannel = _NCProgramOwner.Channels.First(x => x.Channel == _Channel);
            double _tiempoInicio = _Progress.dTimeStart;
            double _Tramo = (_Progress.dTimeEnd - _tiempoInicio - 1) / _NCProgramOwner.Channels.Sum(x => x.Path) * _IProgramChannel.Path;

            char cEof = (char)0;
            while (cEof != '%')
            {
                int length = 1024;
                StringBuilder buffer = new StringBuilder();
                buffer.Capacity = length;
                nRet = FocasWrapper.cnc_upload(m_Handle, ref length, buffer);

                if (nRet == 0)
                {
                    nLength += length;

                    string strProgram = buffer.ToString();
                    strProgram = strProgram.Substring(0, length);
                    if (strProgram.LastIndexOf('%') > 0)
                    {
                        strProgram = strProgram.Substring(0, strProgram.LastIndexOf('%') + 1);
                    }
                    cEof = strProgram.Last();
                    Buffer.Append(strProgram);
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { _Progress.nPercentage = (int)_tiempoInicio + (int)(nLength / (double)_IProgramChannel.Path * _Tramo); }));
                }
                else if (nRet != FocasWrapper.FOCAS_ERRORS.EW_OUTSIDE && nRet != FocasWrapper.FOCAS_ERRORS.EW_LENGTH)
                {
                    if (nRet == FocasWrapper.FOCAS_ERRORS.EW_SUM)
                    {
                        break;
                    }
                    else
                    {
                        FocasException _ex = new FocasException("Error Retrieving NC program. Aborting process.");

                        _ex.Code = nRet;
                        _ex.ErrorMessage = "Error Retrieving NC program. Aborting process.";
                        throw _ex;
                    }
                }
            }



            nRet = FocasWrapper.cnc_upend(m_Handle);
            if (nRet != 0)
            {
                FocasException _ex = new FocasException("Error Retrieving NC program. Aborting process.");
                _ex.Code = nRet;
                _ex.ErrorMessage = "Error Retrieving NC program. Aborting process.";
                throw _ex;
            }

            _TextProgram = Buffer.ToString();

            return 0;
        }
        #endregion

    }
}
