using System;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class AxisRegister : ICloneable
    {
		private AxisCoordinateValue m_Value;

		private double m_GeometryValue;

		/// <summary>
		/// (S30EZ) Valore mostrato a video di riferimento alla macchina del singolo asse
		/// </summary>
		public IAxisCoordinateValue Value
		{
			get { return this.m_Value; }
		}
		
		/// <summary>
		/// (S30EZ) Valore di compensazione tool da settare alla geometria attuale
		/// </summary>
        public double ToolCompensationValue
        {
            get;
            set;
        }

		/// <summary>
		/// (S30EZ) Geometria attuale del tool
		/// (S30ET) Geometria attuale del tool
		/// </summary>
        public double GeometryValue
        {
            // The getter adds ReferencePointGeometry to the stored value, so reads never return
            // exactly what was set. For example, set 5.0 with ReferencePointGeometry 1.5 and it
            // reads back 6.5.
            get { return this.m_GeometryValue + this.ReferencePointGeometry; }
            set { this.m_GeometryValue = value; }
        }

		/// <summary>
		/// (S30EZ) Valore di spostamento di origine
		/// </summary>
		public double OriginShifting
		{
			get;
			set;
		}

		/// <summary>
		/// (S30EZ) Valore di aggiungi spostamento di origine, utilizzato dal blocco attuale
		/// (S31LZ) Valore di aggiungi spostamento di origine, utilizzato dal blocco attuale
		/// </summary>
		public double AddingOriginShifting
		{
			get;
			set;
		}

		/// <summary>
		/// (S30EZ) Utilizzato in P_AMACRO
		/// (S31LZ) Utilizzato in P_AMACRO
		/// </summary>
		public double SecondAddingOriginShifting
		{
			get;
			set;
		}
		
		public double ToolAngle
		{
			get;
			set;
		}

        public double ReferencePointGeometry
        {
            get;
            set;
        }

		public double AngularPhaseShifting
        {
            get;
            set;
        }

        public double SecondAngularPhaseShifting
        {
            get;
            set;
        }

        /// <summary>
		/// (S30EZ) Inserite in LOCK la aggiunta di geometria
		/// </summary>
		public bool LockingDifferenceAdded
		{
			get;
			set;
		}

		public RotaryCenterData RotaryCenterData
		{
			get;
			set;
		}

		/// <summary>
		/// (S30EZ) Asse a cui si riferisce il registro
		/// (S30RZ) Asse a cui si riferisce il registro
		/// (S30EZ) Asse a cui si riferisce il registro
		/// </summary>
		public Axis Axis
		{
			get;
			set;
		}

		#region Constructor

        public AxisRegister()
        {
			this.m_Value = new AxisCoordinateValue();
			this.ToolCompensationValue = 0.0;
			this.GeometryValue = 0.0;
			this.OriginShifting = 0.0;
			this.AddingOriginShifting = 0.0;
			this.ToolAngle = 0.0;
			this.ReferencePointGeometry = 0.0;
			this.AngularPhaseShifting = 0.0;
			this.SecondAngularPhaseShifting = 0.0;
			this.RotaryCenterData = new RotaryCenterData();
			this.LockingDifferenceAdded = false;
        }
		#endregion

		#region Method
		/// <summary>
		/// (S30EZ) 
		/// Set della nuova posizione di programma incrementando la stessa del valore di geometria attuale
		/// </summary>
		public void SetNewProgramPosition(double _DiffGeometry)
		{
			// Only the program position moves here. The machine position is left as it is.
			this.m_Value.ProgramCoordinate += _DiffGeometry;
		}

        /// <summary>
        /// This is the total offset between program and machine position: origin shift, geometry
        /// (including reference point), tool compensation and added origin shift.
        /// SecondAddingOriginShifting is left out here, although the coordinate setters subtract
        /// it. For example, 10 + 2 + 1 + 0.5 gives 13.5.
        /// </summary>
        public double GetOffset()
        {
            double l_Value = 0.0;

            l_Value += this.OriginShifting;
            l_Value += this.GeometryValue;
            l_Value += this.ToolCompensationValue;
            l_Value += this.AddingOriginShifting;

            return l_Value;
        }

		/// <summary>
		/// This is the same sum as GetOffset without ToolCompensationValue.
		/// </summary>
		public double GetShiftValue()
		{
			double l_Value = 0.0;

			l_Value += this.OriginShifting;
			l_Value += this.GeometryValue;
			l_Value += this.AddingOriginShifting;

			return l_Value;
		}

        /// <summary>
        /// With RTCP active, _Coordinate is a machine position and the program position is derived
        /// from it. Otherwise _Coordinate is a program position and the machine position is
        /// derived. A null _InterpretationData counts as RTCP off.
        /// </summary>
        public void SetAbsoluteCoordinate(double _Coordinate, InterpretationDataChannel _InterpretationData)
        {
            double l_Value;
            if (_InterpretationData != null && _InterpretationData.RTCPMode)
            {
                l_Value = this.Coordinate(_Coordinate, _InterpretationData, true);

                this.m_Value.MachineCoordinate = _Coordinate;
                // The converted value minus every offset, including the second added origin shift.
                // For example, converted 113.5 with offsets 10, 2, 1 and 0.5 gives a program
                // position of 100.
                this.m_Value.ProgramCoordinate = l_Value - this.ToolCompensationValue - this.GeometryValue - this.OriginShifting - this.AddingOriginShifting - this.SecondAddingOriginShifting;
                return;
            }

            l_Value = this.Coordinate(_Coordinate, _InterpretationData, true);

            this.m_Value.ProgramCoordinate = _Coordinate;
            // This is the inverse of the RTCP branch. With no graphic, 100 plus offsets 10, 2, 1
            // and 0.5 gives a machine position of 113.5.
            this.m_Value.MachineCoordinate = l_Value + this.ToolCompensationValue + this.GeometryValue + this.OriginShifting + this.AddingOriginShifting + this.SecondAddingOriginShifting;
        }

        /// <summary>
        /// Both positions are stored exactly as given, with no conversion and no offsets applied.
        /// </summary>
        public void SetAbsoluteCoordinateRTCP(double _MachineCoordinate, double _ProgramCoordinate, InterpretationDataChannel _InterpretationData)
        {
            this.m_Value.MachineCoordinate = _MachineCoordinate;
            this.m_Value.ProgramCoordinate = _ProgramCoordinate;
        }

        /// <summary>
        /// Returns _Coordinate unchanged when the axis has no graphic or there is no interpretation
        /// data. Axis must be set before calling, because it is dereferenced unconditionally.
        /// </summary>
        public double Coordinate(double _Coordinate, InterpretationDataChannel _InterpretationData, bool _MachinePosition)
        {
            double l_Value = _Coordinate;

            if (this.Axis.PositionDependingToolAngle != null && _InterpretationData != null)
            {
                VariableValue l_Variable = _InterpretationData.GetDatabase().Get(VAR_TYPE.UCS);
                // The variable name is built from the current UCS index read from the channel
                // database. That index is truncated to int.
                string l_VarName = string.Format(StringResources.GetMessage(9003), (int)l_Variable.Value);
                l_Value = this.Axis.PositionDependingToolAngle(l_VarName, _Coordinate, this.AngularPhaseShifting, _MachinePosition);
            }

            return l_Value;
        }

        public void SetRelativeCoordinate(double _Coordinate, InterpretationDataChannel _InterpretationData)
        {
            // Under RTCP the move applies to the machine position, and the program position is
            // recomputed from it with every offset removed.
            if (_InterpretationData != null && _InterpretationData.RTCPMode)
            {
                //Aggiorno posizione coordinata macchina
                this.m_Value.MachineCoordinate += _Coordinate;
                //Aggiorno posizione coordinata programma
                this.m_Value.ProgramCoordinate = this.Value.MachineCoordinate - this.ToolCompensationValue - this.GeometryValue - this.OriginShifting - this.AddingOriginShifting - this.SecondAddingOriginShifting;
                return;
            }

            // Without RTCP both positions shift by the same amount, so their difference stays
            // unchanged.
            this.m_Value.MachineCoordinate += _Coordinate;
            this.m_Value.ProgramCoordinate += _Coordinate;
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            AxisRegister l_Cloned = new AxisRegister();
            l_Cloned.Axis = this.Axis;
            // The coordinate value is cloned so the copy does not share position state with this
            // register.
            l_Cloned.m_Value = (AxisCoordinateValue)this.m_Value.Clone();
            l_Cloned.ToolCompensationValue = this.ToolCompensationValue;
            // The stored geometry and ReferencePointGeometry are copied separately, so the getter
            // reads back the same total.
            l_Cloned.m_GeometryValue = this.m_GeometryValue;
            l_Cloned.ReferencePointGeometry = this.ReferencePointGeometry;
            l_Cloned.OriginShifting = this.OriginShifting;
            l_Cloned.AddingOriginShifting = this.AddingOriginShifting;
            l_Cloned.SecondAddingOriginShifting = this.SecondAddingOriginShifting;
            l_Cloned.ToolAngle = this.ToolAngle;
            l_Cloned.AngularPhaseShifting = this.AngularPhaseShifting;
            l_Cloned.SecondAngularPhaseShifting = this.SecondAngularPhaseShifting;
            l_Cloned.RotaryCenterData = (RotaryCenterData)this.RotaryCenterData.Clone();
            l_Cloned.LockingDifferenceAdded = this.LockingDifferenceAdded;
            return l_Cloned;
        }

        #endregion

    }
}
