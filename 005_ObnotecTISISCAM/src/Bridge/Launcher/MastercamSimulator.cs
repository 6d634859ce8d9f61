using System.IO;
using Obnotec.TISIS.CAM.Bridge.Configuration;

namespace Obnotec.TISIS.CAM.Bridge.Launcher
{
    /// <summary>
    /// Stands for Mastercam Swiss when no Mastercam is installed: it takes the configuration that
    /// a run would get and writes it to the given path.
    /// </summary>
    internal class MastercamSimulator
    {
        private static readonly MastercamSimulator m_Default = new MastercamSimulator();

        internal static MastercamSimulator Default
        {
            get { return m_Default; }
        }

        internal void Simulate(MastercamSwissConfig _Config, string _Path)
        {
            string directory = Path.GetDirectoryName(_Path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            new MastercamSwissConfigWriter().Write(_Config, _Path);
        }
    }
}
