/*
 * Keeps tool life up to date for every geometry of every tool in ToolManager.ToolList.
 * ToolLifeCountTreatment adds the parts just produced to each counted geometry, sets its phase
 * from the target and warning counters, then saves the machine. ToolLifeUpdateTreatment checks the
 * main and second tool slots of currentMachine.T_MachineToolManager and replaces a slot whose
 * geometry is no longer On. If a slot then holds zero, it falls back to a geometry that is On.
 * UpdateToolGeometries reinitialises each geometry against currentMachine, applies the enabled
 * warning levels and saves it.
 */
using Holders;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {
        /// <summary>
        /// Contrôle de la durée de vie des outils
        /// </summary>
        /// <param name="_PartToCount">Le nombre de pièces à décompter</param>
        public static bool ToolLifeCountTreatment(int _PartToCount)
        {
            // Stays false when no geometry is counted, for example with an empty tool list or when
            // every phase is Off.
            bool _ReturnValue = false;

            foreach (var _Tool in ToolManager.ToolList)
            {
                foreach (var _Geometry in _Tool.Geometries)
                {
                    // Geometries in the Off phase are not counted and keep their counter
                    // unchanged.
                    if (_Geometry.ToolLife.Phase != EnumToolLifePhase.Off)
                    {
                        // A geometry is counted only when its target counter is above the
                        // threshold read from ResourceBlobReader.
                        if (_Geometry.ToolLife.TargetCounter > ResourceBlobReader.ReadInt32(1468))
                        {
                            // The counter is not clamped, so it can run past the target.
                            _Geometry.ToolLife.RealCounter = _Geometry.ToolLife.RealCounter + _PartToCount;

                            // Example: TargetCounter 100, Warning3 10, RealCounter 85 and 5 parts
                            // gives 90, which is at least 100 - 10, so the phase becomes Warning.
                            // Reaching 100 or more gives Alarm.
                            if (_Geometry.ToolLife.RealCounter >= _Geometry.ToolLife.TargetCounter)
                            {
                                //Compteur dépassé
                                _Geometry.ToolLife.Phase = EnumToolLifePhase.Alarm;
                            }
                            else if (_Geometry.ToolLife.RealCounter >= (_Geometry.ToolLife.TargetCounter - _Geometry.ToolLife.Warning3))
                            {
                                //Niveaux 3
                                _Geometry.ToolLife.Phase = EnumToolLifePhase.Warning;
                            }
                            else
                            {
                                _Geometry.ToolLife.Phase = EnumToolLifePhase.Off;
                            }

                            // Set for every counted geometry, even when its phase does not change.
                            _ReturnValue = true;
                        }
                    }

                }
            }

            // Runs on every call, whether or not a counter changed.
            Machine.Save();
            return _ReturnValue;
        }

        /// <summary>
        /// Contrôle que les outils en cours sont toujours actifs
        /// Si aucun outil n'est en cours, l'outil actif est repris
        /// </summary>
        public static void ToolLifeUpdateTreatment()
        {
            // Both slot values are read once, before the loops that may change them.
            int _ToolNumber = currentMachine.T_MachineToolManager.ToolNumber.Value;
            int _ToolGeometryNumber = currentMachine.T_MachineToolManager.ToolGeometryNumber.Value;
            int _SecondToolNumber;
            int _SecondToolGeometryNumber;

            foreach (var _Tool1 in ToolManager.ToolList)
            {
                foreach (var _Geometry1 in _Tool1.Geometries)
                {
                    // The tool number is tested inside the geometry loop, so it is checked again
                    // for each geometry.
                    if (_Tool1.ToolNumber == _ToolNumber)
                    {
                        //S'il l'état change término
                        if (_Geometry1.GeometryNumber == _ToolGeometryNumber)
                        {
                            // Any phase other than On (Off, Warning or Alarm) replaces the main
                            // tool number with a value from ResourceBlobReader. The geometry
                            // number is left as it was. The break ends only the geometry loop, so
                            // the outer tool loop goes on.
                            if (_Geometry1.ToolLife.Phase != EnumToolLifePhase.On)
                            {
                                currentMachine.T_MachineToolManager.ToolNumber.Value = ResourceBlobReader.ReadInt32(1492);
                                break;
                            }
                        }
                    }
                }
            } 
            
            // Read after the first pass. This pass does the same check for the second tool slot.
            _SecondToolNumber = currentMachine.T_MachineToolManager.SecondToolNumber.Value;
            _SecondToolGeometryNumber = currentMachine.T_MachineToolManager.SecondToolGeometryNumber.Value;

            foreach (var _Tool in ToolManager.ToolList)
            {
                foreach (var _Geometry in _Tool.Geometries)
                {
                    if (_Tool.ToolNumber == _SecondToolNumber)
                    {
                        if (_Geometry.GeometryNumber == _SecondToolGeometryNumber)
                        {
                            //Si l'état change alors
                            if (_Geometry.ToolLife.Phase != EnumToolLifePhase.On)
                            {
                                currentMachine.T_MachineToolManager.SecondToolNumber.Value = ResourceBlobReader.ReadInt32(1500);
                                break;
                            }
                        }
                    }
                }
            }

            //Si aucun outil n'est en cours, reprendre l'outil actif

            _ToolNumber = currentMachine.T_MachineToolManager.ToolNumber.Value;
            _SecondToolNumber = currentMachine.T_MachineToolManager.SecondToolNumber.Value;

            // The fallback runs when either slot holds zero, after replacement or from the start.
            if (_ToolNumber == 0 || _SecondToolNumber == 0)
            {
                // Tools are scanned in list order, and each tool's geometries in their own order.
                foreach (var _Tool in ToolManager.ToolList)
                {
                    foreach (var _Geometry in _Tool.Geometries)
                    {
                        if (_Geometry.ToolLife.Phase == EnumToolLifePhase.On)
                        {
                            // Once the main slot is set, On geometries are skipped here.
                            if (_ToolNumber != 0)
                            {
                                continue;
                            }

                            // The geometry number is written before the tool number, so both name
                            // the same On geometry.
                            currentMachine.T_MachineToolManager.ToolGeometryNumber.Value = _Geometry.GeometryNumber;
                            currentMachine.T_MachineToolManager.ToolNumber.Value = _Tool.ToolNumber;

                            if (_SecondToolNumber == 0)
                            {
                                continue;
                            }

                            break;
                        }

                        if (_Geometry.ToolLife.Phase == EnumToolLifePhase.On && _SecondToolNumber == 0)
                        {
                            currentMachine.T_MachineToolManager.SecondToolGeometryNumber.Value = _Geometry.GeometryNumber;
                            currentMachine.T_MachineToolManager.SecondToolNumber.Value = _Tool.ToolNumber;

                            if (_ToolNumber != 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Brings every geometry of every tool back in line with currentMachine. Each geometry is
        /// reinitialised first, then its warnings are updated, then the enabled warning levels set
        /// its flags, and then it is saved.
        /// </summary>
        private static void UpdateToolGeometries()
        {
            foreach (var _Tool in ToolManager.ToolList)
            {
                foreach (var _Geometry in _Tool.Geometries)
                {
                    // Initialize and UpdateWarning run before the warning flags below, so those
                    // flags are written last.
                    _Geometry.Initialize(currentMachine);
                    UpdateWarning(_Tool, _Geometry);

                    // Each enabled level sets an active flag and a removable flag on the geometry.
                    // Both are keyed by a resource string and use a nonzero test on values read
                    // from ResourceBlobReader.
                    if (currentMachine.T_MachineToolManager.Warning1Enabled)
                    {
                        _Geometry.WarningActive(ResourceStringReader.ReadString(459), ResourceBlobReader.ReadInt32(1512) != 0);
                        _Geometry.WarningRemovable(ResourceStringReader.ReadString(459), ResourceBlobReader.ReadInt32(1516) != 0);
                    }

                    if (currentMachine.T_MachineToolManager.Warning2Enabled)
                    {
                        _Geometry.WarningActive(ResourceStringReader.ReadString(462), ResourceBlobReader.ReadInt32(1520) != 0);
                        _Geometry.WarningRemovable(ResourceStringReader.ReadString(462), ResourceBlobReader.ReadInt32(1524) != 0);
                    }

                    if (currentMachine.T_MachineToolManager.Warning3Enabled)
                    {
                        _Geometry.WarningActive(ResourceStringReader.ReadString(465), ResourceBlobReader.ReadInt32(1528) != 0);
                        _Geometry.WarningRemovable(ResourceStringReader.ReadString(465), ResourceBlobReader.ReadInt32(1532) != 0);
                    }

                    if (currentMachine.T_MachineToolManager.Warning4Enabled)
                    {
                        _Geometry.WarningActive(ResourceStringReader.ReadString(468), ResourceBlobReader.ReadInt32(1536) != 0);
                        _Geometry.WarningRemovable(ResourceStringReader.ReadString(468), ResourceBlobReader.ReadInt32(1540) != 0);
                    }

                    if (currentMachine.T_MachineToolManager.Warning5Enabled)
                    {
                        _Geometry.WarningActive(ResourceStringReader.ReadString(471), ResourceBlobReader.ReadInt32(1544) != 0);
                        _Geometry.WarningRemovable(ResourceStringReader.ReadString(471), ResourceBlobReader.ReadInt32(1548) != 0);
                    }

                    // Level 6 sets only the active flag. It has no removable flag.
                    if (currentMachine.T_MachineToolManager.Warning6Enabled)
                    {
                        _Geometry.WarningActive(ResourceStringReader.ReadString(474), ResourceBlobReader.ReadInt32(1552) != 0);
                    }

                    // Each geometry is saved on its own, inside the loop.
                    _Geometry.Save();
                }
            }
        }
    }  
}
