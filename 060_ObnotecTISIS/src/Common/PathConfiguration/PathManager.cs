using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.IO;

namespace Obnotec.TISIS.Common.PathConfiguration
{
  using Obnotec.TISIS.Common.PathConfiguration.Serialization;

  public partial class PathManager // Classe pour gérer de manière centralisée les chemins des dossiers utilisés dans l'application TISIS
  {
    private Dictionary<EnumConfigurationPath, string> m_PathConfig;
    private static PathManager s_Instance;

    private static readonly string m_FileName = @"PathConfig.xml";

    /// <summary>
    /// Custom variable that names the user's folder in the default paths ("User_%Guid%").
    /// </summary>
    public const string USERFOLDER_VARIABLE = "Guid";

    private Dictionary<string, string> m_CustomEnvVariables;

    private PathManager()
    {
      m_CustomEnvVariables = new Dictionary<string, string>();
      m_CustomEnvVariables.Add(GlobalData.KeyApplicationData, 
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
      m_CustomEnvVariables.Add(GlobalData.KeyLocalApplicationData, 
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
      // m_FileName is relative, so both the check and the file are resolved against the process's
      // current directory. The default file is written before Init so that Load finds something to
      // read.
      if (!File.Exists(Environment.ExpandEnvironmentVariables(m_FileName)))  // Création du fichier si non exsitant
        Save();
      Init();
    }

    public static PathManager InstanceOf // Accesseur pour avoir l'objet Singleton
    {
      get
      {
        // Created on first access. The constructor reads or writes PathConfig.xml, so this first
        // call can touch the disk.
        return s_Instance ?? (s_Instance = new PathManager());
      }
    }

    // Sauvegarde les paramètres essentiel dans le fichier PathConfig.xml
    private void Save()
    {
      // An existing file is never overwritten here; the merge is done in Init.
      if (File.Exists(Environment.ExpandEnvironmentVariables(m_FileName)))
        return;

      Save(CreateDefaultPathConfiguration());
    }

    // Définition des chemins par défaut
    private PathConfiguration CreateDefaultPathConfiguration()
    {
      var pathConfigObj = new PathConfiguration();
      // Dossier d'installation de l'application (nécessaire pour le démarrage de l'application)
      const EnumConfigurationPath enumPath1 = EnumConfigurationPath.INSTALLATION_FOLDER;
      const string strValue1 = @"%LocalAppData%\CC Elmerix\Tisis";
      var listConfig1 = new PathEntry() { Configuration = enumPath1, Value = strValue1 };
      pathConfigObj.Entries.Add(listConfig1);

      // Dossier où se trouvent les dossiers de données de tous les utilisateurs (le dossier 'User_xxx' se trouve dessous, 'xxx' étant le GUID de l'utilisateur)
      const EnumConfigurationPath enumPath2 = EnumConfigurationPath.PROFILES_FOLDER;
      const string strValue2 = @"%ApplicationData%\CC Elmerix\Tisis\Profiles";
      var listConfig2 = new PathEntry() { Configuration = enumPath2, Value = strValue2 };
      pathConfigObj.Entries.Add(listConfig2);

      // Dossier des données spécifiques d'un utilisateur (inclus les paramètres de l'application notamment)
      const EnumConfigurationPath enumPath3 = EnumConfigurationPath.USER_CONFIGURATION_FOLDER;
      // %Guid% is not a standard Windows variable, so it resolves only through the custom pass.
      const string strValue3 = @"%ApplicationData%\CC Elmerix\Tisis\Profiles\User_%Guid%";
      var listConfig3 = new PathEntry() { Configuration = enumPath3, Value = strValue3 };
      pathConfigObj.Entries.Add(listConfig3);

      // Modèles d'impression (rapports et étiquettes)
      const EnumConfigurationPath enumPath4 = EnumConfigurationPath.REPORTS_FOLDER;
      const string strValue4 = @"%ApplicationData%\CC Elmerix\Tisis\_Tools_\ReportModels";
      var listConfig4 = new PathEntry() { Configuration = enumPath4, Value = strValue4 };
      pathConfigObj.Entries.Add(listConfig4);

      // Dossier des sauvegardes
      const EnumConfigurationPath enumPath5 = EnumConfigurationPath.SAVE_FOLDER;
      const string strValue5 = @"%ApplicationData%\CC Elmerix\Tisis\Backup";
      var listConfig5 = new PathEntry() { Configuration = enumPath5, Value = strValue5 };
      pathConfigObj.Entries.Add(listConfig5);

      // Dossier d'installation du serveur des tâches planifiées
      const EnumConfigurationPath enumPath6 = EnumConfigurationPath.TISIS_SERVICE_PLANNER_FOLDER;
      const string strValue6 = @"%LocalAppData%\CC Elmerix\AUTOPLAY\TISIS_SERVICE_PLANNER";
      var listConfig6 = new PathEntry() { Configuration = enumPath6, Value = strValue6 };
      pathConfigObj.Entries.Add(listConfig6);

      // Dossier des formats d'import
      const EnumConfigurationPath enumPath7 = EnumConfigurationPath.FORMAT_IMPORT_FOLDER;
      const string strValue7 = @"%ApplicationData%\CC Elmerix\Tisis\_Tools_\ModelesImport";
      var listConfig7 = new PathEntry()
      { Configuration = enumPath7, Value = strValue7 };
      pathConfigObj.Entries.Add(listConfig7);

      // Dossier des resources
      const EnumConfigurationPath enumPath8 = EnumConfigurationPath.RESOURCES_FOLDER;
      // "[InstallLocation]" matches neither the system nor the custom "%...%" expansion, so it
      // comes back literally from the indexer.
      const string strValue8 = @"[InstallLocation]\Ressources";
      var listConfig8 = new PathEntry()
      { Configuration = enumPath8, Value = strValue8 };
      pathConfigObj.Entries.Add(listConfig8);

      // Dossier des extensions (modules)
      const EnumConfigurationPath enumPath9 = EnumConfigurationPath.EXTENSIONS_SHARED_FOLDER;
      const string strValue9 = @"%ApplicationData%\CC Elmerix\Tisis\Extensions\Shared";
      var listConfig9 = new PathEntry()
      { Configuration = enumPath9, Value = strValue9 };
      pathConfigObj.Entries.Add(listConfig9);

      // Dossier des extensions spécifiques (modules)
      const EnumConfigurationPath enumPath10 = EnumConfigurationPath.EXTENSIONS_USER_FOLDER;
      const string strValue10 = @"%ApplicationData%\CC Elmerix\Tisis\Profiles\User_%Guid%\Extensions";
      var listConfig10 = new PathEntry()
      { Configuration = enumPath10, Value = strValue10 };
      pathConfigObj.Entries.Add(listConfig10);

      // Dossier des autres ressources (modules)
      const EnumConfigurationPath enumPath11 = EnumConfigurationPath.RESSOURCES_SHARED_FOLDER;
      const string strValue11 = @"%ApplicationData%\CC Elmerix\Tisis\Project\Ressources";
      var listConfig11 = new PathEntry()
      { Configuration = enumPath11, Value = strValue11 };
      pathConfigObj.Entries.Add(listConfig11);

      // Dossier interne pour la génération d'image
      const EnumConfigurationPath enumPath12 = EnumConfigurationPath.TEMP_INTERNE_IMAGE_WEB_FOLDER;
      const string strValue12 = @"%LocalAppData%\Temp\Qb\Images";
      var listConfig12 = new PathEntry()
      { Configuration = enumPath12, Value = strValue12 };
      pathConfigObj.Entries.Add(listConfig12);

      // Dossier interne pour la génération d'image des questionnaires
      const EnumConfigurationPath enumPath13 = EnumConfigurationPath.TEMP_INTERNE_IMAGE_QB_FOLDER;
      const string strValue13 = @"%LocalAppData%\Temp\Qb\Data";
      var listConfig13 = new PathEntry()
      { Configuration = enumPath13, Value = strValue13 };
      pathConfigObj.Entries.Add(listConfig13);

      // Dossier des pages application
      const EnumConfigurationPath enumPath14 = EnumConfigurationPath.LOCAL_APPLI_PAGES;
      const string strValue14 = @"%ApplicationData%\CC Elmerix\AppliTisis\MSIXVC";
      var listConfig14 = new PathEntry()
      { Configuration = enumPath14, Value = strValue14 };
      pathConfigObj.Entries.Add(listConfig14);

      // Dossier des sauvegardes autres applications
      const EnumConfigurationPath enumPath15 = EnumConfigurationPath.APPLI_SAVE_FOLDER;
      const string strValue15 = @"%ApplicationData%\CC Elmerix\AppliTisis\Backup";
      var listConfig15 = new PathEntry()
      { Configuration = enumPath15, Value = strValue15 };
      pathConfigObj.Entries.Add(listConfig15);

      // Dossier de base de l'application
      const EnumConfigurationPath enumPath16 = EnumConfigurationPath.APPLI_BASE_FOLDER;
      const string strValue16 = @"%ApplicationData%\CC Elmerix\Tisis";
      var listConfig16 = new PathEntry()
      { Configuration = enumPath16, Value = strValue16 };
      pathConfigObj.Entries.Add(listConfig16);

      // Dossier des templates HTML
      const EnumConfigurationPath enumPath17 = EnumConfigurationPath.FOLDER_CAMPAIGN_TEMPLATE;
      const string strValue17 = @"%ApplicationData%\CC Elmerix\Tisis\_Tools_\Templates";
      var listConfig17 = new PathEntry()
      { Configuration = enumPath17, Value = strValue17 };
      pathConfigObj.Entries.Add(listConfig17);

      // Dossier d'installation du serveur d'envois des mails
      const EnumConfigurationPath enumPath18 = EnumConfigurationPath.TISIS_SENDER_SERVICE_FOLDER;
      const string strValue18 = @"%LocalAppData%\CC Elmerix\AUTOPLAY\TISIS_SENDER_SERVICE";
      var listConfig18 = new PathEntry()
      { Configuration = enumPath18, Value = strValue18 };
      pathConfigObj.Entries.Add(listConfig18);

      // Dossier de gestion des ressources via le serveur
      const EnumConfigurationPath enumPath19 = EnumConfigurationPath.TISIS_SENDER_SERVICE_GESTION_FILE_FOLDER;
      const string strValue19 = @"%ApplicationData%\CC Elmerix\AppliTisis\MailEnvoi";
      var listConfig19 = new PathEntry()
      { Configuration = enumPath19, Value = strValue19 };
      pathConfigObj.Entries.Add(listConfig19);

      // Dossier des emails refusés
      const EnumConfigurationPath enumPath20 = EnumConfigurationPath.ACCEPTED_DENIED_EMAIL_FOLDER;
      const string strValue20 = @"%ApplicationData%\CC Elmerix\AppliTisis\EmailsRefuses";
      var listConfig20 = new PathEntry()
      { Configuration = enumPath20, Value = strValue20 };
      pathConfigObj.Entries.Add(listConfig20);
      AddMainProgramDefaultPaths(pathConfigObj);

      return pathConfigObj;
    }

    /// <summary>
    /// System variables are expanded first and custom ones second, so only the placeholders that
    /// Windows leaves as they are reach the custom pass. A key absent from m_PathConfig throws
    /// KeyNotFoundException.
    /// </summary>
    public string this[EnumConfigurationPath _Configuration]
    {
      get
      {
        // Récupération du chemin et remplacement des variables d'environnement
        string pathConfigValue = Environment.ExpandEnvironmentVariables(m_PathConfig[_Configuration]);

        // Remplacement des variables spécifiques définie par l'utilisateur dans le fichier de configuration
        pathConfigValue = ExpandCustomEnvironmentVariables(pathConfigValue);

        return pathConfigValue;
      }
    }

    /// <summary>
    /// Keys are stored wrapped in "%", so later calls with the same bare key overwrite the earlier
    /// value. The constructor adds its two entries under the GlobalData keys exactly as given,
    /// without this wrapping.
    /// </summary>
    public void SetCustomEnvVariables(string _Key, string _Value)
    {
      string regexKey = @"%" + _Key + "%";
      if (m_CustomEnvVariables.ContainsKey(regexKey))
      {
        m_CustomEnvVariables[regexKey] = _Value;
      }
      else
      {
        m_CustomEnvVariables.Add(regexKey, _Value);
      }
    }

    /// <summary>
    /// Replaces every non-overlapping, non-greedy "%...%" token. Each token, e.g. "%Guid%", is
    /// looked up in m_CustomEnvVariables by itself. Any token with no matching entry, or shorter
    /// than 5 characters, is dropped from the output rather than kept. Text with no "%" pair is
    /// returned unchanged.
    /// </summary>
    public string ExpandCustomEnvironmentVariables(string _Name)
    {
      MatchCollection matches = Regex.Matches(_Name, "%.+?%");

      if (matches.Count > 0)
      {
        StringBuilder sb = new StringBuilder();
        int previousMatch = 0;

        foreach (Match match in matches)
        {
          sb.Append(_Name.Substring(previousMatch, match.Index - previousMatch));
          previousMatch = match.Index + match.Length;

          // Matches of 3 or 4 characters are skipped and vanish from the result.
          if (match.Length >= 5)
          {
            string envVariableName = $@"%{match.Value.Substring(1, match.Length - 2)}%";
            if (m_CustomEnvVariables.ContainsKey(envVariableName))
            {
              sb.Append(m_CustomEnvVariables[envVariableName]);
            }
          }
        }

        // Copies the tail after the last token, which may be empty.
        sb.Append(_Name.Substring(previousMatch, _Name.Length - previousMatch));

        return sb.ToString();
      }

      return _Name;
    }

    /// <summary>
    /// Création du fichier s'il n'existe pas
    /// </summary>
    /// <param name="_FileName">Nom complet du fichier à créer</param>
    public void CreateFullControlFile(string _FileName)
    {
      if (!File.Exists(_FileName))
        File.Create(_FileName).Close();
    }

    public void CreateFullControlDirectory(string _DirectoryName)
    {
      // CreateDirectory also creates any missing parent folders.
      if (!Directory.Exists(_DirectoryName))
      {
        DirectoryInfo di = Directory.CreateDirectory(_DirectoryName);
      }
    }

    /// <summary>
    /// Points the GlobalData.KeyApplicationData substitution at _Name for the duration of the
    /// cleanup, then sets it back. All delete failures are swallowed, so the method never reports a
    /// partial cleanup. If the indexer throws, the substitution is left set to _Name.
    /// </summary>
    public void RemoveUserFolder(string _Name)
    {
      // strKey holds the value to restore at the end. When the current entry differs from _Name,
      // CommonApplicationData is restored instead of the previous value.
      string strKey = m_CustomEnvVariables[GlobalData.KeyApplicationData];
      if (strKey != _Name)
      {
        strKey = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
      }
      SetCustomEnvVariables(GlobalData.KeyApplicationData, _Name);

      // This must be read after the substitution above so the path resolves under _Name.
      string preferencesFolder = this[EnumConfigurationPath.PREFERENCES_FOLDER];

      if (Directory.Exists(preferencesFolder))
      {
        try
        {
          Directory.Delete(preferencesFolder, (true == true));
        }
        catch (Exception)
        {
        }
        
        // The parent is removed only when it holds no subfolders and no files. Directory.Delete
        // without recursion would fail otherwise.
        try
        {
          string parent = Path.GetDirectoryName(preferencesFolder);
          if (Directory.GetDirectories(parent).Length == 0)
            if (Directory.GetFiles(parent).Length == 0)
              Directory.Delete(parent);
        }
        catch (Exception)
        {
        }
      }

      List<string> lstFiles = new List<string>();
      // The same paths are also treated as files, because an entry may name a file rather than a
      // folder.
      lstFiles.Add(this[EnumConfigurationPath.PREFERENCES_FOLDER]);
      lstFiles.Add(this[EnumConfigurationPath.ADMIN_USER_CONFIGURATION_FOLDER]);

      foreach (var itemPath in lstFiles)
      {
        if (File.Exists(itemPath))
        {
          try
          {
            File.Delete(itemPath);
          }
          catch (Exception)
          {
          }
        }

        string parent = Path.GetDirectoryName(itemPath);
        // The existence test comes first because GetDirectories throws on a missing folder, and
        // this block has no try around it.
        if (Directory.Exists(parent) && Directory.GetDirectories(parent).Length == 0)
          if (Directory.GetFiles(parent).Length == 0)
          {
            try
            {
              Directory.Delete(parent);
            }
            catch (Exception)
            {
            }
          }
      }

      // Restores the substitution so later path lookups are no longer redirected to _Name.
      SetCustomEnvVariables(GlobalData.KeyApplicationData, strKey);
    }

    /// <summary>
    /// Loads the file, appends any default entry whose Configuration is not already present, and
    /// writes the file back only when something was added. If the file cannot be read or written,
    /// the defaults are used in memory and nothing is saved.
    /// </summary>
    private void Init()
    {
      m_PathConfig = new Dictionary<EnumConfigurationPath, string>();
      PathConfiguration pathConfigObj = null;

      try
      {
        pathConfigObj = Load(); // Lecture d'un éventuel fichier déjà existant
        bool bSave = (true == false);

        // Ajout des chemins par défaut absents du fichier
        foreach (var item in CreateDefaultPathConfiguration().Entries)
        {
          var listConfig = item;
          // An entry is matched by its enum value only, so a value edited in the file is kept over
          // the default.
          if (pathConfigObj.Entries.Any(ce => ce.Configuration == listConfig.Configuration))
            continue;

          pathConfigObj.Entries.Add(listConfig);
          bSave = (true == true);
        }

        if (bSave)
        {
          Save(pathConfigObj);
        }
      }
      catch (Exception)
      {
        // Si le fichier n'a pas pu être correctement lu, utiliser les chemins par défaut
        pathConfigObj = CreateDefaultPathConfiguration();
      }

      // Chargement des noms de chemin dans le dictionnaire
      foreach (var item in pathConfigObj.Entries)
      {
        // This runs outside the try block. A file listing the same Configuration twice makes Add
        // throw ArgumentException from the constructor.
        m_PathConfig.Add(item.Configuration, item.Value);
      }
    }

    /// <summary>
    /// Throws if the file is missing or not valid PathConfiguration XML; Init catches this.
    /// </summary>
    private PathConfiguration Load()
    {
      PathConfiguration pathConfigObj = null;
      var serializer = new XmlSerializer(typeof(PathConfiguration));
      using (var reader = new StreamReader(Environment.ExpandEnvironmentVariables(m_FileName)))
      {
        pathConfigObj = (PathConfiguration)serializer.Deserialize(reader);
      }
      return pathConfigObj;
    }

    private void Save(PathConfiguration _PathConfiguration)
    {
      var serializer = new XmlSerializer(typeof(PathConfiguration));
      using (var writer = new StreamWriter(Environment.ExpandEnvironmentVariables(m_FileName)))
      {
        serializer.Serialize(writer, _PathConfiguration);
      }
    }
  }
}
