using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using TISIS.UserRights.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using System.Threading.Tasks;
using System.Diagnostics;
using static TISIS.Localization.TLocalizationDBManager;

namespace Obnotec.TISIS.Configuration
{
	/// <summary>
	/// Administrador de los parámetros de configuración de nuestra aplicación
	/// </summary>
	public static class SettingsManager
	{
		/// <summary>
		/// Folder next to the running assembly that holds the ".sdef" templates; the static
		/// constructor creates it, so it exists before any template lookup.
		/// </summary>
		static readonly string _SettingsFilesPath;
      
		private static Settings _Settings;
		/// <summary>
		/// Manejador de la serialización de los parámetros de la aplicación
		/// </summary>
		private static readonly XmlSerializer _SettingsSerializer;
		/// <summary>
		/// Manejador de la serialización de los soportes de pieza definidos
		/// </summary>
		private static readonly XmlSerializer _SuportsSerializer;
		private static readonly XmlSerializer _FeaturesManagerSerializer;
		static SettingsManager()
		{
			// Each XmlSerializer is built once and reused, because building one per call generates
			// a serialization assembly every time.
			_SettingsSerializer = new XmlSerializer(typeof(Settings));
			_SuportsSerializer = new XmlSerializer(typeof(SupportsSettingsFile));
			_FeaturesManagerSerializer = new XmlSerializer(typeof(FeaturesManagementBase));

			// The template folder depends on where the executable sits, not on the logged-in user
			// or on PathManager.
			_SettingsFilesPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates");
			if (!Directory.Exists(_SettingsFilesPath))
			{
				DirectoryInfo _Directory = Directory.CreateDirectory(_SettingsFilesPath);
			}
		}
		/// <summary>
		/// Obtiene le administrador de rutas de ficheros de configuración de la aplicación.
		/// </summary>
		/// <remarks>Las rutas generadas pueden ser de grupo o personales en función de si existe o no información de usuario.</remarks>
		public static PathManager PathManager
		{
			get { return PathManager.InstanceOf; }
		}
		/// <summary>
		/// Obtiene una colección con las plantillas de configuración que hay disponible en el sistema.
		/// </summary>
		/// <returns>Una colección de tipo <see cref="IEnumerable{TSettings}"/></returns>
		public static IEnumerable<Settings> GetAllTemplates()
		{
			List<Settings> _ReturnValue = new List<Settings>();
			// Only files with the ".sdef" extension count as templates; any that fail to load are
			// skipped without a message.
			string[] _SettingsFiles = Directory.GetFiles(_SettingsFilesPath, "*.sdef");
			foreach (string _F in _SettingsFiles)
			{
				try
				{
					_ReturnValue.Add(_GetSettings(_F, false));
				}
				catch (Exception)
				{

				}
			}

			// When no readable template exists, a default one is written to "Template_1.sdef", so
			// the next call finds at least that file.
			if (_ReturnValue.Count == 0)
			{
				//No existe ninguna plantilla de configuración, por lo que hay que crearla.
				Settings _Template = new Settings();
				_Template.ResetDefault();
				_Template.ConfigurationName = "Template 1";
				_ReturnValue.Add(_Template);

				_SaveSettings(_Template, Path.Combine(_SettingsFilesPath, "Template_1.sdef"));
			}
			return _ReturnValue;
		}
		/// <summary>
		/// Obtiene los parámetros de configuración de la aplicación aplicados al usuario logado actualmente.
		/// </summary>
		/// <param name="_Reload">True-Fuerza la recarga del fichero de configuración. False-Solo carga el fichero de configuración si se detecta un cambio en el mismo.</param>
		/// <returns>Una instancia de tipo <see cref="Settings"/> que contiene la configuración de la aplicación.</returns>
		public static Settings GetUserSettings(bool _Reload = false)
		{
			string _PathUserSettingsOfUser = PathManager[EnumConfigurationPath.OfUser];
			string _PathUserSettingsPublic = PathManager[EnumConfigurationPath.Public];
			PathManager.CreateFullControlDirectory(Path.GetDirectoryName(_PathUserSettingsOfUser));

			bool _Save = false;
			// Loads from disk on the first call or when a reload is forced; otherwise the cached
			// instance is returned as it is.
			if ((_Settings == null) | _Reload)
			{
				if (IsUserSettingsFileExist())
				{
					try
					{
						_Settings = _GetSettings(_PathUserSettingsOfUser);

						if (_Settings != null)
						{
							try
							{
								// The access time is stamped after a successful load; failing to
								// set it does not abort the load.
								File.SetLastAccessTimeUtc(_PathUserSettingsOfUser, DateTime.Now.ToUniversalTime());
							}
							catch (Exception)
							{
								//No Action
							}

						}
						_Save = true;

					}
					catch (Exception)
					{
						//Ahora se devuelven los parámetros de configuración por defecto.
					}
				}

			}

			// The public file is the fallback when the user file is missing or unreadable; an
			// exception here reaches the caller.
			if (File.Exists(_PathUserSettingsPublic) && _Settings == null)
			{
				_Settings = _GetSettings(_PathUserSettingsPublic);
			}
			// A forced reload ends in fresh defaults unless the user file was loaded, which
			// sets _Save to true and keeps what was just loaded.
			if (_Settings == null || (_Reload && !_Save))
			{
				_Settings = new Settings();
				_Settings.ResetDefault();
				_Settings.ConfigurationName = "NEW_CONFIGURATION";
			}
			return _Settings;
		}

