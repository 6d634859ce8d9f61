/*
 * Runs a polling loop that, no more than once every 15 minutes, gathers the page-file size through
 * WMI, free disk space from a performance counter and from drive C, and how long the current
 * process has run. It writes them as one information entry to the service event log. Each Start
 * call launches a new thread running the loop. Stop sets a flag that the loop checks about every
 * second. Errors while gathering are logged and do not end the loop.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Obnotec.TISIS.Service;
using System.Management;
using System.Diagnostics;

namespace Obnotec.TISIS.Services.HardwareUsage
{
    /// <summary>
    /// Servicio que permite comprobar los recursos de hardware utilizados por TISIS #40458
    /// </summary>
    public class HardwareUsageService : IService
    {
        #region Private members
        /// <summary>
        /// Set by Stop and never reset, so a Start after Stop launches a thread that exits at its
        /// first check.
        /// </summary>
        private bool mStop;
        /// <summary>
        /// MinValue makes the first elapsed-time check exceed the interval, so the first report is
        /// written right after start.
        /// </summary>
        private DateTime mLastPerformance = DateTime.MinValue;
        private static readonly TimeSpan mMonitorPerformanceInterval = TimeSpan.FromMinutes(15);
        #endregion Private members



        #region Public members
        public HardwareUsageService()
        {
        }
        #endregion Public members

        #region IService Members

        /// <summary>
        /// Inicia el servicio
        /// </summary>
        public void Start()
        {
            new Thread(new ThreadStart(MonitorPerformanceServiceThread)).Start();
        }

        /// <summary>
        /// Detiene el servicio
        /// </summary>
        public void Stop()
        {
            mStop = true;
        }
        #endregion
        #region Private methods	


        /// <summary>
        /// Monitoriza el consumo de recursos en tisis
        /// </summary>
        private void MonitorPerformanceServiceThread()
        {
            while (mStop == false)
            {
                #region MONITORIZACIÓN HARDWARE
                // Example: a report at 10:00 is followed by one at the first one-second check past
                // 10:15.
                if ((DateTime.Now - mLastPerformance) > mMonitorPerformanceInterval)
                {
                    try
                    {
                        // 1- Memoria principal
                        ManagementObjectSearcher memoria = new ManagementObjectSearcher("SELECT * FROM Win32_PageFileUsage");
                        long memorySize = 0;
                        // Each row overwrites memorySize, so with several page files only the last
                        // row's AllocatedBaseSize counts; with none it stays 0.
                        foreach (ManagementObject memory in memoria.Get())
                            memorySize = Convert.ToInt64(memory["AllocatedBaseSize"]);

                        memoria.Dispose();
                        // 2- Disco duro
                        PerformanceCounter diskFree = new PerformanceCounter("LogicalDisk", "Free Megabytes", "_Total");
                        // Espacio de disco que se utiliza en número de megabytes
                        double spaceUsed = (memorySize - Convert.ToDouble(diskFree.NextValue())) / 1024 / 1024;
                        diskFree.Dispose();
                        // Comprobamos el tamaño de disco libre
                        DriveInfo driveInfo = new DriveInfo("C");
                        // Espacio disponible total
                        double totalSize = (driveInfo.TotalSize / 1073741824.0);
                        // Espacio libre
                        double avaliableFreeSpace = (driveInfo.TotalFreeSpace / 1073741824.0);
                        // 3- Tiempo de ejecución 
                        Process p = Process.GetCurrentProcess();
                        // StartTime and DateTime.Now are both local times; the format gives days,
                        // hours and minutes, e.g. 1 day 3 h 20 min becomes "01:03:20".
                        TimeSpan period = DateTime.Now - p.StartTime;
                        string str = period.ToString(@"dd\:hh\:mm");

                        StringBuilder sb = new StringBuilder();

                        sb.AppendLine(String.Format("Espacio disco duro consumido: {0} Megabytes ({1})", spaceUsed, (double)memorySize / 1024 / 1024));
                        sb.AppendLine(String.Format("Total disco duro disponible: {0}. Disco duro libre: {1}", totalSize, avaliableFreeSpace));
                        sb.AppendLine(String.Format("Tiempo en ejecución: {0}", str));
                        Obnotec.ServiceWindows.Controls.ServiceLogger.LogInformation(EventLogManager.GetEventLog(), sb.ToString());
                    }
                    catch (Exception ex)
                    {
                        Obnotec.ServiceWindows.Controls.ServiceLogger.LogError(EventLogManager.GetEventLog(), ex);
                    }
                    // Updated after both success and failure, so a failing probe is retried after
                    // the interval and not every second.
                    mLastPerformance = DateTime.Now;
                }
                #endregion

                // This one-second pause sets how often the interval check runs and how long Stop
                // can take to end the loop.
                Thread.Sleep(1000);
            }
        }
        #endregion
    }
}
