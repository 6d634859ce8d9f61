/*
 * Sends the NC programs of a part file to a FOCAS controller, reports progress through a
 * WaitScreenInfo object, and then selects the uploaded program. SendPartFile drives the flow: it
 * combines the return codes of the preparation steps, lets SetProgramInfo write the programs
 * through WritePrograms and WriteMDIProgram, and only selects the program when every code is
 * normal. Progress changes are marshalled to the WPF dispatcher, because the wait screen object is
 * updated on the UI thread while the transfer runs elsewhere. The methods share the controller
 * handle m_Handle, the path count m_sMaxPath and the controller configuration. CanTransfer is a
 * separate check that depends on the controller model, control mode and path.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Features;
using Obnotec.TISIS.Services.Focas.Extension;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace Singletons
{
    internal partial class PartProgramLoader : NCControllerFeatureBase
    {
        #region Constructors
        public PartProgramLoader(NCController controller) : base(controller) { }
        #endregion
        /// <summary>
        /// Sends the specified part file to the controller.
        /// </summary>
        /// <param name="program">The part file to send.</param>
        /// <param name="waitScreenInfo">The wait screen info</param>
        public void SendPartFile(PartFile program, WaitScreenInfo waitScreenInfo)
        {
            // Codes are combined with a bitwise OR, so the result is normal only when both steps
            // return FOCAS_RET_NORMAL: 0|0 is 0, and any nonzero code makes the sum nonzero. The
            // combined value may not equal either code.
            short result = ReadMaxPath(m_Controller.Configuration, waitScreenInfo);

            result |= SetProgramInfo(program, waitScreenInfo);

            // Selection runs only when every step succeeded; otherwise the combined result is
            // reported to the caller through an exception.
            if (result == Nch_const.FOCAS_RET_NORMAL)
            {
                SelectUploadedProgram(program, waitScreenInfo);
            }

            // This runs before the failure check, so the wait screen is told the action stopped
            // whether or not the combined code is normal.
            NotifyActionStopped(waitScreenInfo);

            if (result != Nch_const.FOCAS_RET_NORMAL)
            {
                FocasException sendException = new FocasException("Sending the part file to the controller failed.");
                sendException.ErrorCode = result;
                throw sendException;
            }
        }

        private short SetProgramInfo(PartFile program, WaitScreenInfo waitScreenInfo)
        {
            short result = Nch_const.FOCAS_RET_NORMAL;

            // Dispatcher.Invoke is synchronous, and Send is its highest priority, so each progress
            // change is applied on the UI thread before the transfer continues.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, (Action)delegate
            {
                waitScreenInfo.BytesTransfered = ResourceReader.ReadInt32(56948);
            });
            // Only the Genius model does any work here; every other model returns FOCAS_RET_NORMAL
            // without writing a program.
            if (m_Controller.Model == NCControllerModel.Genius)
            {
                if (IsMounted)
                {
                    string sCurrentProgName;
                    DeviceWrapper.Genius.Cnc_rdprgnumd(m_Handle, out sCurrentProgName);
                    // Both program names must be numeric strings, or Convert.ToInt32 throws a
                    // FormatException that leaves this method.
                    int iCurrentProgNum = Convert.ToInt32(sCurrentProgName);
                    int iNewProgNum = Convert.ToInt32(program.Programs.First().MachineName);

                    // When the new program has the same number as the one currently loaded, the
                    // slots are prepared first, the programs are written, and the odd paths are
                    // adjusted afterwards; otherwise the programs are just written.
                    if (iNewProgNum == iCurrentProgNum)
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, (Action)delegate
                        {
                            waitScreenInfo.BytesTransfered = ResourceReader.ReadInt32(56952);
                            waitScreenInfo.Message = ResourceTools.GetString(StringResources.ReadInternedString(130597), ResourceReader.ReadInt32(56956) != 0);
                        });

                        result = SelectSlotSetNceIfMax(m_sMaxPath);
                        if (result != Nch_const.FOCAS_RET_NORMAL) { return result; }

                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, (Action)delegate
                        {
                            waitScreenInfo.BytesTransfered = ResourceReader.ReadInt32(56960);
                            waitScreenInfo.Message = ResourceTools.GetString(StringResources.ReadInternedString(130672), ResourceReader.ReadInt32(56964) != 0);
                        });

                        result = WritePrograms(program, waitScreenInfo);
                        if (result != Nch_const.FOCAS_RET_NORMAL) { return result; }

                        // Visits paths 1, 3, 5 and so on up to m_sMaxPath. A failure ends the
                        // loop, but the progress update below still runs before that code is
                        // returned.
                        for (int i = 1; i <= m_sMaxPath; i += 2)
                        {
                            result = PathControlAdjustNce(i, StringResources.ReadInternedString(23945) + iCurrentProgNum.ToString());
                            if (result != Nch_const.FOCAS_RET_NORMAL) { break; }
                        }
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, (Action)delegate
                        {
                            waitScreenInfo.BytesTransfered = ResourceReader.ReadInt32(56968);
                            waitScreenInfo.Message = ResourceTools.GetString(StringResources.ReadInternedString(130751), ResourceReader.ReadInt32(56972) != 0);
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, (Action)delegate
                        {
                            waitScreenInfo.BytesTransfered = ResourceReader.ReadInt32(56976);
                            waitScreenInfo.Message = ResourceTools.GetString(StringResources.ReadInternedString(130672), ResourceReader.ReadInt32(56980) != 0);
                        });

                        result = WritePrograms(program, waitScreenInfo);
                        if (result != Nch_const.FOCAS_RET_NORMAL) { return result; }
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, (Action)delegate
                        {
                            waitScreenInfo.BytesTransfered = ResourceReader.ReadInt32(56984);
                            waitScreenInfo.Message = ResourceTools.GetString(StringResources.ReadInternedString(130751), ResourceReader.ReadInt32(56988) != 0);
                        });
                    }
                }
                else
                {
                    // A controller that is not mounted yields FOCAS_RET_OTHER_ERROR, which makes
                    // SendPartFile throw.
                    result = Nch_const.FOCAS_RET_OTHER_ERROR;
                }
            }
            return result;
        }

        private short WritePrograms(PartFile program, WaitScreenInfo waitScreenInfo)
        {
            short result = Nch_const.FOCAS_RET_NORMAL;
            // The +1 here and the 1 that totalBytes starts from keep the scaling from dividing by
            // zero when the programs are empty.
            int neededBytes = waitScreenInfo.TotalBytesToTransfer - waitScreenInfo.BytesTransfered + 1;

            // The list of programs is built from the part file's first program through the program
            // tree.
            List<NCProgram> ncProgramsToWrite = ProgramTree.Create(program).GetNCPrograms(program, program.Programs.First());

            int totalBytes = 1;
            foreach (NCProgram ncProgram in ncProgramsToWrite)
            {
                totalBytes += ncProgram.RawContent.Length;
            }

            int currentBytePosition = waitScreenInfo.BytesTransfered;
            // Programs are written in path order, and each one advances the progress target by its
            // share of the remaining bytes. Example: with a total of 1000 and 200 already sent,
            // neededBytes is 801; programs of 300 and 100 bytes make totalBytes 401, so the
            // targets become 200+599=799 and then 799+199=998.
            foreach (NCProgram ncProgram in ncProgramsToWrite.OrderBy(ncp => ncp.PathNumber))
            {
                currentBytePosition += ncProgram.RawContent.Length * neededBytes / totalBytes;

                result = WriteMDIProgram(ncProgram.PathNumber, ncProgram.RawContent, waitScreenInfo, currentBytePosition);

                // The first failing write stops the loop, and its code is returned.
                if (result != Nch_const.FOCAS_RET_NORMAL) { break; }
            }
            return result;
        }

        private void SelectUploadedProgram(PartFile program, WaitScreenInfo waitScreenInfo)
        {
            string programMachineName = program.Programs.First().MachineName;

            // The machine name is matched against a pattern from the string resources; a named
            // group supplies the program number. A name that does not match selects nothing.
            Match m = new Regex(StringResources.ReadInternedString(65433)).Match(programMachineName);

            if (m.Success)
            {
                int o = Convert.ToInt32(m.Groups[StringResources.ReadInternedString(65474)].Value);
                // Both adjustments run whatever the first one returns, and their codes are not
                // passed back to the caller.
                short result = PathControlAdjustNce(m_Controller.Configuration.Path, o);
                result = PathControlAdjustNce(m_Controller.Configuration.MainPath, ResourceReader.ReadInt32(26880));
            }
        }


        /// <summary>
        /// Writes a program to the given path of the NC controller.
        /// </summary>
        /// <param name="path">The controller path the program is written to.</param>
        /// <param name="rawContent">The content of the program to download.</param>
        /// <param name="waitScreenInfo">Progress info object</param>
        /// <param name="currentBytePosition">Progress position to reach once the program is written</param>
        /// <returns></returns>
        private short WriteMDIProgram(int path, string rawContent, WaitScreenInfo waitScreenInfo, int currentBytePosition = 0)
        {
            // The controller path is selected first, so the download that follows goes to that
            // path's program folder.
            short result = FocasWrapper.cnc_setpath(m_Handle, (short)path);

            string folder = GetProgramFolder(path, "");
            // Any download session still open is ended before a new one starts; the code of this
            // call is discarded.
            result = FocasWrapper.cnc_dwnend4(m_Handle);
            result = FocasWrapper.cnc_dwnstart4(m_Handle, (short)ResourceReader.ReadInt32(26884), folder);
            if (result != 0)
            {
                FocasException startException = new FocasException(StringResources.ReadInternedString(65487));
                startException.ErrorCode = result;
                startException.FunctionName = StringResources.ReadInternedString(65542);
                throw startException;
            }

            // The content is consumed from the front as the controller accepts it, so the
            // StringBuilder always holds the part not yet sent.
            StringBuilder content = new StringBuilder(rawContent);
            int bytesRemaining = content.Length;
            while (bytesRemaining > 0)
            {
                int length = bytesRemaining;
                // length goes in as the number of characters offered and comes back as the number
                // the controller accepted.
                result = FocasWrapper.cnc_download4(m_Handle, ref length, content);
                // When the call returns the code read from resources, nothing is removed, and the
                // same remaining content is offered again on the next pass.
                if (result != ResourceReader.ReadInt32(26888))
                {
                    if (result == 0)
                    {
                        // Callers that pass null, such as SelectSlotSetNceIfMax, get the write
                        // without any progress update.
                        if (waitScreenInfo != null)
                        {
                            int offset = ComputeCurrentBytePosition(bytesRemaining, length, currentBytePosition, waitScreenInfo.BytesTransfered);
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, () =>
                            {
                                waitScreenInfo.BytesTransfered += offset;
                            });
                        }
                        // Only the accepted characters are removed, so a partial acceptance leaves
                        // the rest for the next call.
                        content.Remove(0, length);
                        bytesRemaining -= length;
                    }
                    if (result != 0)
                    {
                        // The detailed error number is read from the controller and stored in the
                        // exception next to the call's own code.
                        FocasWrapper.ODBERR error = new FocasWrapper.ODBERR();
                        FocasWrapper.cnc_getdtailerr(m_Handle, error);
                        FocasException downloadException = new FocasException(StringResources.ReadInternedString(65569));
                        downloadException.ErrorCode = result;
                        downloadException.FunctionName = StringResources.ReadInternedString(65618);
                        downloadException.DetailErrorCode = error.err_no;
                        throw downloadException;
                    }
                }
            }

            // Closing the session can fail on its own; that failure is also thrown with its
            // detailed error number.
            result = FocasWrapper.cnc_dwnend4(m_Handle);
            if (result != 0)
            {
                FocasWrapper.ODBERR error = new FocasWrapper.ODBERR();
                FocasWrapper.cnc_getdtailerr(m_Handle, error);
                FocasException endException = new FocasException(StringResources.ReadInternedString(65645));
                endException.ErrorCode = result;
                endException.FunctionName = StringResources.ReadInternedString(65690);
                endException.DetailErrorCode = error.err_no;
                throw endException;
            }
            return result;
        }

        /// <summary>
        /// Splits the remaining progress evenly over the calls still expected. Example: 1000 bytes
        /// remaining with 256 accepted gives ceil(3.9)=4 calls; with a target of 800 and 400
        /// already shown, each call adds (800-400)/4=100.
        /// </summary>
        private int ComputeCurrentBytePosition(int bytesRemaining, int bytesWritten, int targetBytePosition, int bytesTransfered)
        {
            int progressCount = (int)Math.Ceiling(bytesRemaining / (double)bytesWritten);

            int currentBytePosition;
            // A target of zero, which is WriteMDIProgram's default, uses the fixed step read from
            // resources instead of the split.
            if (progressCount != 0 && targetBytePosition != 0)
            {
                currentBytePosition = (targetBytePosition - bytesTransfered) / progressCount;
            }
            else
            {
                currentBytePosition = ResourceReader.ReadInt32(26908);
            }

            return currentBytePosition;
        }

        /// <summary>
        /// For each path, the main program name is read in edit mode. When it equals a name built
        /// around the path number, a placeholder program is written to that path and the path is
        /// adjusted. The first failing code is returned at once.
        /// </summary>
        private short SelectSlotSetNceIfMax(int maxPath)
        {
            short result = (short)ResourceReader.ReadInt32(26912);
            string emptyProgram = StringResources.ReadInternedString(65713);

            // The start value and the step of this loop both come from resources, so which paths
            // are visited is set there.
            for (int path = ResourceReader.ReadInt32(26916); path <= maxPath; path += ResourceReader.ReadInt32(26932))
            {
                short pathResult = FocasWrapper.cnc_setpath(m_Handle, (short)path);
                SetEditMode(ResourceReader.ReadInt32(26920) != 0);
                StringBuilder mainProgram = new StringBuilder();
                mainProgram.Capacity = ResourceReader.ReadInt32(26924);
                result = FocasWrapper.cnc_pdf_rdmain(m_Handle, mainProgram);
                if (mainProgram.ToString() == StringResources.ReadInternedString(65768) + path.ToString() + StringResources.ReadInternedString(65807))
                {
                    result = WriteMDIProgram(path, emptyProgram, null, ResourceReader.ReadInt32(26928));
                    if (result != 0) { return result; }

                    result = PathControlAdjustNce(path, StringResources.ReadInternedString(65820));
                    if (result != 0) { return result; }
                }
            }
            return result;
        }

        /// <summary>
        /// Reports whether a part file may be transferred and sets a message to show. Genius allows
        /// it only in the matching control mode when the controller path equals the program's
        /// channel number; i16i and i64 always refuse; other models allow it with an empty message.
        /// </summary>
        public bool CanTransfer(PartFile program, out string message)
        {
            bool result = true;
            message = "";

            if (m_Controller.Model == NCControllerModel.Genius)
            {
                if ((int)m_Controller.ControlMode == ResourceReader.ReadInt32(26940))
                {
                    // The channel number comes from the proxy that FileConverter generates from
                    // the part file.
                    if (m_Controller.Path == FileConverter.GenerateFromProxy(program).ChannelNumber)
                    {
                        message = Resource_txt.CAN_DELETE;
                        result = true;
                    }
                    else
                    {
                        message = Resource_txt.CANT_DELETE_WRONG_PATH;
                        result = false;
                    }
                }
                else
                {
                    // In any other control mode, both the message and the result are taken from
                    // resources.
                    message = StringResources.ReadInternedString(64992);
                    result = ResourceReader.ReadInt32(26952) != 0;
                }
            }
            else if (m_Controller.Model == NCControllerModel.i16i)
            {
                message = Resource_txt.CANT_DELETE;
                result = false;
            }
            else if (m_Controller.Model == NCControllerModel.i64)
            {
                message = Resource_txt.CANT_DELETE_UNDEFINED;
                result = false;
            }

            return result;
        }
    }
}