		public static Settings ReloadSettings()
		{
			// The user folder variable defaults to "Unknown" and only takes the logged user's
			// folder name when rights are defined, active and a non-default user is logged.
			Common.PathConfiguration.PathManager.InstanceOf.SetCustomEnvVariables("USERNAME_TISIS", "Unknown");

			if (UserRightsManager.InstanceOf().AreUserRightsDefined)
			{
				if (UserRightsManager.InstanceOf().AreUserRightsActive)
				{
					if (!UserRightsManager.InstanceOf().IsDefaultUserLogged)
					{
						Common.PathConfiguration.PathManager.InstanceOf.SetCustomEnvVariables("USERNAME_TISIS", UserRightsManager.InstanceOf().CurrentUser.ToStringFolder());
					}
				}
			}

			// Forces a reload, so the cached settings are replaced before Commit runs.
			_Settings = GetUserSettings(true);
			_Settings?.Commit();

			return _Settings;
		}

		/// <summary>
		/// Comprueba si existe el fichero de configuración para el usuario logado.
		/// </summary>
		/// <returns>True - Existe.</returns>
		public static bool IsUserSettingsFileExist()
		{
			return File.Exists(PathManager[EnumConfigurationPath.OfUser]);
		}
		/// <summary>
		/// Carga el fichero de configuración indicado
		/// </summary>
		/// <param name="_Path">La ruta del fichero a cargar.</param>
		/// <param name="_EnableUpgradeVersion">True si se quiere hacer el upgrade de los datos.</param>
		/// <returns></returns>
		private static Settings _GetSettings(string _Path, bool _EnableUpgradeVersion = false)
		{
			bool _Save = false;
			Settings _ReturnValue = null;
			using (StreamReader _StreamReader = new StreamReader(_Path))
			{
				try
				{
					// A parse failure is appended to the error log and then rethrown, so callers
					// decide whether to fall back.
					_ReturnValue = (Settings)_SettingsSerializer.Deserialize(_StreamReader);
					if (_EnableUpgradeVersion)
					{
						_Save = _ReturnValue.UpgradeVersion();
					}
				}
				catch (Exception _Exception)
				{
					string message = _Exception.Message + "-" + _Exception.StackTrace;
					File.AppendAllText(PathManager.InstanceOf[EnumConfigurationPath.Error], message + Environment.NewLine + Environment.NewLine);

					throw _Exception;
				}
			}
			// The upgraded data is written to the public file, not to the file it was read from.
			if (_Save)
			{
				try
				{
					_SaveSettings(_ReturnValue, PathManager[EnumConfigurationPath.Public]);
				}
				catch (Exception)
				{
					//Se ha producido la actualización de los mensajes, pero no se tiene acceso
					//al fichero para grabar los únicos cambios de la actualización. No hay
					//que hacer nada, porque la próxima vez que este usuario ejecute, lo tratará
					//de nuevo.
				}
			}
			return _ReturnValue;
		}
		/// <summary>
		/// Graba la configuración activa de la aplicación en el fichero de configuración del usuario logado.
		/// </summary>
		/// <param name="_Settings">Los datos de la configuración activa de la aplicación</param>
		public static void SaveUserSettings(Settings _Settings)
		{
			_SaveSettings(_Settings, PathManager[EnumConfigurationPath.OfUser]);
		}

		/// <summary>
		/// Graba la configuración de la aplicación indicada en el fichero indicado
		/// </summary>
		/// <param name="_Settings">Los datos de la configuración a salvaguardar</param>
		/// <param name="_Path">El nombre del fichero donde se almacenan los datos.</param>
		private static void _SaveSettings(Settings _Settings, string _Path)
		{
			//Para evitar problemas de escritura en rede, el fichero primero se guarda de forma temporal
			//y de forma posterior, si no se produce ningún error, se copia el fichero temporal sobre el fichero
			//deseado.
			string _RootDir = Path.GetDirectoryName(_Path);
			// A path with no directory part is dropped without saving.
			if (string.IsNullOrEmpty(_RootDir))
			{
				return;
			}
			string _TempFileName = Path.Combine(_RootDir, Guid.NewGuid() + ".tmp");
			try
			{
				// The target file gets full-control permissions before the temporary copy
				// overwrites it.
				PathManager.CreateFullControlFile(_Path);

				using (StreamWriter _StreamWriter = new StreamWriter(_TempFileName))
				{
					_SettingsSerializer.Serialize(_StreamWriter, _Settings);
				}
				// The temp file is created beside the target, so the copy stays on the same
				// volume; the target is only touched once serialization has succeeded.
				File.Copy(_TempFileName, _Path, true);
				File.Delete(_TempFileName);
			}
			catch (Exception _Except)
			{
				// Save errors are only printed to the console, so callers cannot tell whether the
				// write succeeded.
				Console.WriteLine(_Except.StackTrace);
			}
		}

