/*
 * Interprets a G929 spindle orientation block from an ISO program: it reads an optional C angle
 * and an optional A mode, resolves the modal spindle and its linked spindle from the T and R
 * words, and reports any mismatch or coupling conflict. CreateInstance builds a fresh object for
 * each code element, and InterpreteFunction then fills the two protected fields through range
 * checks. Those fields decide which orientation auxiliary functions (HD, EHD, HG, EHG) are written
 * for the spindle. Interpretation ends by marking the calculation finished and checking the
 * spindle coordinate system rotation.
 */
using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(HelpIdent = "G929",
    Name = "ISOAnalyzerG929_ShiftingOrientationSpindle")]
    [MacroParameters(LineOrder = 1,
        KeyName = "C",
        ParameterName = "Angle",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G929_C_PTO.png",
        Description = "ISOAnalyzerAngleSpindleShiftingDescription",
        DefaultText = "0",
        UnitType = EnumUnitType.Angle,
        IsOptional = true,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerAngleSpindleShiftingName")]
    [MacroParameters(LineOrder = 2,
        KeyName = "A",
        ParameterName = "ModePositionningOrShynchro",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G929_A_PTO.png",
        Description = "ISOAnalyzerModeSpindleShiftingDescription",
        DefaultText = null,
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerModeSpindleShiftingName")]
    public partial class G929_ShiftingOrientationSpindle : MacroFunctionBase
    {
        #region Methodes d'assistant de tournage
        /// <summary>
        /// Returns a new instance rather than this, so the mode and angle fields of one G929 block
        /// never carry over into another; the new object and the code element are handed to
        /// Functions before it is returned.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G929_ShiftingOrientationSpindle l_Spindle = new G929_ShiftingOrientationSpindle();
            Functions(l_Spindle, _FunctionCodeElement);
            return l_Spindle;
        }
        #endregion

        #region Constructeur
        public G929_ShiftingOrientationSpindle()
        {

        }
        #endregion


        /// <summary>
        /// Mode read from A, kept within 0 to 3 by CheckFunctionConditions; only the Positionning
        /// and Synchronization enum values select an output branch, and any other value raises the
        /// execution-mode message.
        /// </summary>
        protected int m_ModePosOrSynchro = 0;
        /// <summary>
        /// Angle read from C in degrees; a negative value is replaced by its absolute value once
        /// validation is done.
        /// </summary>
        protected double m_OrientationSpindle = 0;

        protected override void InterpreteFunction()
        {
            // Starts false; set when C is given and cleared again for a negative C, so the EHD
            // entry switches between Orientation_Angle and Orientation_ZeroPiece.
            bool l_AnglePresent = false;
            int l_SpindleReg = 0;
            int l_LinkedSpindleReg = 0;

            if (GetExistParameter(EnumCode.C))
            {
                l_AnglePresent = true;
            }

            // Resolves the register of the spindle to orient from the T word, using T's default
            // when T is absent; the presence of S is passed along as well.
            l_SpindleReg = L6Z1MG_SB_SynchName.GetSynchronizedModalSpindle(this, GetValueParameter(EnumCode.T), GetDefaultValueParameter(EnumCode.T),  GetExistParameter(EnumCode.S), GetExistParameter(EnumCode.T));
            // Same lookup driven by R, giving the register of the linked spindle that is checked
            // for coupling in synchronization mode.
            l_LinkedSpindleReg = L6Z1MG_SB_SynchName.GetSynchronizedModalSpindle(this, GetValueParameter(EnumCode.R), GetDefaultValueParameter(EnumCode.R),  GetExistParameter(EnumCode.S), GetExistParameter(EnumCode.R));
            
            // The modal spindle must agree with NumSpindleParameter; a mismatch only raises a
            // message and interpretation continues.
            if (l_SpindleReg == (int) EnumSpindleRegister.Master)
            {
                if (NumSpindleParameter != (int)EnumSpindleRegister.Master)
                {
                    NotifyInterpreterMessage(GetStringTableValue("ISOAnalyzerG929_ModalMaster"));
                }
            }
            else if (l_SpindleReg == (int)EnumSpindleRegister.Slave)
            {
                if (NumSpindleParameter != (int)EnumSpindleRegister.Slave)
                {
                    NotifyInterpreterMessage(GetStringTableValue("ISOAnalyzerG929_ModalSlave"));
                
                }
            }
            else
            {
                // A register that is neither master nor slave means the modal spindle was not
                // changed, which is reported but not treated as fatal.
                NotifyInterpreterMessage(GetStringTableValue("ISOAnalyzerG929_NotModifedModal"));
            }

            CheckExecutionMode();

            // A is checked before the mode is used below, so m_ModePosOrSynchro holds the
            // validated or default value by the time the branches run.
            CheckFunctionConditions(EnumCode.A, ref m_ModePosOrSynchro, _MinimumValue: 0, _MaximumValue: 3, _CheckPrecision: false, _CheckDefaultValue: true);

            // Bounds are widened by the tolerance fields; with both tolerances at 0, C-400 falls
            // outside while C-360 and C360 are accepted.
            CheckFunctionConditions(EnumCode.C, ref m_OrientationSpindle, "ISOAnalyzerAngleSpindleShiftingName", _CheckPrecision: false, _CheckDefaultValue: true, _MinimumValue: -360  + m_MinValueToler  , _MaximumValue: 360  + m_MaxValueToler );

            // In synchronization mode, the linked spindle's name is the translated spindle label
            // followed by the register number, so register 2 gives that label with "2" appended.
            if (m_ModePosOrSynchro == (int)EnumTypePositionningOrShynchro.Synchronization)
            {
                string l_LinkedSpindleName = string.Concat(GetStringTableValue("ISOAnalyzer_Spindle"), (l_LinkedSpindleReg).ToString());
                SpindleRegister l_LinkedSpindleReg1 = SpindleRegister.GetLinkedSpindleRegister(this, l_LinkedSpindleName);
                // Any of the three coupling states (synchronized, waste, multi-rotation synchro)
                // triggers a message that carries the linked spindle name as its argument.
                if (SpindleRegister.GetSpindleCoupling(this, l_LinkedSpindleReg1) == Constants.I_ECoupling.I_Synchronized || SpindleRegister.GetSpindleCoupling(this, l_LinkedSpindleReg1) == Constants.I_ECoupling.I_Waste || SpindleRegister.GetSpindleCoupling(this, l_LinkedSpindleReg1) == Constants.I_ECoupling.I_Synchro_MultiRotation)
                {
                    List<object> l_LString = new List<object>();
                    l_LString.Add(l_LinkedSpindleName);
                    ApplyMessageTableText(GetStringTableValue("ISOAnalyzerG929_SpindleSynchro"), l_LString);
                }
            }
 
            // Example: C-90 becomes 90 and l_AnglePresent turns false, so the sign turns the
            // request into a zero-piece orientation at 90 rather than an angle orientation.
            if (IsExistParameter("C"))
            {
                if (m_OrientationSpindle < 0)
                {
                    l_AnglePresent = false;
                    m_OrientationSpindle = Math.Abs(m_OrientationSpindle);
                }
            }

            // With neither A nor C, HD records positioning mode for the resolved spindle register
            // and the other three entries are reset to zero.
            if (!IsExistParameter("A") && !IsExistParameter("C"))
            {
                XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineHD, 0, l_SpindleReg, (int)EnumModeSpindle.PositionningMode);
                XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHD, 0, 0, 0);
                XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineHG, 0, 0, 0);
                XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHG, 0, 0, 0);
            }
            else
            {
                // The angle is truncated to an integer before it is stored, so C45.7 writes 45,
                // and the D1 and D2 values are derived from that same truncated angle.
                XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineHD, (int)m_OrientationSpindle, XM29MG_AuxFunctions.GetTypeFunctionAuxiliary_D1(this, (int)m_OrientationSpindle), XM29MG_AuxFunctions.GetTypeFunctionAuxiliary_D2(this, (int)m_OrientationSpindle));

                // The positioning and synchronization branches write identical entries and differ
                // only in the order in which HG and EHG are cleared.
                if (m_ModePosOrSynchro == (int)EnumTypePositionningOrShynchro.Positionning)
                {
                    if (l_AnglePresent)
                    {
                        XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHD, (int)EnumFonctionOrineEHD.Orientation_Angle, 0, 0);
                    }
                    else
                    {
                        XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHD, (int)EnumFonctionOrineEHD.Orientation_ZeroPiece, 0, 0);
                    }

                    XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineHG, 0, 0, 0);
                    XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHG, 0, 0, 0);
                }
                else if (m_ModePosOrSynchro == (int)EnumTypePositionningOrShynchro.Synchronization)
                {
                    if (l_AnglePresent)
                    {
                        XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHD, (int)EnumFonctionOrineEHD.Orientation_Angle, 0, 0);
                    }
                    else
                    {
                        XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHD, (int)EnumFonctionOrineEHD.Orientation_ZeroPiece, 0, 0);
                    }

                    XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineEHG, 0, 0, 0);
                    XM29MG_AuxFunctions.SetSpindleModeAuxFunctions_D1_D2(this, (int)L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType.FonctionOrineHG, 0, 0, 0);
                }
                else
                {
                    // Reached when A holds a value that matches neither mode; HD has already been
                    // written at this point.
                    NotifyInterpreterMessage(GetStringTableValue("ISOAnalyzer_NotAlExecutionMode"));
                }
            }

            // Runs after every branch, so the finish mark is set even when one of the messages
            // above was raised.
            L62XM_Values.SetFinishCalcul(this, 2);
            G29MG_ZcAnalyse.CheckCoordSystemSpindle_Rotation(this);
        }
    }
}
