// Names the main program's settings manager uses for PathManager's declared members.
namespace Obnotec.TISIS.Common.PathConfiguration
{
  public partial class PathManager
  {
    /// <summary>The single instance (InstanceOf).</summary>
    public static PathManager Instance
    {
      get { return InstanceOf; }
    }

    /// <summary>The path of the given configuration entry (the indexer).</summary>
    public string GetPath(EnumConfigurationPath _Configuration)
    {
      return this[_Configuration];
    }

    /// <summary>
    /// Points the user's folders (the "User_%Guid%" part of the paths) at the given user folder
    /// name; the settings manager passes "Configuration" as the folder kind, the only kind there is.
    /// </summary>
    public void SetUserConfigurationPath(string _FolderKind, string _UserFolderName)
    {
      SetCustomEnvVariables(USERFOLDER_VARIABLE, _UserFolderName);
    }

    /// <summary>Creates the directory when missing (CreateFullControlDirectory).</summary>
    public void EnsureDirectoryExists(string _DirectoryName)
    {
      CreateFullControlDirectory(_DirectoryName);
    }
  }
}

namespace Obnotec.TISIS.Common.PathConfiguration
{
  using Obnotec.TISIS.Common.PathConfiguration.Serialization;

  public partial class PathManager
  {
    // Default locations of the main program's files and folders, beside the ones above: shared
    // defaults under the application data folder, the user's own under his profile folder.
    private void AddMainProgramDefaultPaths(PathConfiguration _PathConfiguration)
    {
      const string userFolder = @"%ApplicationData%\CC Elmerix\Tisis\Profiles\User_%Guid%";
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.DefaultSettings, @"%ApplicationData%\CC Elmerix\Tisis\DefaultSettings.xml");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.Settings, userFolder + @"\Settings.xml");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.TISIS_CONFIGURATION, userFolder + @"\Configuration");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.TISIS_MRU, userFolder + @"\Configuration\MRU.xml");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.AppPath, @"%LocalAppData%\CC Elmerix\Tisis");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.SupportsSettingsFolder, userFolder + @"\SupportsSettings");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.WorkProgram, userFolder + @"\WorkPrograms");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.TspkPath, userFolder + @"\Tspk");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.TemplatePath, userFolder + @"\Templates");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.MacroBPath, userFolder + @"\MacroB");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.EnumPrivateLibrary, userFolder + @"\Library");
      AddDefaultPath(_PathConfiguration, EnumConfigurationPath.EnumToolsPrivateLibrary, userFolder + @"\ToolsLibrary");
    }

    private static void AddDefaultPath(PathConfiguration _PathConfiguration, EnumConfigurationPath _Configuration, string _Value)
    {
      _PathConfiguration.Entries.Add(new PathEntry() { Configuration = _Configuration, Value = _Value });
    }
  }

  /// <summary>The full path of a configuration entry, as EnumConfigurationPath.X.GetFullPath().</summary>
  public static class EnumConfigurationPathExtensions
  {
    public static string GetFullPath(this EnumConfigurationPath _Configuration)
    {
      return PathManager.InstanceOf[_Configuration];
    }
  }
}
