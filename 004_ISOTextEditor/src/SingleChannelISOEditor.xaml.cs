using System.Windows;

namespace ISOTextEditor
{
    /// <summary>
    /// Logique d'interaction pour SingleChannelISOEditor.xaml
    /// </summary>
    public partial class SingleChannelISOEditor
    {
    }
}
