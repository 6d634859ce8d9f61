/*
 * Corrects tool offsets for one selected plotter line and loads the tool list and tools
 * configuration from XML files. CheckToolOffsets picks a branch from the selected line; each
 * branch tests its own flag on currentMachine and then walks every offset of the given geometry,
 * finding a corrector from the offset's two values and overwriting one corrector value when it
 * differs from a value read from ResourceBlobReader. LoadTools tries the configured tools file
 * first, falls back to the default file, and hands any result to Tools.LoadTools.
 * LoadConfiguration fills the shared ToolsManager.Configuration and leaves it unchanged on any
 * failure.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using Holders;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// Tools Magazine Manager
    /// </summary>
    public static partial class ToolsManager
    {
        #region Private Methods
        /* ########################################################## */
        /// <summary>
        /// Verfiy the tools offsets.
        /// </summary>
        /// <param name="toolsGeometry">Tools geometry.</param>
        /// <param name="lineSelected">last line selected</param>
        /// <param name="Animate">Animate?</param>
        private static void CheckToolOffsets(Geometry toolsGeometry, string lineSelected, bool Animate = false)
        {
            // Only the six plotter line identifiers below change correctors; the offsets
            // themselves are only read, and the result lands in the corrector objects reached
            // through currentMachine.
            switch (lineSelected)
            {
                case EnumVisualElements.LinePlotterApproximationLeft:
                    // The whole branch is skipped unless this machine-level test on currentMachine
                    // passes, so a geometry can be processed without touching any corrector.
                    if (SingletonHolder22.Invoke(InstanceHolder0534.Invoke(currentMachine)))
                    {
                        foreach (Offset offset in toolsGeometry.Offsets)
                        {
                            // Both values taken from the offset are shifted by integers read from
                            // ResourceBlobReader before they index into the machine's data, so the
                            // lookup depends on those stored amounts, not on the raw offset
                            // values.
                            var corrector = Holder1122.Invoke(SingletonHolder0922.Invoke(InstanceHolder1333.Invoke(InstanceHolder1335.Invoke(InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                SingletonHolder1285.Invoke(offset) - ResourceBlobReader.ReadInt32(2572))), InstanceHolder0334.Invoke(offset) - ResourceBlobReader.ReadInt32(2576)));
                            // The comparison is an exact double inequality, so any difference,
                            // however small, triggers the overwrite; equal values are left alone
                            // and no write happens.
                            if (ConstantsHolder41.Invoke(corrector) != ResourceBlobReader.ReadDouble(2580))
                                InstanceHolder070.Invoke(corrector, ResourceBlobReader.ReadDouble(2596));
                        }
                    }
                    break;
                // Same pattern as the left branch, but gated by a different machine test, using a
                // different lookup step inside the chain and its own ResourceBlobReader positions.
                case EnumVisualElements.LinePlotterApproximationRight:
                    if (InstanceHolder1048.Invoke(InstanceHolder0534.Invoke(currentMachine)))
                    {
                        foreach (Offset offset in toolsGeometry.Offsets)
                        {
                            var corrector = Holder1122.Invoke(SingletonHolder0922.Invoke(InstanceHolder0332.Invoke(InstanceHolder1335.Invoke(InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                SingletonHolder1285.Invoke(offset) - ResourceBlobReader.ReadInt32(2604))), InstanceHolder0334.Invoke(offset) - ResourceBlobReader.ReadInt32(2608)));
                            if (ConstantsHolder41.Invoke(corrector) != ResourceBlobReader.ReadDouble(2612))
                                InstanceHolder070.Invoke(corrector, ResourceBlobReader.ReadDouble(2628));
                        }
                    }
                    break;
                // Each case reads its own block of ResourceBlobReader positions, so changing one
                // case's shift or target values does not affect the others.
                case EnumVisualElements.LinePlotterFiling:
                    if (InstanceHolder1255.Invoke(InstanceHolder0534.Invoke(currentMachine)))
                    {
                        foreach (Offset offset in toolsGeometry.Offsets)
                        {
                            var corrector = Holder1122.Invoke(SingletonHolder0922.Invoke(ExpiryTracker.Invoke(InstanceHolder1335.Invoke(InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                SingletonHolder1285.Invoke(offset) - ResourceBlobReader.ReadInt32(2636))), InstanceHolder0334.Invoke(offset) - ResourceBlobReader.ReadInt32(2640)));
                            if (ConstantsHolder41.Invoke(corrector) != ResourceBlobReader.ReadDouble(2644))
                                InstanceHolder070.Invoke(corrector, ResourceBlobReader.ReadDouble(2660));
                        }
                    }
                    break;
                case EnumVisualElements.LinePlotterClipping:
                    if (InstanceHolder114.Invoke(InstanceHolder0534.Invoke(currentMachine)))
                    {
                        foreach (Offset offset in toolsGeometry.Offsets)
                        {
                            var corrector = Holder1122.Invoke(SingletonHolder0922.Invoke(SingletonHolder0564.Invoke(InstanceHolder1335.Invoke(InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                SingletonHolder1285.Invoke(offset) - ResourceBlobReader.ReadInt32(2668))), InstanceHolder0334.Invoke(offset) - ResourceBlobReader.ReadInt32(2672)));
                            if (ConstantsHolder41.Invoke(corrector) != ResourceBlobReader.ReadDouble(2676))
                                InstanceHolder070.Invoke(corrector, ResourceBlobReader.ReadDouble(2692));
                        }
                    }
                    break;
                // Same loop as the other cases; the braces around the write do not change its
                // behaviour.
                case EnumVisualElements.LinePlotterMilling:
                    if (SingletonHolder1185.Invoke(InstanceHolder0534.Invoke(currentMachine)))
                    {
                        foreach (Offset offset in toolsGeometry.Offsets)
                        {
                            var corrector = Holder1122.Invoke(SingletonHolder0922.Invoke(SingletonHolder009.Invoke(InstanceHolder1335.Invoke(InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                SingletonHolder1285.Invoke(offset) - ResourceBlobReader.ReadInt32(2700))), InstanceHolder0334.Invoke(offset) - ResourceBlobReader.ReadInt32(2704)));
                            if (ConstantsHolder41.Invoke(corrector) != ResourceBlobReader.ReadDouble(2708))
                            {
                                InstanceHolder070.Invoke(corrector, ResourceBlobReader.ReadDouble(2724));
                            }
                        }
                    }
                    break;
                case EnumVisualElements.LinePlotterScrewing:
                    if (InstanceHolder37.Invoke(InstanceHolder0534.Invoke(currentMachine)))
                    {
                        foreach (Offset offset in toolsGeometry.Offsets)
                        {
                            var corrector = Holder1122.Invoke(SingletonHolder0922.Invoke(SingletonHolder35.Invoke(InstanceHolder1335.Invoke(InstanceHolder0224.Invoke(InstanceHolder0534.Invoke(currentMachine)),
                                SingletonHolder1285.Invoke(offset) - ResourceBlobReader.ReadInt32(2732))), InstanceHolder0334.Invoke(offset) - ResourceBlobReader.ReadInt32(2736)));
                            if (ConstantsHolder41.Invoke(corrector) != ResourceBlobReader.ReadDouble(2740))
                                InstanceHolder070.Invoke(corrector, ResourceBlobReader.ReadDouble(2756));
                        }
                    }
                    break;
                // Any other line leaves all correctors unchanged, yet the animation step below
                // still runs when requested.
                default:
                    break;
            }
            // Runs after the switch whether or not a branch matched or any corrector was written;
            // with the default false it never runs.
            if (Animate)
                SingletonHolder0812.Call();
        }
        /// <summary>
        /// Loads the tools and tools geometry.
        /// </summary>
        private static void LoadTools()
        {
            // Cargar Herramientas
            ObservableCollection<Tool> tools = LoadTools(Configurator.Instance.ReadString(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.PathToolsFile));
            // The configured file is not checked for existence first, because the loader below
            // already turns a missing file or unreadable XML into null.
            if (tools == null)
            {
                string fileName = Configurator.Instance.ReadString(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.PathToolsDefaultFile);
                // If the default file is also absent, tools stays null and the current contents of
                // Tools are kept rather than cleared.
                if (File.Exists(fileName))
                {
                    tools = LoadTools(fileName);
                }
            }
            // Tools.LoadTools is called at most once, with whichever file deserialized first.
            if (tools != null)
                Tools.LoadTools(tools);
        }
        /// <summary>
        /// Loads the tools.
        /// </summary>
        /// <param name="strFile">File</param>
        /// <returns>Tools</returns>
        private static ObservableCollection<Tool> LoadTools(string strFile)
        {
            // The serializer is created outside the try block, so an exception thrown while
            // building it is not caught here and reaches the caller.
            XmlSerializer d = new XmlSerializer(typeof(ObservableCollection<Tool>));
            try
            {
                using (StreamReader f = new StreamReader(strFile))
                {
                    // Returning inside the using block still disposes the reader before the caller
                    // gets the collection.
                    return (ObservableCollection<Tool>)d.Deserialize(f);
                }
            }
            catch (Exception)
            {
                // A missing file, an access error and malformed XML all give the same null, so the
                // caller cannot tell them apart.
                return null;
            }
        }
        /// <summary>
        /// Loads the configuration.
        /// </summary>
        private static void LoadConfiguration()
        {
            // Unlike the tool list, there is no default configuration file to fall back on.
            string fileName = Configurator.Instance.ReadString(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.PathConfigurationFile);
            XmlSerializer xml = new XmlSerializer(typeof(Configuration));

            // Any failure leaves ToolsManager.Configuration holding whatever it held before,
            // possibly null if it was never set.
            try
            {
                using (StreamReader file = new StreamReader(fileName))
                {
                    // Assignment happens only after deserialization fully succeeds, so a partly
                    // read file never replaces the existing configuration.
                    ToolsManager.Configuration = (Configuration)xml.Deserialize(file);
                }
            }
            catch (Exception)
            {
            }
        }
        /* ########################################################## */
        #endregion
    }
}
