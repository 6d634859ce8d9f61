/*
 * Holds one motion phase (its kind, start and end speeds and step count) with a shared Computer,
 * and derives the phase's curvilinear length and step count from them. GetCurvLen dispatches on
 * m_ulPhase: up, down and stop phases pass the step count and a second count, scaled by an
 * embedded integer, to Computer.CalculateCurvLen, and cruise multiplies the step count by the
 * start speed. GetNbStep scales the count the same way except for cruise and a phase of 0.
 */
using System;
using EmbeddedResources;
using Obnotec.TISIS.Interpolator.Data;

namespace Obnotec.TISIS.Interpolator {
  internal class ComputerProcess : Object{

    #region Variables / Constructeur

    public ulong m_ulPhase;     // Phase
    public double m_dStartSpeed;  // Vitesse au Début
    public double m_dEndSpeed;    // Vitesse à la Fin
    public long m_lStepPhase; // pulse
    public Computer Calculator;

    /// <summary>
    /// The phase starts at PHASE_NULL, so GetCurvLen throws until m_ulPhase is set to one of the
    /// four handled phases.
    /// </summary>
    public ComputerProcess() {
      this.m_ulPhase = ComputerConstant.PHASE_NULL;      
      this.m_dStartSpeed = 0.0;      
      this.m_dEndSpeed = 0.0;
      this.m_lStepPhase = 0;  

      this.Calculator = new Computer();     
    }

    /// <summary>
    /// The given Computer is kept by reference, so its state is shared with whoever created it.
    /// </summary>
    public ComputerProcess(ulong ulP, double dStartSp, double dEndSp, 
                           long lStepNeeded, Computer _Calculator)    {

      m_ulPhase = ulP;
      m_dStartSpeed = dStartSp;
      m_dEndSpeed = dEndSp;
      m_lStepPhase = lStepNeeded;//Pulse
      this.Calculator = _Calculator;
    }

    #endregion

    #region Method publiques

    public double GetCurvLen() {
      // C'est la longueur du chemin curviligne
      double dCurvLenActStep = 0;
      double dCurvLenStartStep = 0;
      double dCurvLen = 0;

      switch (m_ulPhase) { // en mm
        case ComputerConstant.PHASE_UP:
          // The result comes back through the ref argument dCurvLen; the start-step and
          // active-step lengths are filled too but not returned.
          Computer.CalculateCurvLen(this.Calculator, this.m_dStartSpeed, m_dEndSpeed, m_lStepPhase,
                                       m_lStepPhase * EmbeddedNumberReader.ReadInt32(3620), ref dCurvLen, ref dCurvLenStartStep, ref dCurvLenActStep);       
           break;
        case ComputerConstant.PHASE_DOWN:
          Computer.CalculateCurvLen(this.Calculator, m_dStartSpeed, m_dEndSpeed, m_lStepPhase,
                                      m_lStepPhase * EmbeddedNumberReader.ReadInt32(3624), ref dCurvLen, ref dCurvLenStartStep, ref dCurvLenActStep);
          break;
        case ComputerConstant.PHASE_CRUISE:
          // Cruise runs at constant speed, so length is steps times speed, e.g. 200 steps at 0.25
          // gives 50.
          dCurvLen = m_lStepPhase * m_dStartSpeed;
          break;
        case ComputerConstant.PHASE_STOP:
          // A stop ignores m_dEndSpeed and uses an embedded double as the final speed.
          Computer.CalculateCurvLen(this.Calculator, m_dStartSpeed, EmbeddedNumberReader.ReadDouble(3628), 
                                       m_lStepPhase, m_lStepPhase * EmbeddedNumberReader.ReadInt32(3636), ref dCurvLen, ref dCurvLenStartStep, ref dCurvLenActStep);
          break;
        // PHASE_NULL and any combined or unknown value land here.
        default:
          throw (new CalculatorException(CommonMessages.Get(CommonMessages.SEQUENCE_ERROR), GetType().FullName));
      }

      return dCurvLen;
    }

    public long GetNbStep() {
      // SEG_VIERGE and PHASE_NULL are both 0, so an unset phase counts no steps.
      if (this.m_ulPhase == ComputerConstant.SEG_VIERGE) {
        return 0;
      } else if (this.m_ulPhase == ComputerConstant.PHASE_CRUISE) {
        return this.m_lStepPhase; // pulse
      } else return m_lStepPhase * EmbeddedNumberReader.ReadInt32(3648);
    }

    #endregion Method publiques
  }
}
