/*
 * Sends the NC code generated for a DNC file to a connected controller through the Focas wrapper,
 * shows progress on a wait screen, and can trigger program activation through two configured
 * values. TransfertAndActivateFile connects, transfers, activates and disconnects. TransfertFile
 * checks connection and edit mode. If the file's first program is the one currently selected, it
 * puts placeholder O9999 on every path before downloading and reselects the program afterwards.
 * TransferProgramIntoNC splits the remaining progress range by code length, and TransfertISOCode
 * downloads each path's code in chunks.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using Obnotec.TISIS.Configuration.Class;
using Obnotec.TISIS.Services.Focas.Wrapper;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.Localization;

using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Parser;
using Obnotec.DNCLib.DirectoryFilterProvider;
using Obnotec.DNCLib.Part.Writer;
using Obnotec.DNCLib.Part.Main;


using LibNC;

namespace Obnotec.TISIS.Services.Focas.Features
{
    class ProgramTransferFeature : NCControllerFeatureBase
    {
        public ProgramTransferFeature(NCController _Controller) : base(_Controller)
        {

        }

        #region Transfer programs

        /// <summary>
        /// Transfert and activate the first DNCProgram of the file
        /// </summary>
        /// <param name="_File"></param>
        /// <param name="_Progress"></param>
        public void TransfertAndActivateFile(DNCFile _File, WaitScreenInfo _Progress)
        {            
            //Connect to NC if necessary
            ConnectNC(m_Controller.Configuration, _Progress);                        

            //Transfert File
            Int16 iTransferRet = TransfertFile(_File, _Progress);
            

            // Activate File
            if (iTransferRet == (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK
                && m_Controller.NCState == Obnotec.TISIS.Services.Focas.Configuration.EnumNCState.ValidConnection)
            {
                // Both checks are needed because TransfertFile also returns EW_OK (0) when it
                // stopped for lack of a valid connection; that case is caught by the NCState test.
                // A FocasException from the download leaves this method before activation and
                // DisconnectNC.
                ActivateFile(_File, _Progress);
            }

            //Disconnect from NC
            DisconnectNC(_Progress);
        }

        /// <summary>
        /// Transfert a File in the Numerical Controller
        /// </summary>
        private Int16 TransfertFile(DNCFile _File, WaitScreenInfo _Progress)
        {
            // Starts at 0, which equals EW_OK, so returning it unchanged reports success.
            Int16 iRet = 0;

            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(
                    delegate
                    {
                        // Invoke runs the update on the UI thread and waits for it, so later reads
                        // of _Progress.Value see the new value.
                        _Progress.Value = 2;
                    }
            ));


            // On vérifie que le CN est en état
            if (m_Controller.NCState != Obnotec.TISIS.Services.Focas.Configuration.EnumNCState.ValidConnection)
            {
                // Without a valid connection, nothing is transferred and 0 (EW_OK) is returned.
                return iRet;
            }

            // On vérifie que le CN est en mode edit
            if (CheckModeEdit() == false)
            {
                // EW_MODE (12) tells the caller the controller is not in edit mode.
                iRet = (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_MODE;
                return iRet;
            }

            // On récupère le nom du programme selectionné
            string sOldSelectProgram;
            // The selected program's name is reduced to a number for comparison with the file's
            // first program; for example, O1234 against O1234 takes the branch that replaces the
            // selected program.
            ObnotecUtilities.GetCurrentSelectedProgram(m_Handle, out sOldSelectProgram);
            int iProgramNumber = ObnotecUtilities.GetProgramNumber(sOldSelectProgram);

            // On verifie si le programme en cours est le programme à modifier
            if (iProgramNumber == ObnotecUtilities.GetProgramNumber(_File.Programs.First().Name))
            {
                //Le programme actif est le programme à modifier

                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new Action(
                        delegate
                        {
                            _Progress.Value = 5;
                            _Progress.Message = LocalizationManager.GetLocalizedString("NCControllerTransferProgressPrepareNC");
                        }
                ));

                //Création du programme vide sur tous les PathNC
                //Evite une coupure avec la console
                iRet = CreateEmptyPart(this.m_sMaxPath);
                if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                {
                    return iRet;
                }

                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new Action(
                        delegate
                        {
                            // From here on, TransferProgramIntoNC spreads its progress over the
                            // range above 30.
                            _Progress.Value = 30;
                            _Progress.Message = LocalizationManager.GetLocalizedString("NCControllerTransferProgressTransfering");
                        }
                ));

                //Transfert programme
                iRet = TransferProgramIntoNC(_File, _Progress);
                if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                {
                    return iRet;
                }



                //Activation du programm sur tous les PathNC
                for(int iPN = 1; iPN <= this.m_sMaxPath; iPN++)
                {
                    // Example on a two-path controller with O1234 selected: both paths were
                    // switched to O9999, O1234 was downloaded, and it is now reselected on path 1
                    // and then path 2. A failing code stops the loop and is returned, yet the
                    // completion message below is still shown.
                    iRet = ActivatePrg(iPN, "O" + iProgramNumber);

                    if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                    {
                        break;
                    }
                }
                
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new Action(
                        delegate
                        {
                            _Progress.Value = 100;
                            _Progress.Message = LocalizationManager.GetLocalizedString("NCControllerTransferProgressTransferComplete");
                        }
                ));

            }
            else
            {
                //Le programme actif n'est pas le programme à modifier
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new Action(
                        delegate
                        {
                            _Progress.Value = 5;
                            _Progress.Message = LocalizationManager.GetLocalizedString("NCControllerTransferProgressTransfering");
                        }
                ));

                // The target program is not selected here, so it is overwritten directly, with
                // progress starting at 5.
                iRet = TransferProgramIntoNC(_File, _Progress); ;
                if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                {
                    return iRet;
                }

                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new Action(
                        delegate
                        {
                            _Progress.Value = 100;
                            _Progress.Message = LocalizationManager.GetLocalizedString("NCControllerTransferProgressTransferComplete");
                        }
                ));

            }
            // Either branch returns the last code obtained; download failures arrive as
            // FocasException instead of a code.
            return iRet;
        }

        /// <summary>
        /// Génère le code ISO et le transfert vers le NC
        /// </summary>
        /// <param name="_File"></param>
        /// <param name="_Progress"></param>
        /// <returns></returns>
        private Int16 TransferProgramIntoNC(DNCFile _File, WaitScreenInfo _Progress)
        {
            // With no generated programs the loop is skipped and 0 (EW_OK) is returned.
            Int16 iRet = 0;


            // Progress ticks left for the download, holding 10 back; for example, Maximum 100 and
            // Value 30 leave 60.
            int iMaxLenght = _Progress.Maximum - _Progress.Value - 10;

            // On génère le code ISO
            List<NCProgram> lNCPrograms = DNCWriterFactory.GetWriterForFile(_File).WriteForNC(_File);

            // On calcule la longueur du code ISO à tranférer
            int iLength = 0;
            // The total character count over all paths is the denominator for each path's share.
            foreach (NCProgram NCP in lNCPrograms)
            {
                iLength += NCP.NcCode.Length;
            }

            int iActualValue = _Progress.Value;

            //Pour chaque programme généré
            foreach (NCProgram NCP in lNCPrograms.OrderBy(p=>p.Path))                
            {
                // Each path's target adds its share of the budget to the previous target,
                // multiplying before dividing to keep integer precision. With 60 ticks, Value 30
                // and code of 3000 and 1000 characters, the first target is 30 + 3000*60/4000 = 75
                // and the second 75 + 15 = 90.
                iActualValue += NCP.NcCode.Length * iMaxLenght / iLength;
                // The fourth argument is an absolute target value for the bar, not an increment.
                iRet = TransfertISOCode(NCP.Path, NCP.NcCode, _Progress, iActualValue);
                if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                {
                    break;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Active le fichier transmit
        /// </summary>
        /// <param name="_File"></param>
        /// <param name="_Progress"></param>
        /// <returns></returns>
        private void ActivateFile(DNCFile _File, WaitScreenInfo _Progress)
        {
            // The number comes from the first "O" followed by digits in the first program's name,
            // e.g. O0123 gives 123. A name without that pattern writes nothing, and digits beyond
            // the int range make int.Parse throw.
            string sProgram = _File.Programs.First().Name;
            Regex regex = new Regex(@"O(?<number>([0-9]+))");

            Match match = regex.Match(sProgram);
            if (match.Success)
            {
                int iNumProgram = int.Parse(match.Groups["number"].Value);

                // The number is written before the flag is set to 1.
                ForceValue(m_Controller.Configuration.ActivateProgramNumberAddress, iNumProgram);
                ForceValue(m_Controller.Configuration.ActivateProgramFlagAddress, 1);
            }
        }

        /// <summary>
        /// Ecrit les données de difusion dans le CN
        /// </summary>
        /// <param name="_iChannelNumber">Numéro du canal sur lequel dif les données</param>
        /// <param name="_ISOCode">Code ISO à difs</param>
        /// <param name="_iIncMax">Nombre de tics de la WaitScreen dédiés au dif du code. Utilisé pour calculer l'augmentation du tic à la réception des buffers d'écriture</param>
        /// <returns></returns>
        private Int16 TransfertISOCode(int _iChannelNumber, string _ISOCode, WaitScreenInfo _Progress, int _iIncMax = 0)            
        {
            Int16 iRet;
            
            // Selects the path (channel) to download to; this result is overwritten by the next
            // assignment without being checked.
            iRet = Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_setpath(m_Handle, (Int16)_iChannelNumber);

            string sNewProgram = GetCNCProgramPath(_iChannelNumber, "");
            
            Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_dwnend4(m_Handle); //in case of we did not close a previous message
            
            // Opens a download of type 0 under the name built above; failure throws.
            iRet = Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_dwnstart4(m_Handle, 0, sNewProgram);            
                        
            if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
            {
                throw new FocasException("Error during download start"){ ErrorCode = iRet, Location = "cnc_dwnstart4" };
            }

            StringBuilder sb = new StringBuilder(_ISOCode);
            int iLenght = sb.Length;

            // Each pass offers the whole remaining text. cnc_download4 sets tiLenght to the number
            // of characters it accepted, and only those are removed from the front of sb.
            // EW_BUFFER (10) leads straight to a repeat of the same call.
            while (iLenght > 0)
            {
                int tiLenght = iLenght;
                iRet = Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_download4(m_Handle, ref tiLenght, sb);

                if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_BUFFER)
                {
                    switch (iRet)
                    {
                        case (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK:
                            if (_Progress != null)
                            {
                                // _iIncMax is the absolute target from TransferProgramIntoNC, and
                                // the bar value read here already includes increments applied by
                                // earlier Invoke calls.
                                int iIncVal = ComputeBufferIncrementValue(iLenght, tiLenght, _iIncMax, _Progress.Value);

                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                    new Action(
                                        delegate
                                        {
                                            _Progress.Value += iIncVal;
                                        }
                                ));
                            }

                            sb.Remove(0, tiLenght);
                            iLenght -= tiLenght;
                            break;
                    }
                    // Any code other than EW_OK or EW_BUFFER ends the transfer with a
                    // FocasException that also carries the detailed error number from
                    // cnc_getdtailerr.
                    if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                    {
                        Wrapper.FocasWrapper.ODBERR error = new Wrapper.FocasWrapper.ODBERR();
                        Wrapper.FocasWrapper.cnc_getdtailerr(m_Handle, error);
                        throw new FocasException("Error during downloading")
                            {
                                ErrorCode = iRet, Location = "cnc_download4", DetailErrorCode = error.err_no
                            };

                        
                    }
                }
            }

            // Closing is checked like the start; since every failure throws, this method only ever
            // returns EW_OK.
            iRet = Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_dwnend4(m_Handle);
            if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
            {
                Wrapper.FocasWrapper.ODBERR error = new Wrapper.FocasWrapper.ODBERR();
                Wrapper.FocasWrapper.cnc_getdtailerr(m_Handle, error);
                throw new FocasException("Error closing download")
                {
                    ErrorCode = iRet,
                    Location = "cnc_dwnend4",
                    DetailErrorCode = error.err_no
                };
            }


            return iRet;
        }

        /// <summary>
        /// Calcule la valeur d'incrément à appliquer au compteur de donnée pour l'envoi de message d'avancement vers le CotnrolRes
        /// </summary>
        /// <param name="FullBuffer"></param>
        /// <param name="ReadBuffer"></param>
        /// <param name="ActVal"></param>
        /// <param name="MaxVal"></param>
        /// <returns></returns>
        private int ComputeBufferIncrementValue(int FullBuffer, int ReadBuffer, int MaxVal, int ActVal)
        {
            // We calculate max number of turn
            int iMax = (int)Math.Ceiling(FullBuffer / (double)ReadBuffer);

            // Spreads the distance left to the target evenly over the chunks still expected if
            // each is as large as the last accepted one. Example: 4000 characters left, 1000
            // accepted, target 75, bar at 30: ceil(4000/1000) = 4 chunks, step (75 - 30) / 4 = 11.
            int iRet = 0;

            // We calculate the step to up progress bar
            if (iMax != 0 && MaxVal != 0)
            {
                iRet = (MaxVal - ActVal) / iMax;
            }
            else
            {
                // MaxVal 0, the default of TransfertISOCode's last parameter, gives a step of 1
                // per chunk.
                iRet = 1;
            }

            return iRet;
        }

        #endregion




        /// <summary>
        /// Crée un programme vide pour tous les paths du NC
        /// </summary>
        /// <param name="_iMaxPath"></param>
        /// <returns></returns>
        private Int16 CreateEmptyPart(int _iMaxPath)
        {
            // Returns the first failing code. Otherwise it returns EW_OK, or the cnc_pdf_rdmain
            // code when the last path already had O9999; with _iMaxPath below 1 the loop does not
            // run.
            Int16 iRet = (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK;

            // Placeholder program O9999 holding only an M30 between the % markers.
            string sEmptyProg = "%\n<O9999>(empty_prg);\nM30\n%";

            for (int iPathNumber = 1; iPathNumber <= _iMaxPath; iPathNumber++)
            {
                // On se met sur le path cible
                iRet = FocasWrapper.cnc_setpath(m_Handle, (short)iPathNumber);

                SetNe9Protection(false);
                
                StringBuilder sb = new StringBuilder();
                // Room for the name that cnc_pdf_rdmain writes into sb; that call's return code is
                // not checked.
                sb.EnsureCapacity(244);

                iRet = FocasWrapper.cnc_pdf_rdmain(m_Handle, sb);
                // Example for path 2: the expected name is //CNC_MEM/USER/PATH2/O9999. Any other
                // main program on that path is replaced by downloading and selecting O9999.
                if (sb.ToString() != "//CNC_MEM/USER/PATH" + iPathNumber.ToString() + "/O9999")
                {
                    // Progress is null, so this download does not move the wait screen.
                    iRet = TransfertISOCode(iPathNumber, sEmptyProg, null);
                    if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                    {
                        return iRet;
                    }

                    iRet = ActivatePrg(iPathNumber, "O9999");
                    if (iRet != (int)Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.focas_ret.EW_OK)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// Teste si il est possible de difs sur le NC
        /// </summary>
        /// <param name="_File"></param>
        /// <param name="_Message"></param>
        /// <returns></returns>
        public bool CheckTransferReady(DNCFile _File, out string _Message)
        {
            // _Message receives a localization key, not display text. The result is true only for
            // a valid connection in edit mode with a matching machine type.
            bool bRet = false;

            _Message = "";

            //Check NC State
            if (m_Controller.NCState == Obnotec.TISIS.Services.Focas.Configuration.EnumNCState.ValidConnection)
            {
                //Check NC Mode
                if (m_Controller.NCMode == global::SolroTro.ServiceInterface.DataModel.MachineInfos.EnumNCMode.Edit)
                {
                    // The two machine-type enums are different types, so they are compared by
                    // numeric value.
                    if ((int)_File.Informations.MachineType == (int)m_Controller.MachineType)
                    {
                        _Message = "NCControllerCheckTransferReady";
                        bRet = true;
                    }
                    else
                    {
                        _Message = "NCControllerCheckTransferBadMachineType";
                        bRet = false;
                    }
                }
                else
                {
                    _Message = "NCControllerCheckTransferNotEditMode";
                    bRet = false;
                }
            }
            else if (m_Controller.NCState == Obnotec.TISIS.Services.Focas.Configuration.EnumNCState.Busy)
            {
                _Message = "NCControllerCheckTransferNCBusy";
                bRet = false;
            }
            else if (m_Controller.NCState == Obnotec.TISIS.Services.Focas.Configuration.EnumNCState.NoAnswer)
            {
                _Message = "NCControllerCheckTransferNCNoAnswer";
                bRet = false;
            }

            // Any NC state other than the three tested leaves _Message empty and returns false.
            return bRet;
        }



    }
}
