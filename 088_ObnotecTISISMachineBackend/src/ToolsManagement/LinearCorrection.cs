/*
 * Holds the settings and running counters of one linear wear correction as plain observable state:
 * an active switch and a wear flag, two ramps that each have a part interval and a wear increment
 * per step, cumulative part totals for the end of each ramp, a global and a correction part
 * counter, the current phase and an overflow flag. No member computes anything. Every value is
 * stored exactly as assigned, so the code that assigns them has to keep totals, counters and phase
 * consistent. Each setter writes its backing field and then raises PropertyChanged with the
 * property name, so a handler that reads the property already sees the new value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// 直线补偿
    /// </summary>
    public class LinearCorrection : INotifyPropertyChanged
    {
        #region 属性

        /// <summary>
        /// 是否有效
        /// </summary>
        private bool _IsActive;
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
                // Raised on every assignment, even when the new value equals the old one, so
                // listeners can receive repeated notifications for the same state.
                this.OnPropertyChanged(nameof(this.IsActive));
            }
        }

        /// <summary>
        /// 是否是磨损补偿
        /// </summary>
        private bool _IsWearCompensation;
        /// <summary>
        /// 是否是磨损补偿
        /// </summary>
        public bool IsWearCompensation
        {
            get
            {
                return _IsWearCompensation;
            }
            set
            {
                _IsWearCompensation = value;
                // Not coupled to IsActive: the two flags can hold any combination, and neither
                // setter reads or changes the other.
                this.OnPropertyChanged(nameof(this.IsWearCompensation));
            }
        }

        /// <summary>
        /// 第一补偿阶段工件计数
        /// </summary>
        private int _PartNumberBeforeStartRamp1;
        /// <summary>
        /// 第一补偿阶段工件计数
        /// </summary>
        public int PartNumberBeforeStartRamp1
        {
            get
            {
                return _PartNumberBeforeStartRamp1;
            }
            set
            {
                // Any int is accepted, including zero or negative counts, because the setter does
                // no range check.
                _PartNumberBeforeStartRamp1 = value;
                this.OnPropertyChanged(nameof(this.PartNumberBeforeStartRamp1));
            }
        }
        /// <summary>
        /// 第一补偿阶段每次增加计数:相隔的工件数
        /// </summary>
        private int _PartNumberPerIncrementRamp1;
        /// <summary>
        /// 第一补偿阶段每次增加计数:相隔的工件数
        /// </summary>
        public int PartNumberPerIncrementRamp1
        {
            get
            {
                return _PartNumberPerIncrementRamp1;
            }
            set
            {
                // Stored without validation, so a zero or negative interval reaches whatever reads
                // this value unchanged.
                _PartNumberPerIncrementRamp1 = value;
                this.OnPropertyChanged(nameof(this.PartNumberPerIncrementRamp1));
            }
        }
        /// <summary>
        /// 第一补偿阶段在PartNumberIncrementRamp1每增加后增加的磨损补偿量
        /// </summary>
        private double _WearIncrementPerPartNumberForRamp1;
        /// <summary>
        /// 第一补偿阶段在PartNumberIncrementRamp1每增加后增加的磨损补偿量
        /// </summary>
        public double WearIncrementPerPartNumberForRamp1
        {
            get
            {
                return _WearIncrementPerPartNumberForRamp1;
            }
            set
            {
                // Any double is kept, with no unit or sign check, so a negative increment is
                // stored just like a positive one.
                _WearIncrementPerPartNumberForRamp1 = value;
                this.OnPropertyChanged(nameof(this.WearIncrementPerPartNumberForRamp1));
            }
        }
        /// <summary>
        /// PartNumberBeforeStart+PartNumberForRamp1*N1
        /// </summary>
        private int _TotalPartNumberForRamp1;
        /// <summary>
        /// PartNumberBeforeStart+PartNumberForRamp1*N1
        /// </summary>
        public int TotalPartNumberForRamp1
        {
            get
            {
                return _TotalPartNumberForRamp1;
            }
            set
            {
                // Stored, not derived: changing the start count, interval or increment does not
                // update this total. Under the summary formula, 100 parts before start plus N1 = 5
                // steps of 20 parts gives 100 + 20*5 = 200, but this setter keeps whatever number
                // it is handed.
                _TotalPartNumberForRamp1 = value;
                this.OnPropertyChanged(nameof(this.TotalPartNumberForRamp1));
            }
        }

        /// <summary>
        /// 第二补偿阶段每次增加计数:相隔的工件数
        /// </summary>
        private int _PartNumberPerIncrementRamp2;
        /// <summary>
        /// 第二补偿阶段每次增加计数:相隔的工件数
        /// </summary>
        public int PartNumberPerIncrementRamp2
        {
            get
            {
                return _PartNumberPerIncrementRamp2;
            }
            set
            {
                // Independent of the first ramp's interval, so the two ramps can use different
                // spacings, or the same one.
                _PartNumberPerIncrementRamp2 = value;
                this.OnPropertyChanged(nameof(this.PartNumberPerIncrementRamp2));
            }
        }
        /// <summary>
        /// 第二补偿阶段在PartNumberIncrementRamp2每增加后增加的磨损补偿量
        /// </summary>
        private double _WearIncrementPerPartNumberForRamp2;
        /// <summary>
        /// 第二补偿阶段在PartNumberIncrementRamp2每增加后增加的磨损补偿量
        /// </summary>
        public double WearIncrementPerPartNumberForRamp2
        {
            get
            {
                return _WearIncrementPerPartNumberForRamp2;
            }
            set
            {
                _WearIncrementPerPartNumberForRamp2 = value;
                this.OnPropertyChanged(nameof(this.WearIncrementPerPartNumberForRamp2));
            }
        }
        /// <summary>
        /// PartNumberBeforeStart+PartNumberForRamp1*N1+PartNumberForRamp2*N2
        /// </summary>
        private int _TotalPartNumberForRamp2;
        /// <summary>
        /// PartNumberBeforeStart+PartNumberForRamp1*N1+PartNumberForRamp2*N2
        /// </summary>
        public int TotalPartNumberForRamp2
        {
            get
            {
                return _TotalPartNumberForRamp2;
            }
            set
            {
                // Also stored as given. Continuing the example with N2 = 4 steps of 10 parts, the
                // formula gives 200 + 10*4 = 240, yet nothing here checks that this total is at
                // least TotalPartNumberForRamp1.
                _TotalPartNumberForRamp2 = value;
                this.OnPropertyChanged(nameof(this.TotalPartNumberForRamp2));
            }
        }

        /// <summary>
        /// 工件全局计数
        /// </summary>
        private int _GlobalPartCounter;
        /// <summary>
        /// 工件全局计数
        /// </summary>
        public int GlobalPartCounter
        {
            get
            {
                return _GlobalPartCounter;
            }
            set
            {
                // Has its own field, separate from CorrectionPartCounter, so changing one counter
                // leaves the other alone. Neither is guarded against negative values or int
                // overflow.
                _GlobalPartCounter = value;
                this.OnPropertyChanged(nameof(this.GlobalPartCounter));
            }
        }
        /// <summary>
        /// 补偿工件计数
        /// </summary>
        private int _CorrectionPartCounter;
        /// <summary>
        /// 补偿工件计数
        /// </summary>
        public int CorrectionPartCounter
        {
            get
            {
                return _CorrectionPartCounter;
            }
            set
            {
                // Can be reset or set without affecting GlobalPartCounter, since each counter has
                // its own field and setter.
                _CorrectionPartCounter = value;
                this.OnPropertyChanged(nameof(this.CorrectionPartCounter));
            }
        }

        /// <summary>
        /// 当前线性补偿阶段
        /// </summary>
        private EnumLinearCorrectionPhase _CurrentCorrectionPhase;
        /// <summary>
        /// 当前线性补偿阶段
        /// </summary>
        public EnumLinearCorrectionPhase CurrentCorrectionPhase
        {
            get
            {
                return _CurrentCorrectionPhase;
            }
            set
            {
                // Starts as default(EnumLinearCorrectionPhase) because the constructor sets
                // nothing, and the class never moves between phases by itself.
                _CurrentCorrectionPhase = value;
                this.OnPropertyChanged(nameof(this.CurrentCorrectionPhase));
            }
        }
        /// <summary>
        /// 是否溢出
        /// </summary>
        private bool _IsOverflowed;
        /// <summary>
        /// 是否溢出
        /// </summary>
        public bool IsOverflowed
        {
            get
            {
                return _IsOverflowed;
            }
            set
            {
                // A plain flag: no member here sets it when a counter or total passes a limit, so
                // it changes only when something assigns it.
                _IsOverflowed = value;
                this.OnPropertyChanged(nameof(this.IsOverflowed));
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public LinearCorrection()
        {
        }

        #endregion

        #region INotifyPropertyChanged

       /// <summary>
       /// Has no initial handler and stays null until someone subscribes.
       /// </summary>
       public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call turns a raise with no subscribers into a no-op. Handlers run
        /// synchronously on the assigning thread. Every setter passes nameof explicitly, so the
        /// CallerMemberName default is not relied on.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        #endregion
    }
}
