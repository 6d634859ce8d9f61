using System;
using System.IO;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Constantes;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{
    /// <summary>
    /// Parameter entrées dans la ligne de commmande pour le fichier CAM .OperationsPart .CommonMachiningPart uniquement
    /// </summary>
    public class CompareCAMProgramParameter : CompareProgramParameterBase
    {
        private CAMProject _Project;

        public CompareCAMProgramParameter(string _Path)
        {
            this.Path = _Path;
            this.Initialize();
        }
        /// <summary>
        /// Errors are assumed at the start and cleared only when the project opens and returns a
        /// project.
        /// </summary>
        protected sealed override void Initialize()
        {
            //intialisation des var permettant le chargement du prg
            this.IsError = true;
            this.PathIsExist = false;
            if (File.Exists(this.Path))
            {
                this.PathIsExist = true;
                try
                {
                    _Project = CAMProjectManager.Default.Open(this.Path);
                    if (_Project != null)
                    {
                        this.MachineType = _Project.PartFile.Informations.MachineType;
                        this.IsError = false;
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                String _Title = LocalizationManager.GetLocalizedString("string_MessageBox_error", false);
                MessageBoxResult _MsgResult =
                    MessageBox.Show(LocalizationManager.GetLocalizedString("string_MessageBox_compareParameters_fileDoNotExist", false) + TISIDiff_Contantes._Separator + this.Path,
                        _Title, MessageBoxButton.OK,
                        MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Renvoie le PartFile du CAMProject, ou null si le CAMProject est null
        /// </summary>
        /// <returns></returns>
        public override PartFile GetPartFile()
        {
            // Null whenever the project could not be opened.
            return this.Project?.PartFile;
        }

        #region Propertys

        /// <summary>
        /// Renvoi la propriété Projet
        /// </summary>
        public CAMProject Project
        {
            get { return _Project; }
        }

        #endregion
    }
}
