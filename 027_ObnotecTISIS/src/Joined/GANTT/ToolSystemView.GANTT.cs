// What the print helper's tool sheet sets and calls on a tool system view it draws
// into a bitmap: the machine settings, the catalog shown, the update and the measure pass.
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Printing;

namespace Obnotec.TISIS.Controls.AddArticle
{
    public partial class ToolSystemView
    {
        /// <summary>The display settings of the machine the view is drawn for.</summary>
        public DocumentMachineSettings MachineSettings { get; set; }

        /// <summary>The catalog shown (<see cref="SelectedToolCatalog"/>).</summary>
        public ToolCatalog ToolCatalog
        {
            get { return SelectedToolCatalog; }
            set { SelectedToolCatalog = value; }
        }

        /// <summary>Reloads the view's content (<see cref="Refresh"/>).</summary>
        public void Update()
        {
            Refresh();
        }

        /// <summary>The measure pass of the view (<see cref="UIElement.Measure"/>).</summary>
        public void measure(Size _AvailableSize)
        {
            Measure(_AvailableSize);
        }
    }
}
