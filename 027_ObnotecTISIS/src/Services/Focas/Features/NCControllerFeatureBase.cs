using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Singletons;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.Services.Focas.Configuration;
using EnumNCMode = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumNCMode;

namespace Obnotec.TISIS.Services.Focas.Features
{
    /// <summary>
    /// Base class for some of the features of the NC controller.
    /// </summary>
    public abstract partial class NCControllerFeatureBase
    {
        /// <summary>
        /// The access to the controller
        /// </summary>
        protected readonly NCController m_Controller;

        /// <summary>
        /// Handle for the communication with the controller.
        /// </summary>
        protected ushort m_Handle;

        /// <summary>
        /// Number of path linked to the controller.
        /// </summary>
        protected short m_sMaxPath;

        /// <summary>
        /// Actual path of this object.
        /// </summary>
        protected short m_sActPath;

        /// <summary>
        /// Returned value of the last method calling.
        /// </summary>
        protected int m_sRet = ResourceReader.ReadInt32(27264);

        #region Constructor
        /// <summary>
        /// The default constructor.
        /// </summary>
        protected NCControllerFeatureBase(NCController _Controller)
        {
            // The handle stays at its default until ConnectNC succeeds, and every FOCAS call below
            // is made with it.
            m_Controller = _Controller;
        }
        #endregion

        /// <summary>
        /// Gets the handle for the communication with the controller.
        /// </summary>
        public ushort Handle
        {
            get { return m_Handle; }
            set { m_Handle = value; }
        }

        /// <summary>
        /// Force a PMC value to a new value.
        /// </summary>
        /// <param name="Data">Address to set</param>
        /// <param name="value">Value to set at this address</param>
        /// <returns>Result of the command call (0 for success)</returns>
        protected short ForceValue(PMCAddress Data, int value)
        {
            // This initial code is returned unchanged when there is no open handle, so no write is
            // attempted.
            short ret = (short)ResourceReader.ReadInt32(27148);

            // A zero handle means no connection: ConnectNC resets it on failure and the class
            // never opens one any other way.
            if (m_Handle != 0)
            {
                ret = (short)Wrapper.ObnotecUtilities.WritePMCValue(m_Handle, Data, value);
            }
            return ret;
        }

        /// <summary>
        /// Gets a PMC value.
        /// </summary>
        /// <param name="_Data">Address of the value</param>
        /// <param name="_Value">Returned value</param>
        /// <returns>Result of the command call (0 for success)</returns>
        protected short ReadValue(PMCAddress _Data, out int _Value)
        {
            // Both the return code and the output value are preset so that callers get defined
            // results when no connection exists.
            short ret = (short)ResourceReader.ReadInt32(27152);
            int Value = ResourceReader.ReadInt32(27156);

            if (m_Handle != 0)
            {
                int sValue = ResourceReader.ReadInt32(27160);
                ret = (short)Wrapper.ObnotecUtilities.GetPMCValue(m_Handle, _Data, ref sValue);
                // The output is only overwritten after a successful read, so a failed read leaves
                // the preset value in _Value.
                if (ret == 0)
                {
                    Value = sValue;
                }
            }
            _Value = Value;
            return ret;
        }

        /// <summary>
        /// Connect to the NC with the configuration set in parameter of the File Transfer.
        /// </summary>
        /// <param name="_Cfg">NC configuration</param>
        /// <returns>Result of the connect</returns>
        protected short ConnectNC(NCConfiguration _Cfg, WaitScreenInfo _Progress)
        {
            // The configured connection type decides which transport is used: one value opens an
            // Ethernet handle with address, port and timeout; any other opens a library handle
            // through cnc_allclibhndl2.
            if ((int)_Cfg.ConnectionType == ResourceReader.ReadInt32(27164))
            {
                m_sRet = FocasWrapper.cnc_allclibhndl3(_Cfg.Address, _Cfg.Port, _Cfg.Timeout, out m_Handle);
            }
            else
            {
                m_sRet = FocasWrapper.cnc_allclibhndl2(ResourceReader.ReadInt32(27168), out m_Handle);
            }
            // The path count read here bounds the loop in GetNCProgramList, so it has to be read
            // right after a successful connect.
            if (m_sRet == 0)
            {
                short sRet = FocasWrapper.cnc_rdpath(m_Handle, out m_sActPath, out m_sMaxPath);
            }
            else
                m_Handle = (ushort)ResourceReader.ReadInt32(27172);
            return (short)m_sRet;
        }