		/// <summary>
		/// Try to delete a setting file on the specified path
		/// </summary>
		/// <param name="_PathFile">The path to file</param>
		public static void TryDeleteSettingsFile(string _PathFile)
		{
            // Runs in the background and returns at once; the caller gets no result and cannot
            // wait for the deletion.
            var _Task = Task.Factory.StartNew(() => {

                var _SW = new Stopwatch();
                _SW.Start();

                // Retries for up to 5 minutes (5 × 60 × 1000 = 300000 ms); the stopwatch stops
                // only after a delete succeeds, so a file that never appears keeps the loop
                // spinning until the timeout.
                while (_SW.IsRunning && _SW.ElapsedMilliseconds < 5 * 60 * 1000 /* 5 minutes*/)
                {
                    try
                    {
                        if (File.Exists(_PathFile))
                        {
                            File.Delete(_PathFile);
                            _SW.Stop();
                        }
                    }
                    catch (Exception) { }
                }
            });
		}

		private static void _RelocateFromTemp(string _PathTempFile)
		{
			//Para evitar problemas de escritura en rede, el fichero primero se guarda de forma temporal
			//y de forma posterior, si no se produce ningún error, se copia el fichero temporal sobre el fichero
			//deseado.
			string _Path = PathManager[EnumConfigurationPath.OfUser];
			string _RootDir = Path.GetDirectoryName(_Path);
			if (string.IsNullOrEmpty(_RootDir))
			{
				return;
			}
			try
			{
				// Overwrites the logged user's settings file with the given temporary file; a copy
				// error is ignored.
				File.Copy(_PathTempFile, _Path, true);
			}
			catch (Exception)
			{
				//No Action
			}

		}
		/// <summary>
		/// Carga la configuración de gestión de características indicada
		/// </summary>
		/// <param name="_FileName">El nombre del fichero donde se almacenan los datos.</param>
		public static FeaturesManagementBase LoadFeatureManagementFile(string _FileName)
		{
			// A missing or unreadable file throws from the StreamReader, while malformed content
			// returns null.
			using (StreamReader _StreamReader = new StreamReader(_FileName))
			{
				FeaturesManagementBase _Returnvalue = null;
				try
				{
					_Returnvalue = (FeaturesManagementBase)_FeaturesManagerSerializer.Deserialize(_StreamReader);
					return _Returnvalue;
				}
				catch (Exception)
				{
					return _Returnvalue;
				}
			}
		}
		/// <summary>
		/// Graba la configuración de gestión de características indicada en el fichero indicado
		/// </summary>
		/// <param name="_FeatureManagemnet">Definición de la gestión de características a salvaguardar</param>
		/// <param name="_FileName">El nombre del fichero donde se almacenan los datos.</param>
		public static void SaveFeatureManagementFile(FeaturesManagementBase _FeatureManagemnet, string _FileName)
		{
			try
			{
				using (MemoryStream _MemoryStream = new MemoryStream())
				{
					_FeaturesManagerSerializer.Serialize(_MemoryStream, _FeatureManagemnet);
					// Serializing to memory first means a serialization error leaves the existing
					// file untouched; every error is swallowed.
					File.WriteAllBytes(_FileName, _MemoryStream.ToArray());
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Carga la configuración de soportes indicada
		/// </summary>
		/// <param name="_FileName">El nombre del fichero donde se almacenan los datos.</param>
		public static SupportsSettingsFile LoadSupportsSettingsFile(string _FileName)
		{
			// A missing file throws; bad XML returns null instead.
			using (StreamReader _StreamReader = new StreamReader(_FileName))
			{
				SupportsSettingsFile _Returnvalue = null;
				try
				{
					_Returnvalue = (SupportsSettingsFile)_SuportsSerializer.Deserialize(_StreamReader);
					return _Returnvalue;
				}
				catch (Exception)
				{
					return _Returnvalue;
				}
			}
		}
		/// <summary>
		/// Graba la configuración de los soportes indicada en el fichero indicado
		/// </summary>
		/// <param name="_SupportsSettings">Los datos de la configuración a salvaguardar</param>
		/// <param name="_FileName">El nombre del fichero donde se almacenan los datos.</param>
		public static void SaveSupportsSettingsFile(SupportsSettingsFile _SupportsSettings, string _FileName)
		{
			try
			{
				using (MemoryStream _MemoryStream = new MemoryStream())
				{
					_SuportsSerializer.Serialize(_MemoryStream, _SupportsSettings);
					// The file is written only after the whole document has been serialized into
					// memory.
					File.WriteAllBytes(_FileName, _MemoryStream.ToArray());
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
