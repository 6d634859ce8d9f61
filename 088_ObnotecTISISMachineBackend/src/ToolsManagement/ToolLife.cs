/*
 * Holds the life state of a tool's insert as observable values: the current life phase, a part
 * counter, the part count allowed before an alarm and the count left before wear compensation
 * starts. Nothing here counts parts, compares counts or switches phases. Each setter stores what
 * it is given and then raises PropertyChanged with the property name, and all four values start at
 * their defaults.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// 刀片寿命补偿
    /// </summary>
    public class ToolLife : INotifyPropertyChanged
    {
        #region 属性
        /// <summary>
        /// 当前刀片寿命阶段
        /// </summary>
        private EnumToolLifePhase _CurrentToolLifePhase;
        /// <summary>
        /// 当前刀片寿命阶段
        /// </summary>
        public EnumToolLifePhase CurrentToolLifePhase
        {
            get
            {
                return _CurrentToolLifePhase;
            }
            set
            {
                _CurrentToolLifePhase = value;
                // Starts at default(EnumToolLifePhase), and the phase does not follow PartCounter
                // on its own.
                this.OnPropertyChanged(nameof(this.CurrentToolLifePhase));
            }
        }

        /// <summary>
        /// 工件计数
        /// </summary>
        private int _PartCounter;
        /// <summary>
        /// 工件计数
        /// </summary>
        public int PartCounter
        {
            get
            {
                return _PartCounter;
            }
            set
            {
                // Not compared with PartNumberBeforeAlarm, so reaching or passing that count
                // raises nothing beyond the normal property notification.
                _PartCounter = value;
                this.OnPropertyChanged(nameof(this.PartCounter));
            }
        }

        /// <summary>
        /// 有效工件数量：值显示在WZ-Parts．
        /// </summary>
        private int _PartNumberBeforeAlarm;
        /// <summary>
        /// 有效工件数量：值显示在WZ-Parts．
        /// </summary>
        public int PartNumberBeforeAlarm
        {
            get
            {
                return _PartNumberBeforeAlarm;
            }
            set
            {
                // Any int is accepted; zero or negative limits are stored without a check.
                _PartNumberBeforeAlarm = value;
                this.OnPropertyChanged(nameof(this.PartNumberBeforeAlarm));
            }
        }

        /// <summary>
        /// 进入磨损补偿阶段之前剩余工件数：值显示在VerschleißPart．
        /// </summary>
        private int _PartNumberForWarning;
        /// <summary>
        /// 进入磨损补偿阶段之前剩余工件数：值显示在VerschleißPart．
        /// </summary>
        public int PartNumberForWarning
        {
            get
            {
                return _PartNumberForWarning;
            }
            set
            {
                // Stored independently of PartCounter and not decremented as parts are counted.
                _PartNumberForWarning = value;
                this.OnPropertyChanged(nameof(this.PartNumberForWarning));
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ToolLife()
        {
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A raise with no subscribers does nothing, and handlers run synchronously on the thread
        /// that assigned the property.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        #endregion
    }
}
