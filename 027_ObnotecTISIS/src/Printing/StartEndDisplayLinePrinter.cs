/*
 * Holds a first and a last display line number and exposes each under two names that read and
 * write the same field. Nothing checks the values, so negative numbers or a start after the end
 * are stored as given.
 */
using System;

namespace Obnotec.TISIS.Printing
{
    public class StartEndDisplayLinePrinter
    {
        private Int32 mStartLine;
        private Int32 mEndLine;
        
        /// <summary>
        /// Assigns through the properties; TimeColumnPrinter creates one with -1 for both lines.
        /// </summary>
        public StartEndDisplayLinePrinter(Int32 _StartLine, Int32 _EndLine)
        {
            StartLine = _StartLine;
            EndLine = _EndLine;
        }

        /// <summary>The print helper's name for <see cref="StartLine"/>.</summary>
        public Int32 StartDisplayLine
        {
            get { return StartLine; }
            set { StartLine = value; }
        }

        /// <summary>The print helper's name for <see cref="EndLine"/>.</summary>
        public Int32 EndDisplayLine
        {
            get { return EndLine; }
            set { EndLine = value; }
        }

        public Int32 StartLine
        {
            get { return mStartLine; }
            set { mStartLine = value; }
        }
        public Int32 EndLine
        {
            get { return mEndLine; }
            set { mEndLine = value; }
        }



    }
}
