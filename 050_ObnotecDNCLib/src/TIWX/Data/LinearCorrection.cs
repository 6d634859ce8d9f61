using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Obnotec.DNCLib.TIWX.Data.Enum;

namespace Obnotec.DNCLib.TIWX.Data
{
    /// <summary>
    /// LinearCorrection
    /// </summary>
    public class LinearCorrection : INotifyPropertyChanged, ICloneable
    {
        #region Properties
		#region IsActive
		/// <summary>
		/// Membre Privé IsActive
		/// </summary>
        private bool m_IsActive;

		/// <summary>
		/// Accesseur publique sur IsActive
		/// </summary>
		[XmlElement]
		public bool IsActive
		{
			// IsActive is part of the IsDefault check and is copied by Clone.
			get { return m_IsActive; }
			// Every setter raises PropertyChanged even when the new value equals the old one, so
			// listeners see each assignment, including those made by Clone and by deserialization.
			set
			{
				m_IsActive = value;
				this.OnPropertyChanged();
			}
		}
		#endregion

		#region IsWearCompensation
		/// <summary>
		/// Membre Privé IsWearCompensation
		/// </summary>
        private bool m_IsWearCompensation;
        /// <summary>
        /// Accesseur publique sur IsWearCompensation
        /// </summary>
        [XmlElement]
        public bool IsWearCompensation
		{
			get { return m_IsWearCompensation; }
			set
			{
				m_IsWearCompensation = value;
				this.OnPropertyChanged();
			}
		}
		#endregion

		#region PartNumberBeforeStartRamp1
		/// <summary>
		/// Membre Privé PartNumberBeforeStartRamp1
		/// </summary>
        private int m_PartNumberBeforeStartRamp1;

		/// <summary>
		/// Accesseur publique sur PartNumberBeforeStartRamp1
		/// </summary>
		[XmlElement]
		public int PartNumberBeforeStartRamp1
		{
			get { return m_PartNumberBeforeStartRamp1; }
			set
			{
				m_PartNumberBeforeStartRamp1 = value;
				this.OnPropertyChanged();
			}
		}
		#endregion

		#region PartNumberPerIncrementRamp1
		/// <summary>
		/// Membre Privé PartNumberPerIncrementRamp1
		/// </summary>
        private int m_PartNumberPerIncrementRamp1;

