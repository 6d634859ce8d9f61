using System;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using System.Windows.Media.Media3D;
using Obnotec.TISIS.Database.CoordinateChangeData;

namespace Obnotec.TISIS.MachineBackend.Data.Utils
{
    /// <summary>
    /// Orthogonal Converter position utilities.
    /// </summary>
    public class OrthogonalPositionConverter
    {
        #region Fields        

        /// <summary>
        /// X axis
        /// </summary>
        private AxisInfos m_XAxis;

        /// <summary>
        /// Y axis
        /// </summary>
        private AxisInfos m_YAxis;

        /// <summary>
        /// Z axis
        /// </summary>
        private AxisInfos m_ZAxis;

        /// <summary>
        /// <see cref="ChangeSystemCoordinate"/>
        /// </summary>
        private ChangeSystemCoordinate m_ChangeSystemCoordinate;

        /// <summary>
        /// Machine division value for X axis
        /// </summary>
        private double m_XAxisMachineDivision = 0.001;

        /// <summary>
        /// Machine division value for Y axis
        /// </summary>
        private double m_YAxisMachineDivision = 0.001;

        /// <summary>
        /// Machine division value for Z axis
        /// </summary>
        private double m_ZAxisMachineDivision = 0.002;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of <see cref="OrthogonalPositionConverter"/>
        /// </summary>
        /// <param name="_XAxis"><see cref="AxisInfos"/> X axis</param>
        /// <param name="_YAxis"><see cref="AxisInfos"/> Y axis</param>
        /// <param name="_ZAxis"><see cref="AxisInfos"/> Z axis</param>
        /// <param name="_ChangeSystemCoordinate"><see cref="ChangeSystemCoordinate"/> coordinate system change</param>
        public OrthogonalPositionConverter(AxisInfos _XAxis,
            AxisInfos _YAxis,
            AxisInfos _ZAxis,
            ChangeSystemCoordinate _ChangeSystemCoordinate)
        {
            m_XAxis = _XAxis;
            m_YAxis = _YAxis;
            m_ZAxis = _ZAxis;
            m_ChangeSystemCoordinate = _ChangeSystemCoordinate;

            // This test runs on each of the three axes. Its result swaps that axis's division
            // between 0.001 and 0.002.
            if (Machine.IsXAxis(m_XAxis))
            {
                m_XAxisMachineDivision = 0.002; 
            }

            if (Machine.IsXAxis(m_YAxis))
            {
                m_YAxisMachineDivision = 0.002;
            }

            if (Machine.IsXAxis(m_ZAxis))
            {
                m_ZAxisMachineDivision = 0.001;
            }
        }
        #endregion

        /// <summary>
        /// Converts the machine position of the given axis into the orthogonal position.
        /// </summary>
        /// <param name="_CurrentAxis"><see cref="AxisInfos"/> current axis</param>
        /// <returns>Orthogonal position</returns>
        public double ConvertMachinePosition(AxisInfos _CurrentAxis)
        {
            // Each position is divided by its division before the change of basis and multiplied
            // back afterwards, so the matrix works in division units. For example, 1.5 with
            // division 0.001 becomes 1500.
            Vector3D machinePos = new Vector3D((double)m_XAxis.MachinePosition / m_XAxisMachineDivision, (double)m_YAxis.MachinePosition / m_YAxisMachineDivision, (double)m_ZAxis.MachinePosition / m_ZAxisMachineDivision);
            Matrix3D changeSystemMatrix = m_ChangeSystemCoordinate.GetChangeSystemTransformationMatrix();
            // Matrix3D is a struct, so Invert changes only this local copy. It throws
            // InvalidOperationException when the matrix is not invertible.
            changeSystemMatrix.Invert();
            // Multiplying a Vector3D by a Matrix3D ignores the translation part, so only rotation
            // and scale of the coordinate change apply.
            Vector3D resultVector = Vector3D.Multiply(machinePos, changeSystemMatrix);

            // Any axis type other than X or Y falls through to Z.
            if (_CurrentAxis.AxisType == EnumAxisType.X)
            {
                // The result is rounded to three decimals, for example 12.34567 gives 12.346.
                return Math.Round(resultVector.X * m_XAxisMachineDivision, 3);
            }
            else if (_CurrentAxis.AxisType == EnumAxisType.Y)
            {
                return Math.Round(resultVector.Y * m_YAxisMachineDivision, 3);
            }
            else
            {
                return Math.Round(resultVector.Z * m_ZAxisMachineDivision, 3);
            }
        }
    }
}
