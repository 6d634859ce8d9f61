using System;
using System.Collections.ObjectModel;

namespace Obnotec.DNCLib.Part.Data
{
    // The main program's document analyzers read and set an
    // operation's kind, tools, estimate, remaining time and order under these names.
    public partial class Operation
    {
        /// <summary>The kind of the operation (the declared Icon).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumOperationIcon OperationType
        {
            get { return Icon; }
            set { Icon = value; }
        }

        /// <summary>The tools the operation uses (the declared UsedTools).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<Tool> Tools
        {
            get { return UsedTools; }
            set { UsedTools = value; }
        }

        /// <summary>The estimated consumption of the operation (the declared Consumption).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Double Estimated
        {
            get { return Consumption; }
            set { Consumption = value; }
        }

        /// <summary>Time of the part cycle that remains when the operation starts.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Double TotalRemainingTime { get; set; }

        /// <summary>True when the operation's information changed since the last analysis.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean IsInfoChanged { get; set; }

        /// <summary>Order of the operation among the operations of the active analysed nodes.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Int32 Index { get; set; }

        /// <summary>Copies the operation's state into the operation it replaces (<see cref="CopyTo"/>).</summary>
        public void MergeWith(Operation _OtherOperation, Boolean _CopyCalculationResults = true)
        {
            CopyTo(_OtherOperation, _CopyCalculationResults);
        }
    }
}
