// The names the part-variable view sets on its pages: the category a page
// processes (its Category), the page header, the channels of the user variables and the part.
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable
{
    public static class PartVariablePageExtensions
    {
        extension(IPartVariable _Page)
        {
            /// <summary>The category of variables the page processes (<see cref="IPartVariable.Category"/>).</summary>
            public EnumVariableCategory ProcessingVariable
            {
                get { return _Page.Category; }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.MachinePartConstant
{
    public partial class MachinePartConstantControl
    {
        /// <summary>The category of variables the page processes (<see cref="Category"/>).</summary>
        public EnumVariableCategory ProcessingVariable
        {
            get { return Category; }
            set { Category = value; }
        }

        /// <summary>The page header.</summary>
        public string Header { get; set; }

        /// <summary>The part file whose variables the page shows.</summary>
        public PartFile Project { get; set; }

        /// <summary>Computes the variables again and refreshes the page (<see cref="ComputeAndRefreshPartVariable"/>).</summary>
        public void Refresh()
        {
            ComputeAndRefreshPartVariable();
        }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.UserPartConstant
{
    public partial class UserPartConstantControl
    {
        /// <summary>The category of variables the page processes (<see cref="Category"/>).</summary>
        public EnumVariableCategory ProcessingVariable
        {
            get { return Category; }
            set { Category = value; }
        }

        /// <summary>The page header.</summary>
        public string Header { get; set; }
    }
}

namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    public partial class UserPartVariableControl
    {
        /// <summary>The category of variables the page processes (<see cref="Category"/>).</summary>
        public EnumVariableCategory ProcessingVariable
        {
            get { return Category; }
            set { Category = value; }
        }

        /// <summary>The page header.</summary>
        public string Header { get; set; }

        /// <summary>The numbers of the machine's channels that are not axis groups.</summary>
        public List<int> Channels { get; set; }
    }
}
