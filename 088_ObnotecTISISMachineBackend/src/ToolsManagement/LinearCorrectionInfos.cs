/*
 * Groups three LinearCorrection instances under the properties X, Y and Z and also exposes them by
 * position 0, 1 and 2 through an indexer. The constructor fills all three slots, so none is null
 * unless a caller later assigns null. Replacing a slot raises this object's PropertyChanged with
 * that slot's name. Changes made inside a LinearCorrection are reported only on that instance's
 * own event and are not forwarded here.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// 直线补偿信息集合
    /// </summary>
    public class LinearCorrectionInfos : INotifyPropertyChanged
    {
        #region 属性

        /// <summary>
        /// 直线补偿
        /// </summary>
        private LinearCorrection _X;
        /// <summary>
        /// 直线补偿
        /// </summary>
        public LinearCorrection X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
                this.OnPropertyChanged(nameof(this.X));
            }
        }
        /// <summary>
        /// 直线补偿
        /// </summary>
        private LinearCorrection _Y;
        /// <summary>
        /// 直线补偿
        /// </summary>
        public LinearCorrection Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
                this.OnPropertyChanged(nameof(this.Y));
            }
        }
        /// <summary>
        /// 直线补偿
        /// </summary>
        private LinearCorrection _Z;
        /// <summary>
        /// 直线补偿
        /// </summary>
        public LinearCorrection Z
        {
            get
            {
                return _Z;
            }
            set
            {
                _Z = value;
                this.OnPropertyChanged(nameof(this.Z));
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public LinearCorrectionInfos()
        {
            // Creates a separate instance for each slot, so the three never share state. These
            // assignments go through the setters and raise PropertyChanged, which has no
            // subscribers yet during construction.
            this.X = new LinearCorrection();
            this.Y = new LinearCorrection();
            this.Z = new LinearCorrection();
        }

        #endregion

        #region 索引器

        public LinearCorrection this[int _Index]
        {
            get
            {
                // Reads the backing fields directly, so this[1] returns the same object as Y.
                if (_Index == 0)
                    return _X;
                if (_Index == 1)
                    return _Y;
                if (_Index == 2)
                    return _Z;
                // Any other index, such as -1 or 3, throws ArgumentOutOfRangeException without a
                // parameter name.
                throw new System.ArgumentOutOfRangeException();
            }
            set
            {
                // Writes go through the X, Y and Z setters so the matching name is raised; this[2]
                // = c raises "Z". An out-of-range index throws before anything is stored.
                if (_Index == 0)
                    this.X = value;
                else if (_Index == 1)
                    this.Y = value;
                else if (_Index == 2)
                    this.Z = value;
                else
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Works like the element class's helper: with no subscribers it does nothing, and
        /// otherwise the handlers run on the assigning thread.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        #endregion
    }
}
