/*
 * Plain holder for one NC program: its name, its code text and an integer path, with unchecked
 * getters and setters and no change notification.
 */
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class NCProgram
    {


        #region Members

        private String m_NcCode;

        private Int32 m_Path;

        private String m_ProgramName;
        #endregion Members

        #region Constructeur

        public NCProgram()
        {

        }

        #endregion Constructeur

        #region Properties

        /// <summary>
        /// Any integer is accepted; it is 0 until set.
        /// </summary>
        public Int32 Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }
        public String ProgramName
        {
            get { return m_ProgramName; }
            set { m_ProgramName = value; }
        }
        public String NcCode
        {
            get { return m_NcCode; }
            set { m_NcCode = value; }
        }
        #endregion Properties
    }
}
