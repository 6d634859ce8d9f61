/*
 * Holds the data of one corrector: the axis it acts on, a geometry value, a tool number and a
 * corrector number. All four are plain settable fields with no checks between them.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace TISIS.Generator.Data
{
    public class CorrectorInformation
    {
        private Axis mvcAxis;
        private double mvcGeometry;
        private int mvcToolNumber;
        private int mvcCorrectorNumber;

        /// <summary>
        /// Leaves every field at its default, so Axis is null and the three numbers are zero until
        /// set; AxisPosition builds one of these in its own constructor.
        /// </summary>
        public CorrectorInformation()
        {
        }

        public Axis Axis
        {
            get { return mvcAxis; }
            set { mvcAxis = value; }
        }

        public double Geometry
        {
            get { return mvcGeometry; }
            set { mvcGeometry = value; }
        }

        public int ToolNumber
        {
            get { return mvcToolNumber; }
            set { mvcToolNumber = value; }
        }

        public int CorrectorNumber
        {
            get { return mvcCorrectorNumber; }
            set { mvcCorrectorNumber = value; }
        }
    }
}
