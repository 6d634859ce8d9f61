using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Right
{
  /// <summary>
  /// Implémente le gestionnaire de droits de l'application
  /// </summary>
  public static partial class RightManager
  {
    /// <summary>
    /// Liste des options applicatives
    /// </summary>
    private static readonly List<ApplicationOption> m_ApplicationOptions = new List<ApplicationOption>();
    /// <summary>
    /// Indexer sur les droits applicatifs
    /// </summary>
    private static RightManagerIndexer m_Rights = new RightManagerIndexer();
    /// <summary>
    /// Stocke les droits spécifiqes pour un document
    /// </summary>
    private static Dictionary<DocumentBase, List<ApplicationOption>> m_DocumentsRights = new Dictionary<DocumentBase, List<ApplicationOption>>();
    #region Constructors
    /// <summary>
    /// Constructeur par défaut.
    /// </summary>
    static RightManager()
    {
      // One entry per enum value is created before ResetDefault runs, so every option exists in
      // the list and lookups by option never miss for a defined value.
      foreach (object val in Enum.GetValues(typeof(EnumApplicationOption)))
      {
        ApplicationOption option = new ApplicationOption();
        option.Value = false;
        option.Option = (EnumApplicationOption)val;
        m_ApplicationOptions.Add(option);
      }
      // Defaults leave only OIMP_EP enabled; every other option starts false.
      ResetDefault();
    }
    #endregion Constructors
    /// <summary>
    /// Positionne tous les droits à true.
    /// </summary>
    public static void SetFullOptions()
    {
      // Options not listed here, such as OIMP_EP, keep their current value rather than being
      // forced to true.
      ApplicationRights[EnumApplicationOption.OIMP_AUTO] = true;
      ApplicationRights[EnumApplicationOption.OIMP_LASER] = true;
      ApplicationRights[EnumApplicationOption.OIMP_RFID] = true;
      ApplicationRights[EnumApplicationOption.CHIP_EPA] = true;
      ApplicationRights[EnumApplicationOption.CHIP_BLUETOOTH] = true;
      ApplicationRights[EnumApplicationOption.CHIP_IP] = true;
      ApplicationRights[EnumApplicationOption.CHIP_RFID] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_HOLOGRAM] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_IFS] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_ILF] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_LED] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_OCT] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_LASER] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_OIP] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_RFID] = true;
      ApplicationRights[EnumApplicationOption.PAPER_WEIGHT] = true;
      ApplicationRights[EnumApplicationOption.PAPER_DIMENSION] = true;
      ApplicationRights[EnumApplicationOption.PAPER_TYPE] = true;
      ApplicationRights[EnumApplicationOption.WATERMARK_IMAGE] = true;
      ApplicationRights[EnumApplicationOption.PLUGIN_PERSO] = true;
    }
    /// <summary>
    /// Accès aux options applicatives
    /// </summary>
    public static RightManagerIndexer ApplicationRights
    {
      get { return m_Rights; }
    }
    /// <summary>
    /// Remet les droits applicatifs à la valeur par défaut
    /// </summary>
    public static void ResetDefault()
    {
      // A static readonly field initialised inline is assigned before the static constructor body,
      // so this guard does not trigger during type initialisation.
      if (m_ApplicationOptions == null)
        return;

      foreach (ApplicationOption option in m_ApplicationOptions)
        ApplicationRights[option.Option] = false;

      // Set after the loop so this one option ends up enabled even though the loop cleared it.
      ApplicationRights[EnumApplicationOption.OIMP_EP] = true;
    }

    /// <summary>
    /// Retourne l'état de l'option demandée
    /// </summary>
    /// <param name="_Option">Le paramétre à retourner</param>
    /// <returns>Etat de l'option</returns>
    public static bool GetApplicationOption(EnumApplicationOption _Option)
    {
      bool ret = false;
      // A value outside the enum finds no entry and reads as false.
      ApplicationOption option = m_ApplicationOptions.FirstOrDefault(cc => cc.Option == _Option);
      if (option != null)
        ret = option.Value;
      return ret;
    }

    /// <summary>
    /// Positionne l'état de l'option demandée
    /// </summary>
    /// <param name="_Option">Le paramétre à retourner</param>
    /// <param name="_Value">Etat de l'option</param>
    public static void SetApplicationOption(EnumApplicationOption _Option, bool _Value)
    {
      ApplicationOption option = m_ApplicationOptions.FirstOrDefault(cc => cc.Option == _Option);
      // Unknown options are ignored silently and raise no RightChanged event.
      if (option != null)
      {
        option.Value = _Value;
        // Raised on every set, even when the value is unchanged.
        OnRightChanged();
      }
    }

    /// <summary>
    /// Retourne l'état de l'option demandée
    /// </summary>
    /// <param name="_Document">Document concerné</param>
    /// <param name="_Option">Le paramétre à retourner</param>
    /// <returns>Etat de l'option</returns>
    public static bool GetDocumentOption(DocumentBase _Document, string _Option)
    {
      // Parsing ignores case, so "oimp_ep" and "OIMP_EP" give the same option; a name that matches
      // no member makes Enum.Parse throw.
      EnumApplicationOption applicationoption = (EnumApplicationOption)Enum.Parse(typeof(EnumApplicationOption), _Option, true);
      return GetDocumentOption(_Document, applicationoption);
    }

    /// <summary>
    /// Retourne l'état de l'option demandée
    /// </summary>
    /// <param name="_Document">Document concerné</param>
    /// <param name="_Option">Le paramétre à retourner</param>
    /// <returns>Etat de l'option</returns>
    public static bool GetDocumentOption(DocumentBase _Document, EnumApplicationOption _Option)
    {
      bool returnValue = false;
      // A document-level entry overrides the application value only for that option; options never
      // set on the document fall back to the application rights.
      if (m_DocumentsRights.ContainsKey(_Document))
      {
        ApplicationOption option = m_DocumentsRights[_Document].FirstOrDefault(cc => cc.Option == _Option);
        if (option != null)
          returnValue = option.Value;
        else
          returnValue = GetApplicationOption(_Option);
      }
      else
        returnValue = GetApplicationOption(_Option);
      return returnValue;
    }

    /// <summary>
    /// Positionne l'état de l'option demandée
    /// </summary>
    /// <param name="_Document">Document concerné</param>
    /// <param name="_Option">L'option à positionner</param>
    /// <param name="_Value">Etat de l'option</param>
    public static void SetDocumentOptions(DocumentBase _Document, EnumApplicationOption _Option, bool _Value)
    {
      // The per-document list is created on first set, so a document only holds the options
      // explicitly set on it.
      if (!m_DocumentsRights.ContainsKey(_Document))
      {
        m_DocumentsRights.Add(_Document, new List<ApplicationOption>());
      }

      ApplicationOption option = m_DocumentsRights[_Document].FirstOrDefault(cc => cc.Option == _Option);
      if (option == null)
      {
        option = new ApplicationOption();
        option.Option = _Option;
        // At most one entry per option is kept for a document; a second set updates the existing
        // entry.
        m_DocumentsRights[_Document].Add(option);
      }

      option.Value = _Value;
      OnRightChanged();
    }

    public static event EventHandler<EventArgs> RightChanged;

    private static void OnRightChanged()
    {
      // Static event, so the sender is always null and listeners must re-query the rights they
      // need.
      RightChanged?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>
    /// Méthode vérifiant si les droits passé en paramétre sont actifs pour le document courant
    /// </summary>
    /// <param name="_Document">Document passé en paramétre</param>
    /// <param name="_Option">Droit à vérifier</param>
    /// <returns>Si le droit est actif retourne <c>true</c>, sinon <c>false</c></returns>
    public static bool CheckDocumentRightsEnable(DocumentBase _Document, params EnumApplicationOption[] _Option)
    {
      // Starts true so an empty argument list passes without a warning.
      bool returnValue = true;

      // Every option is evaluated, with no early exit, and a single warning is shown if any one is
      // missing.
      foreach (EnumApplicationOption option in _Option)
      {
        returnValue &= GetDocumentOption(_Document, option);
      }

      if (!returnValue)
        MessageBox.Show(LocalizationManager.GetLocalizedString("T5716", false), "", MessageBoxButton.OK, MessageBoxImage.Warning);
      return returnValue;
    }

    /// <summary>
    /// Méthode vérifiant si les droits passé en paramétre sont actifs
    /// </summary>
    /// <param name="_Option">Droit à vérifier</param>
    /// <returns>Si le droit est actif retourne <c>true</c>, sinon <c>false</c></returns>
    public static bool CheckApplicationRightsEnable(params EnumApplicationOption[] _Option)
    {
      // Same rule as the document check: no options means true and no message.
      bool returnValue = true;

      foreach (EnumApplicationOption option in _Option)
      {
        returnValue &= GetApplicationOption(option);
      }

      if (!returnValue)
        MessageBox.Show(LocalizationManager.GetLocalizedString("T5716", false), "", MessageBoxButton.OK, MessageBoxImage.Warning);

      return returnValue;
    }

    /// <summary>
    /// Afterwards the document reads the application rights again; no RightChanged event is raised.
    /// </summary>
    public static void ClearDocumentRights(DocumentBase _Document)
    {
      if (m_DocumentsRights.ContainsKey(_Document))
      {
        bool removed = m_DocumentsRights.Remove(_Document);
      }
    }
  }

}
