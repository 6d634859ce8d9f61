namespace ISOTextEditor
{
    public partial class ISOProgramEditor
    {
        // The class names IStyleConnector; its XAML sets no event in a style or template, so the
        // markup compiler writes no Connect for it and there is nothing to connect.
        void System.Windows.Markup.IStyleConnector.Connect(int _ConnectionId, object _Target)
        {
        }
    }
}
