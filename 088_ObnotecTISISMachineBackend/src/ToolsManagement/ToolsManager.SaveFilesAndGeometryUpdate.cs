/*
 * Writes the machine configuration and the tool geometry collection to XML files under
 * Configuration.CurrentPath, and copies measured CNC positions into tool correctors.
 * SaveConfigurationFile and SaveToolGeometryFile each build their target path from that folder
 * plus a configured relative path, then serialize with XmlSerializer. Before writing geometry,
 * SaveToolGeometryFile may call EnsureGeometryFile when a backup check returns a result.
 * CncGeometryUpdate changes the correctors of currentMachine in memory and saves them through
 * Machine.SaveToolsFile only when asked.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.IO;
using Holders;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public static partial class ToolsManager
    {
        #region Public methods

        public static void SaveConfigurationFile()
        {
            // Création du chemin du fichier XML
            string filePath = System.IO.Path.Combine(Configuration.CurrentPath, Obnotec.TISIS.Common.PathConfiguration.Utils.GetPath(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.XML_MACHINE_CONFIG));

            // Création du sérialiseur XML à partir du type de la classe
            XmlSerializer XmlS = new System.Xml.Serialization.XmlSerializer(typeof(Configuration));

            // An IOException while opening or writing the file is caught and dropped, so the
            // caller gets no sign that the configuration was not saved; other exceptions, such as
            // serializer errors, still propagate.
            try
            {
                // on écrit le fichier XML
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    // on sérialize le paramétrage
                    XmlS.Serialize(sw, Configuration);
                }
            }
            catch (System.IO.IOException)
            {
            }
        }

        public static void SaveToolGeometryFile()
        {
            // Création du chemin du fichier XML
            string filePath = System.IO.Path.Combine(Configuration.CurrentPath, Obnotec.TISIS.Common.PathConfiguration.Utils.GetPath(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.XML_MACHINE_TOOL_GEOMETRY));

            //Sauvegarde d'un précédent fichier corrompu (s'il y a bien sûr)
            if (Tools.TorFilesBackuper.TorFilesBackuper.CheckBackUp(filePath) != null)
            {
                // Runs only when CheckBackUp returns a non-null result for the target path;
                // EnsureGeometryFile then tries to put a backup in place before the file is
                // overwritten below.
                EnsureGeometryFile(filePath);
            }

            // Création du sérialiseur XML à partir du type de la classe
            XmlSerializer XmlS = new System.Xml.Serialization.XmlSerializer(typeof(ObservableCollection<Tool>));
            // Any exception is passed on, so callers are told when the geometry file was not
            // written.
            try
            {
                // FileMode.Create creates the file or truncates an existing one, so a shorter
                // collection leaves no trailing content from the previous file.
                using (FileStream file = new System.IO.FileStream(filePath, FileMode.Create))
                {
                    XmlS.Serialize(file, Machine.ToolsCollection);
                    // Flush(true) also pushes operating-system buffers to the physical disk;
                    // Machine.FlushToDisk decides whether that slower step is taken.
                    file.Flush(Machine.FlushToDisk);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Cette méthode permet de supprimer un fichier corrompu toutOuRien-data\xml\sessions\xxxx.TOR
        /// S'il n'existe pas de Backup alors le fichier ne sera pas supprimé
        /// </summary>
        /// <param name="CorruptedFilePath">Path du fichier à surrimé</param>
        private static void EnsureGeometryFile(string CorruptedFilePath)
        {
            //Construction du path de la sauvegarde
            string correctBackupPath = @System.IO.Path.Combine(Configuration.CurrentPath, Obnotec.TISIS.Common.PathConfiguration.Utils.GetPath(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.XML_MACHINE_TOOL_GEOMETRY));

            //Vérifier qu'il y a bien au moins un Back Up
            if (Tools.TorFilesBackuper.TorFilesBackuper.CheckBackUp(correctBackupPath) != null)
            {
                // The third argument to File.Copy allows overwriting the target; any exception
                // from the copy is swallowed, so SaveToolGeometryFile goes on to serialize
                // whatever the outcome.
                try
                {
                    File.Copy(correctBackupPath, CorruptedFilePath, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes one measured position component into the geometry of each corrector listed in
        /// _Geometry.Offsets. _Direction is compared, in order, with six resource strings, each
        /// tied to one axis from X to C.
        /// </summary>
        public static void CncGeometryUpdate(Geometry _Geometry, string _Direction, bool _SaveInfosInFile = false)
        {
            // Only the first matching branch runs; if no string matches, no corrector changes, yet
            // the save at the end still happens when requested.
            if (_Direction == ResourceStringReader.ReadString(459))
            {
                // When the machine lacks the axis, the offsets are ignored entirely.
                if (currentMachine.MachineConfiguration.HasAxisX)
                {
                    foreach (Offset offset in _Geometry.Offsets)
                    {
                        // ToolNumber and CorrectorNumber are 1-based, hence the minus one: tool 3,
                        // corrector 2 reads Tools[2].CorrectorsX[1].
                        var corrector = currentMachine.MachineConfiguration.Tools[offset.ToolNumber - 1].CorrectorsX[offset.CorrectorNumber - 1];
                        // The stored value is the position times Sign: Position.X of 12.5 with
                        // Sign -1 stores -12.5.
                        corrector.Geometry.Value = _Geometry.Position.X * corrector.Sign;
                    }
                }
            }
            else if (_Direction == ResourceStringReader.ReadString(462))
            {
                // Each remaining branch repeats the X pattern with its own axis flag, corrector
                // list and position component.
                if (currentMachine.MachineConfiguration.HasAxisY)
                {
                    foreach (Offset offset in _Geometry.Offsets)
                    {
                        var corrector = currentMachine.MachineConfiguration.Tools[offset.ToolNumber - 1].CorrectorsY[offset.CorrectorNumber - 1];
                        corrector.Geometry.Value = _Geometry.Position.Y * corrector.Sign;
                    }
                }
            }
            else if (_Direction == ResourceStringReader.ReadString(465))
            {
                if (currentMachine.MachineConfiguration.HasAxisZ)
                {
                    foreach (Offset offset in _Geometry.Offsets)
                    {
                        var corrector = currentMachine.MachineConfiguration.Tools[offset.ToolNumber - 1].CorrectorsZ[offset.CorrectorNumber - 1];
                        corrector.Geometry.Value = _Geometry.Position.Z * corrector.Sign;
                    }
                }
            }
            else if (_Direction == ResourceStringReader.ReadString(468))
            {
                if (currentMachine.MachineConfiguration.HasAxisA)
                {
                    foreach (Offset offset in _Geometry.Offsets)
                    {
                        var corrector = currentMachine.MachineConfiguration.Tools[offset.ToolNumber - 1].CorrectorsA[offset.CorrectorNumber - 1];
                        corrector.Geometry.Value = _Geometry.Position.A * corrector.Sign;
                    }
                }
            }
            else if (_Direction == ResourceStringReader.ReadString(471))
            {
                if (currentMachine.MachineConfiguration.HasAxisB)
                {
                    foreach (Offset offset in _Geometry.Offsets)
                    {
                        var corrector = currentMachine.MachineConfiguration.Tools[offset.ToolNumber - 1].CorrectorsB[offset.CorrectorNumber - 1];
                        corrector.Geometry.Value = _Geometry.Position.B * corrector.Sign;
                    }
                }
            }
            else if (_Direction == ResourceStringReader.ReadString(474))
            {
                if (currentMachine.MachineConfiguration.HasAxisC)
                {
                    foreach (Offset offset in _Geometry.Offsets)
                    {
                        var corrector = currentMachine.MachineConfiguration.Tools[offset.ToolNumber - 1].CorrectorsC[offset.CorrectorNumber - 1];
                        corrector.Geometry.Value = _Geometry.Position.C * corrector.Sign;
                    }
                }
            }

            // Defaults to false, so callers must opt in; without it this method does not persist
            // the updated correctors.
            if (_SaveInfosInFile)
            {
                Machine.SaveToolsFile();
            }
        }
        #endregion
    }
}
