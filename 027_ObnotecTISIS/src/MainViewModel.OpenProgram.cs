namespace Obnotec.TISIS
{
	using Monitoring;
	using MoonPdfLib;
	using Service.Common;
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using Obnotec.DNCLib;
	using Obnotec.DNCLib.Part.Data;
	using Obnotec.DNCLib.Part.ISO.Parser;
	using Obnotec.TISIS.CAM.Project;
	using Obnotec.TISIS.Document;
	using Obnotec.TISIS.Views.DocumentView;
    using Obnotec.TISIS.Views.ServiceAdministration;

    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
	{
		#region Public Methods

		/// <summary>   Opens and shows the PTO <paramref name="_FileName"/>. </summary>
		/// <param name="_FileName">                   Full pathname of the file. </param>
		/// <param name="_NormalizeAfterOpening">      (optional) renumerate in steps of 10. </param>
		/// <param name="_CreateDocumentView">         (optional) just open the file (not to visualize). </param>
		/// <param name="_AddToMRU">                   (optional) True to a ad latest used program to memory. </param>
		/// <param name="_FillPartVariable">       (optional) Is a necessary part to toolrelation. </param>
		/// <returns>   DocumentBase or null if it fails. </returns>
		public DocumentBase OpenPTOProgram(string _FileName, bool _NormalizeAfterOpening = false, bool _CreateDocumentView = true, bool _AddToMRU = true, bool _FillPartVariable = true)
		{
			// A file that is already open is not read a second time. Its existing window is
			// brought forward and null is returned, so callers cannot tell this case from a failed
			// open.
			foreach (DocumentView item in Views.OfType<DocumentView>())
			{
				if (item.DataContext.Document.Adapter.FileName == _FileName)
				{
					this.OnShowDocument(item);
					return null;
				}
			}

			// The manager is set before Read so that the document can reach this view model while
			// it loads.
			PTODocument oPTOProgram = new PTODocument();
			oPTOProgram.Manager = this;

			//Read will read the document and set its properties
			if (oPTOProgram.Read(_FileName, EnumMachineType.Turn, _AddToMRU, _NormalizeAfterOpening))
			{
				this.OnDocumentOpened(oPTOProgram);

				if (_AddToMRU)
				{
					this.DocumentMRU.Add(oPTOProgram);
				}

				if (_CreateDocumentView)
				{
					DocumentView oDocumentView = new DocumentView(oPTOProgram, default(Rect), SystemDefault.OpenOnSecondaryMonitor);
					oDocumentView.ViewManager = this;
					this.Views.Add(oDocumentView);
					this.OnShowDocument(oDocumentView);
				}

				#region CheckIfProgramSelectedIsOnMachinePTOManager - Start

				if (ConfigurationManagement.TISISConfiguration.ProcesSheetActivation)
				{
					if (_FillPartVariable)
					{
						// The machine tool check runs only when process sheets are active, the
						// caller asked for it, and the program is already listed in the machine
						// program manager.
						if (Obnotec.TISIS.Helpers.MachinePTOProgramCompare.IsAlreadyOnMachinePTOManager(oPTOProgram, Obnotec.TISIS.Helpers.PartProgramReader.FillProgramManagerList()))
						{
							if (oPTOProgram.FromGeneralProgramManager)
							{
								Obnotec.TISIS.Helpers.PartProgramReader.FillOperMachinePartProgramCollectionBasedOnCriteria(oPTOProgram);

								// The tool comparison runs only if the program was identified. Its
								// result replaces the flag, so a program whose tools do not match
								// the machine becomes unidentified.
								if (oPTOProgram.IsPTOIdentified)
								{
									oPTOProgram.IsPTOIdentified = oPTOProgram.ReadAllToolsFromMachineAndCheckProgram(oPTOProgram.ID.TryConvertToInt32());
								}

							}
						}
					}
				}

				#endregion CheckIfProgramSelectedIsOnMachinePTOManager - End

				return oPTOProgram;
			}

			return oPTOProgram;
		}

		/// <summary>   Opens program. </summary>
		/// <param name="_FileName">              Filename of the file. </param>
		/// <param name="_AddToMRU">              (optional) True to a ad latest used program to
		/// 				                      memory. </param>
		/// <param name="_NormalizeAfterOpening"> (optional) Recalculate CNC block number. </param>
		/// <param name="_CreateView">            (optional) Should the created program be shown on
		/// 				                      the screen? </param>
		/// <param name="_FillPartVariable">            (optional) Is a necessary part to toolrelation. </param>
		/// <returns>   If open operation succeeded it returns DocumentBase else returns null. </returns>
		public virtual DocumentBase OpenProgram(string _FileName, bool _AddToMRU = true, bool _NormalizeAfterOpening = false, bool _CreateView = true, bool _FillPartVariable = true)
		{
			// Lower-casing the extension makes the comparison with the PTO extension
			// case-insensitive.
			string extension = Path.GetExtension(_FileName).ToLower();
			if (extension == PTODocument.PTO_FILE_EXTENSION)
			{
				return OpenPTOProgram(_FileName, _NormalizeAfterOpening, _CreateView, _AddToMRU, _FillPartVariable);
			}
			else
			{
				return OpenProgram(_FileName, extension, _AddToMRU, _NormalizeAfterOpening, _CreateView);
			}
        }

		/// <summary>   Opens program. </summary>
		/// <param name="_FileName">              Filename of the file. </param>
		/// <param name="_Extension">             Filename extension. </param>
		/// <param name="_AddToMRU">              True to a ad latest used program to memory. </param>
		/// <param name="_NormalizeAfterOpening"> Recalculate CNC block number. </param>
		/// <param name="_CreateView">            (optional) Should the created program be shown on
		/// 				                      the screen?. </param>
		/// <returns>   If open operation succeeded it returns DocumentBase else returns null. </returns>
		public virtual DocumentBase OpenProgram(string _FileName, string _Extension, bool _AddToMRU, bool _NormalizeAfterOpening, bool _CreateView = true)
		{
			// Callers may pass the extension in any case, so it is lower-cased before the
			// comparisons below.
			string xExtension = _Extension.ToLower();
			if (xExtension == ".iso" || xExtension == ".gm" ||
				xExtension == ".gc" || xExtension == ".gc3" ||
				xExtension == CAMProjectManager.PROJECT_FILE_EXTENSION)
			{
				EnumMachineType? machineType = null;
				bool addToMRU = _AddToMRU;

				// Project files store their own machine type. Part programs have it worked out
				// from their content.
				if (xExtension == CAMProjectManager.PROJECT_FILE_EXTENSION)
				{
					machineType = CAMProject.GetMachineType(_FileName);
				}
				else
				{
					machineType = MainProgram.DetermineMachineType(_FileName);
				}

				// If no machine type can be found, the user is asked to choose one. If the user
				// cancels, nothing is opened.
				if (machineType == EnumMachineType.Unknown)
				{
					var MachineTypeSelectionWindow = new TISIS.Controls.MachineTypeSelection.MachineTypeSelectionWindow(this);
					if (MachineTypeSelectionWindow.ShowDialog() == true)
					{
						machineType = MachineTypeSelectionWindow.MachineTypeSelected;

						//The selected program is not added to the MRU because it may not be a valid file.
						addToMRU = false;
					}
					else
					{
						//The user cancelled the dialog.
						return null;
					}

					// If the user still leaves the type Unknown, the whole open starts again, so
					// detection runs once more and the dialog is shown again.
					if (machineType == EnumMachineType.Unknown)
					{
						return OpenProgram(_FileName, addToMRU);
					}
				}

				#region Check for not opening same document again - Start

				// This duplicate check runs after the machine type is known, so the dialog can
				// appear even for a file that is already open.
				foreach (DocumentView item in Views.OfType<DocumentView>())
				{
					if (item.DataContext.Document.Adapter.FileName == _FileName)
					{
						this.OnShowDocument(item);
						return null;
					}
				}

				#endregion Check for not opening same document again - End

                #region Open the program if has not been already open - Start

                // Project files load as CAM projects. Every other accepted extension loads as a
                // main program.
                ProgramDocumentBase document;
                if (xExtension == CAMProjectManager.PROJECT_FILE_EXTENSION)
                {
                    document = new CAMProjectDocument();
                }
                else
                {
                    document = new MainProgramDocument();
                }

                document.Manager = this;

                try
                {
                    // This call reads the file only when a machine type was found. A nullable type
                    // with no value skips the read and the method returns null.
                    if (machineType.HasValue && document.Read(_FileName, machineType.Value, addToMRU, _NormalizeAfterOpening))
                    {
                        OnDocumentOpened(document);

                        // Connector part bits are restored before the catalogs are added to the
                        // magazine. The first connector part is checked only after all catalogs
                        // are in place.
                        document.MachinePTOBase.ConnectorPartsBase.ConnectorParts.TryRestoreConectorPartBits();
                        foreach (ToolCatalog oToolCatalog in document.MachinePTOBase.ToolCatalogsBase.ToolCatalogs)
                        {
                            document.AddPTOToToolMagazine(oToolCatalog);
                        }
                        document.MachinePTOBase.UpdateInvalidFirstConnectorPart();
                        // Unlike the PTO path, documents opened here always go into the recent
                        // list. The addToMRU flag only reaches Read.
                        DocumentMRU.Add(document);

                        if (_CreateView)
                        {
                            DocumentView view = new DocumentView(document, default(Rect), SystemDefault.OpenOnSecondaryMonitor);
                            view.ViewManager = this;
                            this.Views.Add(view);
                            OnShowDocument(view);
                        }

                        return document;
                    }
                }
                catch (DNCParserException ex)
                {
                    // A parser error is shown as a warning that names the file. Pressing OK starts
                    // the open again from the beginning, so a file that keeps failing shows the
                    // same message each time.
                    if (System.Windows.MessageBox.Show(String.Format(CultureInfo.CurrentCulture, SystemTranslationsData.AnErrorOccured1ReadingProgram2, ex.Message, Environment.NewLine + _FileName), SystemTranslationsData.Error + "!", MessageBoxButton.OK, MessageBoxImage.Warning) == MessageBoxResult.OK)
                    {
                        return OpenProgram(_FileName, addToMRU);
                    }
                }
                #endregion Open the program if has not been already open - End
            }
            else if (xExtension == ".cmf")
            {
                // Subprogram files take their own path and do not get machine type detection or
                // the duplicate check.
                return OpenSubProgramDocument(_FileName);
            }
            else if (xExtension != Path.GetExtension(_FileName).ToLower())
            {
                // Another extension than the file's own falls back to the file's own one. The
                // file's own unknown extension opens nothing instead of coming back here.
                return OpenProgram(_FileName, _AddToMRU);
            }

            return null;
        }

        #endregion
    }//MainViewModel
}//Obnotec.TISIS
