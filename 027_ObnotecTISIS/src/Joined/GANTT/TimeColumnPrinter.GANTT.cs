using System;

namespace Obnotec.TISIS.Printing
{
    // What the program print notes on a time column besides its duration and lines.
    public partial class TimeColumnPrinter
    {
        /// <summary>Overtime of the synchronized step the column prints (0: none).</summary>
        public Double StepOvertimes { get; set; }

        /// <summary>Name of the operation the column prints.</summary>
        public String OperationName { get; set; }
    }

    public partial class PrintConfiguration
    {
        private bool mIndexTable;

        /// <summary>True: the program sheet starts with an index table.</summary>
        public bool IndexTable
        {
            get { return mIndexTable; }
            set
            {
                mIndexTable = value;
                this.OnPropertyChanged("IndexTable");
            }
        }
    }
}
