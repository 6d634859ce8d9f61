/*
 * Groups what one package holds in memory: a version string, the info metadata and the drawing
 * data. Each gets a fresh default when constructed.
 */
using DataITM = ISOTracer.Data.ISOTracerFile;

namespace ISOTracer.Package
{
    internal class ISOTracerPackage
    {
        public ISOTracerPackage()
        {
            ISOTracerVersion = "1.0.0";
            InfoPackage = InfoPackage.Create();
            ISOTracerFile = new DataITM();
        }

        /// <summary>
        /// Package extension. MRUManager keeps only paths ending in it.
        /// </summary>
        public const string FILE_EXTENSION = ".tifx";

        public string ISOTracerVersion { get; set; }
        public DataITM ISOTracerFile { get; set; }
        public InfoPackage InfoPackage { get; set; }
    }
}
