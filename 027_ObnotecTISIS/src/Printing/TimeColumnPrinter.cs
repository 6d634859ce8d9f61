/*
 * Carries the data printed in a time column: whether the row is on the critical path, a duration,
 * and its range of display lines. A new instance starts with the flag off, a duration of -1 and
 * both lines at -1.
 */
using System;

namespace Obnotec.TISIS.Printing
{
    public partial class TimeColumnPrinter
    {
        private bool mIsInCriticalPath;
        private Double mDuration;
        private StartEndDisplayLinePrinter mStartEndLine;

        public TimeColumnPrinter()
        {
            IsInCriticalPath = false;
            Duration = -1;
            // Each new instance gets its own line-range object, so a new column shares no line
            // range with another.
            StartEndLine = new StartEndDisplayLinePrinter(-1, -1);
        }

        public Boolean IsInCriticalPath
        {
            get { return mIsInCriticalPath; }
            set { mIsInCriticalPath = value; }
        }

        public Double Duration
        {
            get { return mDuration; }
            set { mDuration = value; }
        }

        /// <summary>The print helper's name for <see cref="StartEndLine"/>.</summary>
        public StartEndDisplayLinePrinter DisplayLines
        {
            // Returns the same object as StartEndLine, so line changes made through either name
            // show up in both.
            get { return StartEndLine; }
        }

        public StartEndDisplayLinePrinter StartEndLine
        {
            get { return mStartEndLine; }
            set { mStartEndLine = value; }
        }
    }
}
