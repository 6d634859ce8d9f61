using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Presetter settings of a position: the formula number of each axis and whether the tools of
    /// the position can be preset. Every setter reports the old and new value, so each edit can be
    /// undone.
    /// </summary>
    public class PresetterConfig : TrackableBase, ICloneable
    {
        #region Class members
        private int _xFormulaNumber;
        private int _yFormulaNumber;
        private int _zFormulaNumber;
        private bool _isPresettable;
        #endregion

        #region ICloneable interface implementation
        public object Clone()
        {
            PresetterConfig _cloned = new PresetterConfig();
            _cloned.XFormulaNumber = XFormulaNumber;
            _cloned.YFormulaNumber = YFormulaNumber;
            _cloned.ZFormulaNumber = ZFormulaNumber;
            _cloned.IsPresettable = IsPresettable;
            return _cloned;
        }
        #endregion

        #region Public properties

        [XmlElement]
        public int XFormulaNumber
        {
            get { return _xFormulaNumber; }
            set
            {
                int _old = _xFormulaNumber;
                _xFormulaNumber = value;
                NotifyPropertyChanged(nameof(XFormulaNumber), _old, value);
            }
        }

        [XmlElement]
        public int YFormulaNumber
        {
            get { return _yFormulaNumber; }
            set
            {
                int _old = _yFormulaNumber;
                _yFormulaNumber = value;
                NotifyPropertyChanged(nameof(YFormulaNumber), _old, value);
            }
        }

        [XmlElement]
        public int ZFormulaNumber
        {
            get { return _zFormulaNumber; }
            set
            {
                int _old = _zFormulaNumber;
                _zFormulaNumber = value;
                NotifyPropertyChanged(nameof(ZFormulaNumber), _old, value);
            }
        }

        [XmlElement]
        public bool IsPresettable
        {
            get { return _isPresettable; }
            set
            {
                bool _old = _isPresettable;
                _isPresettable = value;
                NotifyPropertyChanged(nameof(IsPresettable), _old, value);
            }
        }
        #endregion
    }
}
