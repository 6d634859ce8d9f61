/*
 * Abstract base for parameter values that belong to an element arrangement, keeping the
 * arrangement type and a path number. Subclasses must supply the path check and Replace.
 */
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values
{
    public abstract partial class CncElementParameterValueBase : CncParameterValueBase
    {
        private short m_ActualPathNumber;

        private EnumParameterArrangeType m_ElementType;


        protected CncElementParameterValueBase(EnumParameterArrangeType _ElementType)
        {
            // Starts at -1, a value that is not a valid path number, until a path is assigned.
            this.ActualPathNumber = -1;
            this.ElementType = _ElementType;
        }

        /// <summary>
        /// Subclasses decide whether the given path has already been fetched into this value.
        /// </summary>
        public abstract bool HasAlreadyGetPath(int _ActualPath);

        public abstract override void Replace(CncValueBase _Value, bool _TakeFromNC = false);

        public short ActualPathNumber
        {
            get { return m_ActualPathNumber; }
            set { m_ActualPathNumber = value; }
        }

        public EnumParameterArrangeType ElementType
        {
            get { return m_ElementType; }
            set { m_ElementType = value; }
        }
    }
}
