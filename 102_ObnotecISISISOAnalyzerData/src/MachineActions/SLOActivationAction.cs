 using System;
 using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
 {
    /// <summary>
    /// This class defines a oscillation feature
    /// </summary>
    public class SLOActivationAction : MachineAction, ICloneable
    {
       /// <summary>
       /// Defines if the oscilation is activated (<code>true</code>) or deactivated (<code>false</code>)
       /// </summary>
       private bool mActivation;
       /// <summary>
       /// Gets or sets activation/deactivation
       /// </summary>
       public bool Activation
       {
          get { return mActivation; }
          set { mActivation = value; }
       }
       /// <summary>
       /// Defines the oscillation movement's frequency
       /// </summary>
       private double mFrequencyOscillation;
       /// <summary>
       /// Gets or sets the oscillation frequency
       /// </summary>
       public double FrequencyOscillation
       {
          get { return mFrequencyOscillation; }
          set { mFrequencyOscillation = value; }
       }
       /// <summary>
       /// Defines the oscillation movement's amplitude
       /// </summary>
       private double mAmplitudeOscillation;
       /// <summary>
       /// Gets or sets the oscillation amplitude
       /// </summary>
       public double AmplitudeOscillation
       {
          get { return mAmplitudeOscillation; }
          set { mAmplitudeOscillation = value; }
       }
       /// <summary>
       /// Defines the axis where the oscillation takes place
       /// </summary>
       private Axis mOscillationAxis;
       /// <summary>
       /// Gets or sets the axis where the oscillation takes place
       /// </summary>
       public Axis OscillationAxis
       {
          get { return mOscillationAxis; }
          set { mOscillationAxis = value; }
       }
       /// <summary>
       /// Defines the other oscillation axis
       /// </summary>
       private Axis mOtherOscillationAxis;
       /// <summary>
       /// Gets or sets the other oscillation axis
       /// </summary>
       public Axis OtherOscillationAxis
       {
          get { return mOtherOscillationAxis; }
          set { mOtherOscillationAxis = value; }
       }
       /// <summary>
       /// Defines the spindle that is activated
       /// </summary>
       private Spindle mSpindle;
       /// <summary>
       /// Gets or sets the spindle to be activated
       /// </summary>
       public Spindle Spindle
       {
          get { return mSpindle; }
          set { mSpindle = value; }
       }
       /// <summary>
       /// Constructor of the class
       /// </summary>
       public SLOActivationAction()
          : base()
       {
          // Activation, frequency and amplitude start from the global machine settings, so a new
          // action reflects the configured automatic oscillation defaults rather than zero.
          mActivation = GlobalSettings.MachineParameters.PLCReadingGeneralParameters.AutomaticOscillationActivation;
          mFrequencyOscillation = GlobalSettings.MachineParameters.Constants.AutomaticOscillationFrequency;
          mAmplitudeOscillation = GlobalSettings.MachineParameters.Constants.AutomaticOscillationAmplitude;
          // Axes and spindle start null; ActivationCommand dereferences mSpindle when Activation
          // is true and the axis matches, so the spindle must be set before then.
          mOscillationAxis = null;
          mOtherOscillationAxis = null;
          mSpindle = null;
       }
       #region IActivationAction Members
       /// <summary>
       /// Gets the activation command
       /// </summary>
       /// <param name="_Axis">The axis for which the activation command has to be built</param>
       /// <returns>The activation command</returns>
       public string ActivationCommand(Axis _Axis)
       {
          // An axis that is neither oscillation axis gets only the M30 suffix appended to this
          // empty string.
          string strCommand = "";
          string strCommandOscillation = GlobalSettings.CommandLanguageManagement.OscillationAutomatic;
          // Only the main oscillation axis, and only when a second axis exists, carries the
          // coupling text; reference equality decides the match.
          if (_Axis == mOscillationAxis && mOtherOscillationAxis != null)
          {
             // Duration is scaled by FXSTW and rounded to an integer, for example 2.5 times 100
             // gives 250; deactivation uses the G95New2 format with that value alone.
             strCommand = (!mActivation) ? 
                          String.Format(GlobalSettings.CommandLanguageManagement.G95New2, (int)Math.Round(mDuration * GlobalSettings.MachineParameters.ActualChannel.Constants.FXSTW)) :
                          String.Format(strCommandOscillation, (int)Math.Round(mDuration * GlobalSettings.MachineParameters.ActualChannel.Constants.FXSTW),
                                                               mFrequencyOscillation,
                                                               mAmplitudeOscillation,
                                                               GlobalSettings.CommandLanguageManagement.OscillationCoupling,
                                                               mSpindle.ToString());
          }
          else if (_Axis == mOtherOscillationAxis || _Axis == mOscillationAxis)
             strCommand = (!mActivation) ? 
                          String.Format(GlobalSettings.CommandLanguageManagement.G95New2, (int)Math.Round(mDuration * GlobalSettings.MachineParameters.ActualChannel.Constants.FXSTW)) :
                          String.Format(strCommandOscillation, (int)Math.Round(mDuration * GlobalSettings.MachineParameters.ActualChannel.Constants.FXSTW), 
                                                               mFrequencyOscillation,
                                                               mAmplitudeOscillation,
                                                               "",
                                                               mSpindle.ToString());
          // Return the activation command
          return strCommand + GlobalSettings.CommandLanguageManagement.M30;
       }
       #endregion

       #region ICloneable Members
       /// <summary>
       /// Clones the object
       /// </summary>
       /// <returns>OscillationAction object with the same structure</returns>
       public object Clone()
       {
          // Setting new oscillation action object
          SLOActivationAction _SLOActivationAction = new SLOActivationAction();
          // Setting properties
          _SLOActivationAction.Activation = mActivation;
          _SLOActivationAction.AmplitudeOscillation = mAmplitudeOscillation;
          _SLOActivationAction.FrequencyOscillation = mFrequencyOscillation;
          // Axes and spindle are shared references, not copied, so the clone and the source point
          // to the same objects.
          _SLOActivationAction.OscillationAxis = mOscillationAxis;
          _SLOActivationAction.OtherOscillationAxis = mOtherOscillationAxis;
          _SLOActivationAction.Spindle = mSpindle;
          // Duration is copied after construction; the constructor takes the other values from
          // global settings, so each must be assigned here explicitly.
          _SLOActivationAction.Duration = mDuration;
          // Return the object
          return _SLOActivationAction;
       }
       #endregion
    }
 }