        /// <summary>
        /// Disconnect from the NC controller.
        /// </summary>
        /// <returns>Result of the disconnect</returns>
        protected short DisconnectNC(WaitScreenInfo _Progress)
        {
            short ret = (short)ResourceReader.ReadInt32(27176);
            // The handle is not reset after release, so later calls still see a non-zero value.
            if (m_Handle != 0)
            {
                ret = FocasWrapper.cnc_freelibhndl(m_Handle);
            }
            return ret;    
        }

        /// <summary>
        /// Check if the controller is in Edit mode.
        /// </summary>
        /// <returns>True if in Edit mode</returns>
        protected bool CheckModeEdit()
        {
            FocasWrapper.ODBST Status = new FocasWrapper.ODBST();
            // If the status read fails, the method returns false just as it would when the mode is
            // not Edit.
            if (FocasWrapper.cnc_statinfo(m_Handle, Status) == 0)
            {
                if ((EnumNCMode)Status.aut == EnumNCMode.Edit)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Request the NC to select a program as the active one.
        /// </summary>
        /// <param name="_iPath">Path of the program</param>
        /// <param name="_strPrgName">Name of the program selected</param>
        /// <returns>None 0 values for failure</returns>
        protected short ActivatePrg(int _iPath, string _strPrgName)
        {
            // The path has to be selected before the program, because the program name is resolved
            // on the active path; on failure the program is not selected.
            short ret = FocasWrapper.cnc_setpath(m_Handle, (short)_iPath);
            if (ret != 0)
            {
                return ret;
            }
            // The full program name is built the same way as in GetCNCProgramPath, and both have
            // to stay in step.
            string prgName = StringResources.ReadInternedString(65768) + _iPath + StringResources.ReadInternedString(65910) + _strPrgName;
            ret = FocasWrapper.cnc_select_program(m_Handle, prgName);
            return ret;
        }

        /// <summary>
        /// Gets the list of NC program available on the NC controller.
        /// </summary>
        /// <param name="_ProgramInfos">List of programs on the NC</param>
        protected short GetNCProgramList(out IList<NCProgramInfo> _ProgramInfos)
        {
            short ret = (short)ResourceReader.ReadInt32(27192);

            List<NCProgramInfo> ncPrgList = new List<NCProgramInfo>();
            // The loop visits m_sMaxPath consecutive paths starting at a configured first index;
            // with zero paths the list comes back empty.
            foreach (int iPath in Enumerable.Range(ResourceReader.ReadInt32(27196), m_sMaxPath))
            {
                // The result of the path switch is not checked, so a failed switch would list
                // programs from whatever path was active before.
                short sRet = FocasWrapper.cnc_setpath(m_Handle, (short)iPath);
                int iPrgNum = ResourceReader.ReadInt32(27200);
                int iMaxPrgNum = ResourceReader.ReadInt32(27208);                
                short listCount = (short)ResourceReader.ReadInt32(27204);


                while (listCount > ResourceReader.ReadInt32(27236))
                {
                    listCount = (short)ResourceReader.ReadInt32(27212);
                    // Each batch starts just past the highest program number seen so far, so the
                    // directory is read page by page.
                    iPrgNum = iMaxPrgNum + ResourceReader.ReadInt32(27216);
                    FocasWrapper.PRGDIR3 programList = new FocasWrapper.PRGDIR3();
                    // The returned value is overwritten on each batch and path, so the method
                    // reports only the last call's result.
                    ret = FocasWrapper.pdf_p_dir3(m_Handle, (short)ResourceReader.ReadInt32(27220), ref iPrgNum, ref listCount, programList);

                    // Reflection walks the PRGDIR3 fields and keeps only those whose name matches,
                    // each holding one directory entry.
                    FieldInfo[] fieldInfos = typeof(FocasWrapper.PRGDIR3).GetFields();
                    for (int iPrgInfos = ResourceReader.ReadInt32(27224); iPrgInfos < fieldInfos.Length; iPrgInfos += ResourceReader.ReadInt32(27232))
                    {
                        FieldInfo fieldInfo = fieldInfos[iPrgInfos];
                        if (fieldInfo.Name == StringResources.ReadInternedString(65913))
                        {
                            FocasWrapper.PRGDIR3_data fieldValue = (FocasWrapper.PRGDIR3_data)fieldInfo.GetValue(programList);
                            // An entry with number 0 is empty and is skipped.
                            if (fieldValue.number != 0)
                            {
                                if (fieldValue.number > iMaxPrgNum)
                                    iMaxPrgNum = fieldValue.number;

                                NCProgramChannelInfo PrgInfo = new NCProgramChannelInfo();
                                PrgInfo.Comment = fieldValue.comment;
                                PrgInfo.Path = iPath;
                                PrgInfo.Size = fieldValue.length;
                                // Only year through minute come from the controller, and seconds
                                // are set to a fixed configured value. Out-of-range date parts
                                // throw from the DateTime constructor.
                                PrgInfo.Date = new DateTime(fieldValue.mdate.year, fieldValue.mdate.month, fieldValue.mdate.day, fieldValue.mdate.hour, fieldValue.mdate.minute, ResourceReader.ReadInt32(27228));

                                // The same program number found on several paths is merged into
                                // one NCProgramInfo with one channel entry per path.
                                NCProgramInfo CurProgram = ncPrgList.FirstOrDefault(_Item => _Item.Number == fieldValue.number);
                                if (CurProgram == null)
                                {
                                    NCProgramInfo ncProgramInfo = new NCProgramInfo();
                                    ncProgramInfo.Number = fieldValue.number;
                                    CurProgram = ncProgramInfo;
                                    ncPrgList.Add(CurProgram);
                                }
                                CurProgram.ChannelInfos.Add(PrgInfo);
                            }
                        }
                    }
                }
            }
            _ProgramInfos = ncPrgList;

            return ret;
        }
        
        /// <summary>
        /// Gets the program path on the CNC for a given path.
        /// </summary>
        /// <param name="_Path">Channel to take in price</param>
        /// <param name="_ProgramName">Name of the program</param>
        /// <returns>CNC path</returns>
        protected string GetCNCProgramPath(int _Path, string _ProgramName)
        {
            return StringResources.ReadInternedString(65768) + _Path + StringResources.ReadInternedString(65910) + _ProgramName;
        }

        /// <summary>
        /// Apply NE9 protection to the CNC.
        /// </summary>
        /// <param name="_Protected">True for applying NE9 protection</param>
        protected void SetNe9Protection(bool _Protected)
        {
            short ret = (short)ResourceReader.ReadInt32(27240);
            FocasWrapper.IODBPSD_1 PSData = new FocasWrapper.IODBPSD_1();
            // The parameter is read first so that only one bit changes and the other bits are
            // written back as they were.
            ret = FocasWrapper.cnc_rdopmsg2(m_Handle, (short)ResourceReader.ReadInt32(27244), (short)ResourceReader.ReadInt32(27248), (short)ResourceReader.ReadInt32(27252), PSData);

            PSData.cdata = Wrapper.ObnotecUtilities.BitSet(PSData.cdata, (byte)ResourceReader.ReadInt32(27256), _Protected);

            ret = FocasWrapper.cnc_wropenmsg(m_Handle, (short)ResourceReader.ReadInt32(27260), PSData);
            // A failed write throws a FocasException carrying the FOCAS return code, unlike the
            // other methods, which return their codes.
            if (ret != 0)
            {
                FocasException ex = new FocasException(StringResources.ReadInternedString(65920));
                ex.ErrorCode = ret;
                ex.Location = StringResources.ReadInternedString(65983);
                throw ex;
            }
        }
    }
}