        /// <summary>
        /// Accesseur publique sur PartNumberPerIncrementRamp1
        /// </summary>
        [XmlElement]
        public int PartNumberPerIncrementRamp1
        {
            get { return m_PartNumberPerIncrementRamp1; }
            set
            {
                m_PartNumberPerIncrementRamp1 = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region WearIncrementPerPartNumberForRamp1
        /// <summary>
        /// Membre Privé WearIncrementPerPartNumberForRamp1
        /// </summary>
        private double m_WearIncrementPerPartNumberForRamp1;

        /// <summary>
        /// Accesseur publique sur WearIncrementPerPartNumberForRamp1
        /// </summary>
        [XmlElement]
        public double WearIncrementPerPartNumberForRamp1
        {
            get { return m_WearIncrementPerPartNumberForRamp1; }
            set
            {
                m_WearIncrementPerPartNumberForRamp1 = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region TotalPartNumberForRamp1
        /// <summary>
        /// Membre Privé TotalPartNumberForRamp1
        /// </summary>
        private int m_TotalPartNumberForRamp1;

        /// <summary>
        /// Accesseur publique sur TotalPartNumberForRamp1
        /// </summary>
        [XmlElement]
        public int TotalPartNumberForRamp1
        {
            get { return m_TotalPartNumberForRamp1; }
            set
            {
                m_TotalPartNumberForRamp1 = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region PartNumberPerIncrementRamp2
        /// <summary>
        /// Membre Privé PartNumberPerIncrementRamp2
        /// </summary>
        private int m_PartNumberPerIncrementRamp2;

        /// <summary>
        /// Accesseur publique sur PartNumberPerIncrementRamp2
        /// </summary>
        [XmlElement]
        public int PartNumberPerIncrementRamp2
        {
            get { return m_PartNumberPerIncrementRamp2; }
            set
            {
                m_PartNumberPerIncrementRamp2 = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region WearIncrementPerPartNumberForRamp2
        /// <summary>
        /// Membre Privé WearIncrementPerPartNumberForRamp2
        /// </summary>
        private double m_WearIncrementPerPartNumberForRamp2;

        /// <summary>
        /// Accesseur publique sur WearIncrementPerPartNumberForRamp2
        /// </summary>
        [XmlElement]
        public double WearIncrementPerPartNumberForRamp2
        {
            get { return m_WearIncrementPerPartNumberForRamp2; }
            set
            {
                m_WearIncrementPerPartNumberForRamp2 = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region TotalPartNumberForRamp2
        /// <summary>
        /// Membre Privé TotalPartNumberForRamp2
        /// </summary>
        private int m_TotalPartNumberForRamp2;

        /// <summary>
        /// Accesseur publique sur TotalPartNumberForRamp2
        /// </summary>
        [XmlElement]
        public int TotalPartNumberForRamp2
        {
            get { return m_TotalPartNumberForRamp2; }
            set
            {
                m_TotalPartNumberForRamp2 = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region GlobalPartCounter
        /// <summary>
        /// Membre Privé GlobalPartCounter
        /// </summary>
        private int m_GlobalPartCounter;

        /// <summary>
        /// Accesseur publique sur GlobalPartCounter
        /// </summary>
        [XmlElement]
        public int GlobalPartCounter
        {
            get { return m_GlobalPartCounter; }
            set
            {
                m_GlobalPartCounter = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region CorrectionPartCounter
        /// <summary>
        /// Membre Privé CorrectionPartCounter
        /// </summary>
        private int m_CorrectionPartCounter;

        /// <summary>
        /// Accesseur publique sur CorrectionPartCounter
        /// </summary>
        [XmlElement]
        public int CorrectionPartCounter
        {
            get { return m_CorrectionPartCounter; }
            set
            {
                m_CorrectionPartCounter = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region CurrentCorrectionPhase
        /// <summary>
        /// Membre Privé CurrentCorrectionPhase
        /// </summary>
        private EnumLinearCorrectionPhase m_CurrentCorrectionPhase;

        /// <summary>
        /// Accesseur publique sur CurrentCorrectionPhase
        /// </summary>
        [XmlElement]
        public EnumLinearCorrectionPhase CurrentCorrectionPhase
        {
            get { return m_CurrentCorrectionPhase; }
            set
            {
                m_CurrentCorrectionPhase = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region IsOverflowed
        /// <summary>
        /// Membre Privé IsOverflowed
        /// </summary>
        private bool m_IsOverflowed;
        /// <summary>
        /// Accesseur publique sur IsOverflowed
        /// </summary>
        [XmlElement]
        public bool IsOverflowed
        {
            get { return m_IsOverflowed; }
            set
            {
                m_IsOverflowed = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Not serialized. Clone leaves it null, and deserialized objects keep whatever the
        /// parameterless constructor set, which is null. The owner has to set it again afterwards.
        /// </summary>
        [XmlIgnore]
        public LinearCorrectionInfos LinearCorrectionInfos { get; set; }
        #endregion

        #region Methodes
        /// <summary>
        /// Used by LinearCorrectionInfos to link each axis back to its owner. A call with no
        /// argument resolves to the parameterless overload below, not to this one.
        /// </summary>
        public LinearCorrection(LinearCorrectionInfos _LinearCorrectionInfos = null)
        {
            this.LinearCorrectionInfos = _LinearCorrectionInfos;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. The owner link stays null.
        /// </summary>
        public LinearCorrection()
        {
        }

        /// <summary>
        /// Allow to know if all properties of the object are set to default
        /// </summary>
        public bool IsDefault()
        {
            // Exact comparison is intended: 0.0 and -0.0 both count as default, while any NaN
            // increment makes the object non-default. Off, the enum's default member, is the phase
            // that counts as default, so a new object is default.
            return (!this.IsActive
                && !this.IsWearCompensation
                && this.PartNumberBeforeStartRamp1 == 0
                && this.PartNumberPerIncrementRamp1 == 0
                && this.WearIncrementPerPartNumberForRamp1 == 0.0
                && this.TotalPartNumberForRamp1 == 0
                && this.PartNumberPerIncrementRamp2 == 0
                && this.WearIncrementPerPartNumberForRamp2 == 0.0
                && this.TotalPartNumberForRamp2 == 0
                && this.GlobalPartCounter == 0
                && this.CorrectionPartCounter == 0
                && this.CurrentCorrectionPhase == EnumLinearCorrectionPhase.Off
                && !this.IsOverflowed);
        }

        /// <summary>
        /// Copies every serialized property but not LinearCorrectionInfos or the PropertyChanged
        /// subscribers. The clone starts unlinked and without listeners, so callers such as
        /// LinearCorrectionInfos.Clone must relink it.
        /// </summary>
        public object Clone()
        {
            LinearCorrection clone = new LinearCorrection();
            clone.IsActive = this.IsActive;
            clone.IsWearCompensation = this.IsWearCompensation;
            clone.PartNumberBeforeStartRamp1 = this.PartNumberBeforeStartRamp1;
            clone.PartNumberPerIncrementRamp1 = this.PartNumberPerIncrementRamp1;
            clone.WearIncrementPerPartNumberForRamp1 = this.WearIncrementPerPartNumberForRamp1;
            clone.TotalPartNumberForRamp1 = this.TotalPartNumberForRamp1;
            clone.PartNumberPerIncrementRamp2 = this.PartNumberPerIncrementRamp2;
            clone.WearIncrementPerPartNumberForRamp2 = this.WearIncrementPerPartNumberForRamp2;
            clone.TotalPartNumberForRamp2 = this.TotalPartNumberForRamp2;
            clone.GlobalPartCounter = this.GlobalPartCounter;
            clone.CorrectionPartCounter = this.CorrectionPartCounter;
            clone.CurrentCorrectionPhase = this.CurrentCorrectionPhase;
            clone.IsOverflowed = this.IsOverflowed;
            return clone;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string _PropertyName = null)
        {
            // Copying to a local first avoids a race where the last handler unsubscribes between
            // the null check and the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
