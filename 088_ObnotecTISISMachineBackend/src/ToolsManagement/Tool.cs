/*
 * Describes one tool: its number, path number, rotation ratio, magazine position, mount position,
 * a tool type taken from the aliased library enum, and a collection of Geometry entries. Unlike
 * the other classes in this folder, these setters only store their value and never call
 * OnPropertyChanged. A binding to a scalar property therefore sees a later change only when it
 * reads the value again. Only the collection reports changes itself, through its own
 * CollectionChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Utils = Obnotec.DNCLib;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// 刀具类
    /// </summary>
    public partial class Tool : INotifyPropertyChanged
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Tool()
        {
            // Starts with an empty collection so GeometryList is non-null after construction.
            // Adding or removing entries raises the collection's own CollectionChanged, not this
            // class's PropertyChanged.
            this.GeometryList = new ObservableCollection<Geometry>();
        }

        #endregion

        #region 属性
        /// <summary>
        /// 刀具号
        /// </summary>
        private int _ToolNumber;
        /// <summary>
        /// 刀具号
        /// </summary>
        public int ToolNumber
        {
            get
            {
                return _ToolNumber;
            }
            set
            {
                // Stores the value with no notification and no check, so duplicate tool numbers
                // across Tool objects are not detected here.
                _ToolNumber = value;
            }
        }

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
            }
        }

        /// <summary>
        /// 转速比
        /// </summary>
        private double _RotationRatio;
        /// <summary>
        /// 转速比
        /// </summary>
        public double RotationRatio
        {
            get
            {
                return _RotationRatio;
            }
            set
            {
                // Any double is kept, including zero, negative values and NaN.
                _RotationRatio = value;
            }
        }

        /// <summary>
        /// 刀库位置
        /// </summary>
        private int _Position;
        /// <summary>
        /// 刀库位置
        /// </summary>
        public int Position
        {
            get
            {
                return _Position;
            }
            set
            {
                // Stored separately from ToolMountPosition, and neither value is checked against
                // the other.
                _Position = value;
            }
        }

        /// <summary>
        /// 刀架上的安装位置
        /// </summary>
        private int _ToolMountPosition;
        /// <summary>
        /// 刀架上的安装位置
        /// </summary>
        public int ToolMountPosition
        {
            get
            {
                return _ToolMountPosition;
            }
            set
            {
                _ToolMountPosition = value;
            }
        }

        /// <summary>
        /// 刀具类型
        /// </summary>
        private Utils.EnumToolType _ToolType;
        /// <summary>
        /// 刀具类型
        /// </summary>
        public Utils.EnumToolType ToolType
        {
            get
            {
                return _ToolType;
            }
            set
            {
                // Holds the enum's default value until assigned, because the constructor leaves it
                // unset.
                _ToolType = value;
            }
        }

        /// <summary>
        /// 几何刀补
        /// </summary>
        private ObservableCollection<Geometry> _GeometryList;
        /// <summary>
        /// 几何刀补
        /// </summary>
        public ObservableCollection<Geometry> GeometryList
        {
            get
            {
                return _GeometryList;
            }
            set
            {
                // Replacing the collection raises no event, and a null assignment is stored as it
                // is, so readers can no longer rely on the constructor's empty list.
                _GeometryList = value;
            }
        }

        #endregion

        #region INotifyPropertyChanged接口
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Declared for the interface, but nothing raises it unless something calls it with a
        /// property name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        #endregion

        #region 方法


        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialise(Data.MachineDataBase.Machine _MachineDataBase) { }

        #endregion
    }
}
