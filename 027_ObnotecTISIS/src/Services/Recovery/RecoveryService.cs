/*
 * Saves periodic snapshots of open documents to a per-process recovery folder and offers, at the
 * next start, to reopen snapshots left by runs that ended without cleaning up. Initialize supplies
 * the main view model, then Start runs the leftover scan synchronously before a background thread
 * begins writing snapshots, which relies on the paths the scan sets. Each snapshot is an
 * XML-serialized RecoveryFile holding the document bytes as Base64, its file name, date and
 * assembly-qualified type. Stop sets the stop flag and removes this process's folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using MeldeRix.Extensions;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Services.Recovery {
	/// <summary>
	/// Recovery Service.
	/// </summary>
	public class RecoveryService : IService {
		/// <summary>
		/// Supplies the configuration and the open document collection that the snapshot loop
		/// reads.
		/// </summary>
		private Obnotec.TISIS.MainViewModel mainViewModel;
		private bool stopRequested;

		/// <summary>
		/// Serializer of the recovery files.
		/// </summary>
		private readonly XmlSerializer recoverySerializer;

		private string recoveryMainPath;
		private string recoveryPath;
		private string recoveryDataPath;

		/// <summary>
		/// Maps each tracked document to the Guid and counter that name its latest snapshot file,
		/// built through GetFileName.
		/// </summary>
		private readonly IDictionary<DocumentBase, Tuple<Guid, int>> toRecover;
		/// <summary>
		/// Last Base64 content written per document, compared on the next pass so that unchanged
		/// documents are skipped.
		/// </summary>
		private readonly IDictionary<DocumentBase, string> previousFiles;

		/// <summary>
		/// Constructor.
		/// </summary>
		public RecoveryService() {
			this.recoverySerializer = new XmlSerializer( typeof( RecoveryFile ) );
			this.toRecover = new Dictionary<DocumentBase, Tuple<Guid, int>>();
			this.previousFiles = new Dictionary<DocumentBase, string>();
		}

		/// <summary>
		/// Initialization of the recovery service.
		/// </summary>
		/// <param name="_MainViewModel">Main ViewModel.</param>
		public void Initialize(
			Obnotec.TISIS.MainViewModel _MainViewModel ) {
			this.mainViewModel = _MainViewModel;
		}

		/// <summary>
		/// Called by Start; it also sets the three path fields that GetFileName and Stop depend on.
		/// </summary>
		public void RecoverFilesLeft() {
			// Folder where we will have to store the backup files.
			this.recoveryMainPath = Path.Combine(
				Directory.GetCurrentDirectory(),
				Constants.EnumConfigurationPathGetValue(
					EnumConfigurationPath.RecoveryFolder ) );

			// TISIS recovery subfolder.
			int currentPID = Process.GetCurrentProcess().Id;
			// Naming the folder after the process ID lets a later run tell whether the run that
			// wrote it is still alive.
			this.recoveryPath = Path.Combine( this.recoveryMainPath, currentPID.ToString() );

			// Recovery temporal files.
			this.recoveryDataPath = Path.Combine(
				this.recoveryPath,
				Constants.EnumConfigurationPathGetValue(
					EnumConfigurationPath.RecoveryData ) );

			if( !Directory.Exists( this.recoveryPath ) ) {
				Directory.CreateDirectory( this.recoveryPath );
			}

			// The data folder sits inside this process's folder, so Stop removes it along with the
			// snapshots.
			if( !Directory.Exists( this.recoveryDataPath ) ) {
				Directory.CreateDirectory( this.recoveryDataPath );
			}

			// The scan includes the folder just created for this process; that one is skipped
			// below because its PID matches a running process with the same name.
			string[] files = Directory.GetDirectories( this.recoveryMainPath );
			for( int directoryIndex = 0; directoryIndex < files.Length; directoryIndex++ ) {
				string directory = files[directoryIndex];
				int parentID = 0;
				try {
					parentID = Int32.Parse( Path.GetFileName( directory ) );

					// Checking the process name as well as the ID keeps an unrelated program that
					// reused the PID from counting as the owner.
					if( Process.GetProcesses()
						.FirstOrDefault( _Process => (
							_Process.Id == parentID &&
							String.Equals( _Process.ProcessName, Process.GetCurrentProcess().ProcessName ) ) ) == null ) {
						// Only top-level files are read, so the data subfolder is not taken for a
						// snapshot.
						string[] recoveryFiles = Directory.GetFiles( directory );

						// Start the recovering files
						for( int fileIndex = 0; fileIndex < recoveryFiles.Length; fileIndex = fileIndex + 1 ) {
							RecoveryFile recoveryFile;
							using( var reader = File.OpenText( recoveryFiles[fileIndex] ) ) {
								recoveryFile = (RecoveryFile)this.recoverySerializer.Deserialize( reader );
							}

							string message = string.Format(
								Constants.GetConstant( 66188 ),
								Translator.Translate( Constants.GetConstant( 66227 ), false ),
								Path.GetFileName( recoveryFile.FileName ),
								recoveryFile.Date,
								Translator.Translate( Constants.GetConstant( 66276 ), false ) );

							// Each snapshot is offered on its own, and answering No skips it. The
							// folder is still deleted afterwards.
							if( MessageBox.Show( message, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question ) == MessageBoxResult.Yes ) {
								try {
									Type type = Type.GetType(
										recoveryFile.QualifiedType,
										true );

									// The bytes are written to a uniquely named temporary file
									// because DocumentHandler.OpenFile opens from a path. The
									// original file name is passed separately.
									string newFile = Path.Combine( this.recoveryDataPath, Guid.NewGuid().ToString() );
									byte[] file = Convert.FromBase64String( recoveryFile.File );
									File.WriteAllBytes( newFile, file );

									DocumentHandler.OpenFile(
										this.mainViewModel,
										newFile,
										recoveryFile.FileName,
										type );

									// The temporary file is deleted only after a successful open.
									// On failure it stays in the data folder.
									File.Delete( newFile );
								} catch( Exception ex ) {
									MessageBox.Show(
										Translator.Translate( Constants.CreateConstant( 66327 ), false ),
										string.Empty,
										MessageBoxButton.OK,
										MessageBoxImage.Error );

									ExceptionHandler.LogEvent(
										Constants.EventLogApplicationName,
										ex,
										Constants.EventLogEventMachineBackEnd,
										EventLogEntryType.Error,
										(int)Constants.EventLogCategory.DocumentWrapper );
								}
							}
						}
					}
				} catch( Exception ex ) {
					ExceptionHandler.LogEvent(
						Constants.EventLogApplicationName,
						ex,
						Constants.EventLogEventMachineBackEnd,
						EventLogEntryType.Error,
						(int)Constants.EventLogCategory.DocumentWrapper );
				} finally {
					// Every folder not named after this process's ID is deleted after the attempt.
					// This includes folders whose name failed to parse, since parentID then stays
					// 0.
					if( parentID != Process.GetCurrentProcess().Id ) {
						Directory.Delete( directory, true );
					}
				}
			}
		}

		/// <summary>
		/// Starts the service.
		/// </summary>
		public void Start() {
			// Leftover recovery, including its dialogs, finishes before the snapshot thread
			// starts, so the paths are set before the thread uses them.
			RecoverFilesLeft();
			new Thread( new ThreadStart( this.RecoveryFilesCreator ) ).Start();
		}

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <param name="_Guid">The Guid.</param>
		/// <param name="_Number">The number.</param>
		/// <returns>The name of the file.</returns>
		public string GetFileName( Guid _Guid, int _Number ) {
			// For example, Guid G and number 3 give G_3 inside this process's recovery folder.
			return Path.Combine( this.recoveryPath, string.Format(
				"{0}_{1}",
				_Guid,
				_Number ) );
		}

		/// <summary>
		/// Stops the service
		/// </summary>
		public void Stop() {
			this.stopRequested = true;
			if( Directory.Exists( this.recoveryPath ) ) {
				Directory.Delete( this.recoveryPath, true );
			}
		}

		/// <summary>
		/// Recovery files creator.
		/// </summary>
		private void RecoveryFilesCreator() {
			// MinValue makes the first enabled pass write snapshots at once.
			DateTime lastTime = DateTime.MinValue;

			while( false == this.stopRequested ) {
				// A null view model, configuration or ExpertMode counts as disabled.
				if( this.mainViewModel?.Configuration?.ExpertMode?.AutomaticSavesEnabled ?? false ) {
					// The interval has a floor of 5 and is compared against elapsed milliseconds.
					// Because of the one-second sleep at the end of each loop, small values act as
					// roughly one second.
					double time = this.mainViewModel.Configuration.ExpertMode.TimeBetweenAutomaticSaves >= 5
						? this.mainViewModel.Configuration.ExpertMode.TimeBetweenAutomaticSaves
						: 5;

					TimeSpan progress = DateTime.Now - lastTime;
					if( progress.TotalMilliseconds >= time ) {
						// Getting the correct files to write.
						foreach( var item in this.mainViewModel.Documents.ToList() ) {
							try {
								if( !item.CanSaveRecoveryFiles || string.IsNullOrEmpty( item.FileName ) ) {
									continue;
								}

								Trace.WriteLine( "Checking changes for " + item.FileName );

								// Make persist
								var memoryStream = new MemoryStream();
								item.Save( memoryStream );
								var data = Convert.ToBase64String( memoryStream.ToArray() );
								memoryStream.Dispose();

								// Identical Base64 content means nothing changed since the last
								// write, so no new file is made.
								if( this.previousFiles.ContainsKey( item ) ) {
									if( this.previousFiles[item] == data ) {
										continue;
									}

									this.previousFiles[item] = data;
								} else {
									this.previousFiles.Add( item, data );
								}

								var recoveryFile = new RecoveryFile();

								recoveryFile.FileName = item.FileName;
								recoveryFile.File = data;
								recoveryFile.Date = DateTime.Now;
								recoveryFile.QualifiedType = item.GetType().AssemblyQualifiedName;

								// The counter advances on each write while the Guid stays fixed. A
								// document seen for the first time starts at 1.
								if( this.toRecover.ContainsKey( item ) ) {
									var guid = this.toRecover[item].Item1;
									int counter = this.toRecover[item].Item2 + 1;
									this.toRecover[item] = new Tuple<Guid, int>( guid, counter );
								} else {
									var guid = Guid.NewGuid();
									int counter = 1;
									this.toRecover.Add( item, new Tuple<Guid, int>( guid, counter ) );
								}

								using( StreamWriter writer = File.CreateText( this.GetFileName(
									this.toRecover[item].Item1,
									this.toRecover[item].Item2 ) ) ) {
									this.recoverySerializer.Serialize( writer, recoveryFile );
								}

								// The new file is written before the previous one is deleted, so a
								// snapshot exists at every moment. For example, at counter 2 the
								// code writes G_2 and then deletes G_1, while at counter 1 it
								// deletes nothing.
								string oldfileToDelete = this.GetFileName(
									this.toRecover[item].Item1,
									this.toRecover[item].Item2 - 1 );

								if( this.toRecover[item].Item2 > 1 ) {
									if( File.Exists( oldfileToDelete ) ) {
										File.Delete( oldfileToDelete );
									}
								}
							} catch( Exception ex ) {
								ExceptionHandler.LogEvent(
									Constants.EventLogApplicationName,
									ex,
									Constants.EventLogEventMachineBackEnd,
									EventLogEntryType.Error,
									(int)Constants.EventLogCategory.DocumentWrapper );

								Trace.WriteLine( "Error recovering file" );
							}
						}

						lastTime = DateTime.Now;
					}

					// Previous files cleaning.
					foreach( var document in this.toRecover.ToList() ) {
						if( !this.mainViewModel.Documents.Contains( document.Key ) || !document.Key.CanSaveRecoveryFiles ) {
							string fileToDelete = this.GetFileName(
								document.Value.Item1,
								document.Value.Item2 );
							if( File.Exists( fileToDelete ) ) {
								File.Delete( fileToDelete );
							}

							this.toRecover.Remove( document );
							this.previousFiles.Remove( document.Key );
						}
					}
				} else if( !this.toRecover.IsEmpty() ) {
					foreach( var item in this.toRecover ) {
						string fileToDelete = this.GetFileName(
							item.Value.Item1,
							item.Value.Item2 );
						if( File.Exists( fileToDelete ) ) {
							File.Delete( fileToDelete );
						}
					}

					this.toRecover.Clear();
					this.previousFiles.Clear();
				}

				Thread.Sleep( 1000 );
			}
		}
	}
}
