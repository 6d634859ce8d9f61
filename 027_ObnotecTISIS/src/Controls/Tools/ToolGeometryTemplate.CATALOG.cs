namespace Obnotec.TISIS.Controls.Tools
{
    public partial class ToolGeometryTemplate
    {
        /// <summary>The name under which the tools view refreshes the shown values (<see cref="RefreshGeomtries"/>).</summary>
        public void RefreshProperty()
        {
            RefreshGeomtries();
        }
    }
}
