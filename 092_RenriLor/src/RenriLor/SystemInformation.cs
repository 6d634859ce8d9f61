/*
 * Looks up the graphics adapter's description and driver version through WMI once, when the class
 * is first used. All video controllers are collected, then every entry whose description differs
 * from a Win32_DisplayConfiguration description is removed, and the first survivor is kept. Any
 * failure is swallowed and leaves both fields null, including an empty list after filtering or a
 * missing property value.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using System.Collections.Generic;

namespace RenriLor
{
    class SystemInformation
    {
        internal static readonly String GPU_Description;
        internal static readonly String GPU_DriverVersion;
        static SystemInformation() {
            try
            {
                List<Tuple<String, String>> GPUsAndTheirViaWindowsProvidedDriverVersion = new List<Tuple<string, string>>();

                // Query GPUs from Win32_VideoController
                using (var gpuSearcher = new ManagementObjectSearcher("SELECT Description, DriverVersion FROM Win32_VideoController"))
                {
                    foreach (ManagementObject gpu in gpuSearcher.Get())
                    {
                        String description = gpu.Properties["Description"].Value.ToString();
                        String driverVersion = gpu.Properties["DriverVersion"].Value.ToString();
                        GPUsAndTheirViaWindowsProvidedDriverVersion.Add(
                            new Tuple<string, string>(description, driverVersion)
                            );
                    }
                }

                // Query active GPU using WMI (Win32_DisplayConfiguration), more reliable for actual active device
                using (var displaySearcher = new ManagementObjectSearcher("SELECT Description FROM Win32_DisplayConfiguration"))
                {
                    foreach (ManagementObject display in displaySearcher.Get())
                    {
                        String usedGPUDescription = display.Properties["Description"].Value.ToString();

                        // Each display configuration entry narrows the list again, so two
                        // different descriptions leave it empty and the index below throws into
                        // the catch.
                        GPUsAndTheirViaWindowsProvidedDriverVersion.RemoveAll(m => !m.Item1.Equals(usedGPUDescription));
                    }
                }
                GPU_Description = GPUsAndTheirViaWindowsProvidedDriverVersion[0].Item1;
                GPU_DriverVersion = GPUsAndTheirViaWindowsProvidedDriverVersion[0].Item2;
            }catch
            {
                /* nothing if WMI fails to load*/
            }
        }
    }
}
