/*
 * Gives read-only access to a native mwOnTheFly5axData record: whether a fillet was detected, the
 * fillet cut count and three Z values. The pointer is stored as given and is never copied or freed
 * here, so the record must outlive this object. Each property calls its Module1 accessor again on
 * every read.
 */
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MeldeRix
{
    public class OnTheFly5AxData
    {
        private unsafe mwOnTheFly5axData* ppData;

        /// <summary>
        /// A null source is stored as well; each later property read then passes that null on.
        /// </summary>
        public unsafe OnTheFly5AxData(mwOnTheFly5axData* source)
        {
            this.ppData = source;
        }

        public unsafe bool FilletDetected
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.scn(this.ppData);
            }
        }
        public unsafe int FilletCuts
        {
            get
            {
                return Module1.scm(this.ppData);
            }
        }
        public unsafe double MaxZDifference
        {
            get
            {
                return Module1.scj(this.ppData);
            }
        }
        public unsafe double MaxNegZDifference
        {
            get
            {
                return Module1.sci(this.ppData);
            }
        }
        public unsafe double MaxZCorrection
        {
            get
            {
                return Module1.sch(this.ppData);
            }
        }
    }
}
