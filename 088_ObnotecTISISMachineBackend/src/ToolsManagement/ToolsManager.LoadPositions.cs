using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.Wrapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary> Class to group functions to manage tools </summary>
    public static partial class ToolsManager
    {
        #region Private methods

        /// <summary> Adds or replace new element with the one already existing in the specified list </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aMachinePositions">Specified list</param>
        /// <param name="aMachineNewPositions">List with positions to overwrite</param>
        /// <param name="aComparer">Comparer to check if a certain position exists or no</param>
        /// <returns>Specified list replacing existing positions with the new ones</returns>
        static IList<T> MergeByComparer<T>(IList<T> aMachinePositions, IList<T> aMachineNewPositions, Comparer<T> aComparer)
        {
            // Works on a copy, so the caller's list is never modified. Replaced entries are
            // removed and their new values appended at the end, so the order of the merged list
            // can differ from the original.
            IList<T> tPosits = new List<T>(aMachinePositions);

            foreach (T tMachineCurrentPos in aMachineNewPositions)
            {
                // Only the first match is replaced. If the copy already holds duplicates, the
                // others stay in it.
                T tMachinePosit = tPosits.FirstOrDefault(tPos => aComparer.Compare(tPos, tMachineCurrentPos) == 0);
                // The null check works only for reference types. For a value type, default(T) is
                // never null, so a match equal to the default value is removed as well.
                if (null != tMachinePosit) tPosits.Remove(tMachinePosit);
                tPosits.Add(tMachineCurrentPos);
            }
            return tPosits;
        }

        /// <summary> Loads the stored positions list of the current machine, if it exists </summary>
        /// <param name="positions"> Positions returned when nothing can be loaded </param>
        /// <returns> Stored list of tool positions, or the specified one </returns>
        static IList<Position> LoadPositions(IList<Position> positions)
        {
            // When the machine's file is missing, the passed list is returned unchanged.
            if (File.Exists(Path.Combine(new PathConfig().GetPath(EnumConfigurationPath.WorkingDirectory), string.Concat(machineModel.MachineType.ToString(), ".xml"))))
            {
                List<Position> newPositions;
                try
                {
                    PersistenceFile lFile = new PersistenceFile(new PathConfig().GetPath(EnumConfigurationPath.WorkingDirectory), new ToolsServiceHelper().GetFileName(machineModel.MachineType));
                    newPositions = lFile.Load<List<Position>>();
                }
                catch (Exception) { newPositions = (List<Position>)positions; }

                return newPositions;
            }
            else
            {
                return positions;
            }
        }

        /// <summary> Update the tool geometries when opening a new job </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OnMachinePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Program")
            {
                // Geometries are refreshed only when the Program property changes and a machine is
                // set.
                if (currentMachine != null) UpdateToolGeometries();
            }
        }

        /// <summary> Fires an event indicating that tools' inventory state changed </summary>
        /// <param name="lReady">Inventory readiness</param>
        static void RaiseStateChanged(bool lReady)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation. The
            // sender is always null because the class is static.
            EventHandler<bool> OnTmpInventoryReady = stateChanged;
            if (OnTmpInventoryReady != null) OnTmpInventoryReady(null, lReady); 
        }

        #endregion
    }
}
