/*
 * Holds the formula numbers for the X, Y and Z axes and a flag telling whether the item can be
 * preset. Clone copies all four fields into a new instance. Since they are ints and a bool, the
 * copy shares no state with its source.
 */
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public class PresetterConfig: ICloneable
    {
        /// <summary>
        /// The constructor assigns the same zero and false values the fields would already hold by
        /// default.
        /// </summary>
        public  PresetterConfig(  ) {
            m_XFormulaNumber = 0;
            m_YFormulaNumber = 0;
            m_ZFormulaNumber = 0;
            m_IsPresettable = false;
        }
        #region ICloneable Members

        public object Clone() {
            PresetterConfig cfg = new PresetterConfig();

            cfg.XFormulaNumber = XFormulaNumber;
            cfg.YFormulaNumber = YFormulaNumber;
            cfg.ZFormulaNumber = ZFormulaNumber;
            cfg.IsPresettable = IsPresettable;

            return cfg;
        }

        #endregion

        private int m_XFormulaNumber;
        public int XFormulaNumber
        {
            get { return m_XFormulaNumber; }
            set { m_XFormulaNumber = value;}
        }

        private int m_YFormulaNumber;
        public int YFormulaNumber
        {
            get { return m_YFormulaNumber; }
            set { m_YFormulaNumber = value; }
        }

        private int m_ZFormulaNumber;
        public int ZFormulaNumber
        {
            get { return m_ZFormulaNumber; }
            set { m_ZFormulaNumber = value; }
        }

        private bool m_IsPresettable;
        public bool IsPresettable
        {
            get { return m_IsPresettable; }
            set { m_IsPresettable = value; }
        }
    }
}
