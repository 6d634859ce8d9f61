/*
 * Holds a pair of integers, a path number and an offset number, as observable state. Each setter
 * stores the value and then raises PropertyChanged with the property name. Both values start at
 * zero because the constructor sets nothing.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// 偏置类
    /// </summary>
    public class Offset : INotifyPropertyChanged
    {
        #region  属性
        /// <summary>
        /// 通道号
        /// </summary>
        private int _PathNumber;
        /// <summary>
        /// 通道号
        /// </summary>
        public int PathNumber
        {
            get
            {
                return _PathNumber;
            }
            set
            {
                _PathNumber = value;
                // Raised on every assignment, even when the value is unchanged. The number itself
                // gets no range check.
                this.OnPropertyChanged(nameof(this.PathNumber));
            }
        }
        /// <summary>
        /// 偏置号
        /// </summary>
        private int _OffsetNumber;
        /// <summary>
        /// 偏置号
        /// </summary>
        public int OffsetNumber
        {
            get
            {
                return _OffsetNumber;
            }
            set
            {
                _OffsetNumber = value;
                // Not checked against PathNumber or against other Offset objects, so duplicate
                // pairs are accepted.
                this.OnPropertyChanged(nameof(this.OffsetNumber));
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Offset()
        {
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A raise with no subscribers does nothing, and handlers run synchronously on the thread
        /// that made the assignment.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        #endregion
    }
}
